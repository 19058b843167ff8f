/*
 * A setup-time installer that the configuration-install framework runs because of
 * RunInstaller(true). Install first confirms the CRM web service answers a WhoAmI call, retrying
 * at the user's request. That step also fills the shared service-URL fields, the caller identity,
 * the organization name and the major and minor CRM version. A major version above 3 hands the
 * CRM-side work to Crm40Installer. Otherwise the installer edits CRM's web.config and
 * isv.config.xml, then imports and publishes quote-detail customizations. Both paths then rewrite
 * the add-on's own web.config, copy sample rule files, add an IIS virtual directory, and offer an
 * IIS restart through RestartWebServerForm. MicrosoftCrmIsAvailable must run before any step that
 * reads the URL, identity or version fields.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.IO;
using System.Security.Principal;
using System.Diagnostics;
using System.Configuration.Install;
using QuoteAdvantage.CrmSdk;
using CrmSdk30 = QuoteAdvantage.CrmSdk;
using Microsoft.Win32;
using System.DirectoryServices;

namespace DeploymentExt
{
	//=============================================================================================
	// QuoteAdvantageInstaller
	//=============================================================================================
	[RunInstaller(true)]
	public class QuoteAdvantageInstaller : System.Configuration.Install.Installer
	{
		/// <summary>
		/// This container is created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set only by a successful WhoAmI call in VerifyCrmWebService. GetOrganizationName reads
		/// its BusinessUnitId, so it must be set first. If it is still null there, the lookup fails
		/// inside that method's catch and yields an empty name.
		/// </summary>
		protected WhoAmIResponse objUserIdentity = null;
		/// <summary>
		/// This shared instance supplies web-service credentials and runs the 4.0 installation.
		/// GetCrmVersion creates its own separate instance instead.
		/// </summary>
		protected Crm40Installer objCrm40Installer = new Crm40Installer();

		/// <summary>
		/// Holds the raw ServerUrl registry value. The two URLs below are built from it by
		/// appending "/2006/CrmService.asmx" and "/2007/CrmService.asmx".
		/// </summary>
		protected String strCrmServiceAddress;
		protected String strCrm30ServiceUrl;
		protected String strCrm40ServiceUrl;
		/// <summary>
		/// Filled by GetCrmVersion through GetOrganizationName. It is an empty string when that
		/// lookup fails.
		/// </summary>
		protected String strOrganizationName;
		/// <summary>
		/// Both version numbers stay 0 until GetCrmVersion runs. If the version query fails they
		/// become 3.0, which sends Install down the 3.0 branch.
		/// </summary>
		protected int nMajorCrmVersion = 0;
		protected int nMinorCrmVersion = 0;
		/// <summary>
		/// A single progress window that every ShowMessage/HideMessage pair reuses.
		/// </summary>
		protected MessageWindow msg = new MessageWindow();
		/// <summary>
		/// Appended to several error message boxes below.
		/// </summary>
		protected String strEmailNotice = "\r\n\r\nIf you need additional assistance, please send email to support@vendor.example\r\n";


		//=========================================================================================
		//
		//=========================================================================================
		public QuoteAdvantageInstaller()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		//=========================================================================================
		// Clean up resources
		//=========================================================================================
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		//=========================================================================================
		// Install
		//=========================================================================================
		public override void Install(IDictionary savedState)
		{
			try
			{
				// The base implementation runs first; any exception in the steps below then
				// propagates out of Install.
				base.Install(savedState);

				// TARGETDIR is normalised to end in a backslash because later paths append "Sample
				// Data\..." directly. For example, "C:\QA" becomes "C:\QA\", so the sample source
				// becomes "C:\QA\Sample Data\Bicycle\".
				String strQuoteAdvantageFolder = base.Context.Parameters["TARGETDIR"];
				if(strQuoteAdvantageFolder[strQuoteAdvantageFolder.Length-1] != '\\')
				{
					strQuoteAdvantageFolder += "\\";
				}  

				// If the MSCRM key or its WebSitePath value is absent, this line or the next
				// throws, and Install fails with that exception.
				RegistryKey objRegistryKeyMSCRM = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\MSCRM" );
				String strCrmFolder = objRegistryKeyMSCRM.GetValue("WebSitePath").ToString();
				// For example, a WebSitePath of "C:\Inetpub\wwwroot" gives
				// "C:\Inetpub\wwwroot\QuoteAdvantageWeb\".
				String strQuoteAdvantageWebFolder = strCrmFolder + @"\QuoteAdvantageWeb\";

				// Besides returning availability, this call sets the URL fields, objUserIdentity,
				// the organization name and nMajorCrmVersion, which the branches below depend on.
				if(MicrosoftCrmIsAvailable())
				{
					if(nMajorCrmVersion > 3)
					{
						// The 4.0 path skips the CRM web.config, isv.config and
						// customization-import steps of the 3.0 path. It passes the 2007 service
						// URL and the organization name found during the availability check.
						objCrm40Installer.PerformInstallation(strCrm40ServiceUrl, strOrganizationName);
						AdjustWebConfig(strQuoteAdvantageWebFolder);
						CopyDataFiles(strQuoteAdvantageWebFolder, strQuoteAdvantageFolder);
						CreateVirtualDirectory(strQuoteAdvantageWebFolder);
						RestartIIS();
					}
					else
					{
						// These three config edits each catch and report their own errors, so a
						// failure here does not stop the steps that follow.
						AdjustCrmWebConfig(strCrmFolder, strQuoteAdvantageFolder);
						AdjustCrmIsvConfig(strCrmFolder, strQuoteAdvantageFolder);
						AdjustWebConfig(strQuoteAdvantageWebFolder);

						ShowMessage("Updating customizations for Microsoft CRM");
						// The argument is the install folder; the method itself appends "Sample
						// Data\Initial Setup\".
						ImportCustomCrmAttributes(strQuoteAdvantageFolder); // parameter passed is for sample folder
						CopyDataFiles(strQuoteAdvantageWebFolder, strQuoteAdvantageFolder);
						HideMessage();
						CreateVirtualDirectory(strQuoteAdvantageWebFolder);

						RestartIIS();
					}
				}
				else
				{
					// Reached when the user picks Cancel in the retry loop, so the install ends
					// with this exception instead of going on without CRM.
					throw new ApplicationException("Microsoft CRM was not available. The QuoteAdvantage installation was not successful.");
				}
			}
			catch(Exception e)
			{
				// Every failure is passed on to the install framework, so an error in any step
				// above ends Install.
				throw e;
			}
		}

		//=========================================================================================
		//
		//=========================================================================================
		private void AdjustCrmWebConfig(string strCrmFolder, string strQuoteAdvantageFolder)
		{
			// Microsoft CRM web.config changes were not needed for CRM 4.0
			try
			{
				String strFilePath = strCrmFolder + @"\web.config";

				XmlDocument docXml = new XmlDocument();
				// With the resolver cleared, Load does not fetch external DTDs or entities. The
				// same setting is used for every XmlDocument in this class.
				docXml.XmlResolver = null;

				docXml.Load(strFilePath);
				XmlElement xmlRoot = docXml.DocumentElement;				
				XmlNode xmlAppSettings = docXml.SelectSingleNode("/configuration/appSettings");
				// Sets the ISVIntegration appSetting to "All". If that add element or its value
				// attribute is missing, the null access is caught below and the file is left
				// unsaved.
				XmlNode xmlIsvIntegration = xmlAppSettings.SelectSingleNode("add[@key='ISVIntegration']");
				xmlIsvIntegration.Attributes["value"].Value = "All";

				docXml.Save(strFilePath);			
			}
			catch(Exception ex)
			{
				// The error is shown and swallowed, so Install continues with the next step.
				MessageBox.Show("Unable to adjust Microsoft CRM web.config file: " + ex.Message + this.strEmailNotice);
				MessageBox.Show( ex.StackTrace );
			}
		}

		//=========================================================================================
		//
		//=========================================================================================
		private void CopyDataFiles(string strQuoteAdvantageWebFolder, string strQuoteAdvantageFolder)
		{
			String strSourceFolder = strQuoteAdvantageFolder + @"Sample Data\Bicycle\";
			String strTargetFolder = strQuoteAdvantageWebFolder + @"\bin\";

			// Each file is copied only when the target has none yet, so a reinstall keeps existing
			// rule files. Errors here are not caught and abort Install.
			if(!File.Exists(strTargetFolder + "CategoryList.xml"))
			{
				File.Copy(strSourceFolder + "CategoryList.xml", strTargetFolder + "CategoryList.xml");
			}
			if(!File.Exists(strTargetFolder + "BicycleRules.xml"))
			{
				File.Copy(strSourceFolder + "BicycleRules.xml", strTargetFolder + "BicycleRules.xml");
			}
		}

		//=========================================================================================
		//
		//=========================================================================================
		private void AdjustCrmIsvConfig(string strCrmFolder, string strQuoteAdvantageFolder)
		{
			try
			{
				String strSampleFolder = strQuoteAdvantageFolder + @"Sample Data\Initial Setup\";
				String strCrmResourceFolder = strCrmFolder + @"\_Resources\";

				String strFilePath = strCrmResourceFolder + "isv.config.xml";
				RegistryKey objRegistryKeyMSCRM = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\MSCRM" );
				String strWebServerUrl = objRegistryKeyMSCRM.GetValue("ServerUrl").ToString();
				strWebServerUrl = strWebServerUrl.Replace("MSCRMServices", "");

				if(System.IO.File.Exists(strFilePath))
				{
					// The backup name carries a MM-dd-yy HH_mm_ss timestamp, so each run leaves
					// its own copy of the original before the file is edited.
					File.Copy(strFilePath, strCrmResourceFolder + "isv.config.xml BACKUP " + System.DateTime.Now.ToString("MM-dd-yy HH_mm_ss") + ".txt");
					XmlDocument docXml = new XmlDocument();
					docXml.XmlResolver = null;
				
					docXml.Load(strFilePath);
					XmlElement xmlRoot = docXml.DocumentElement;
					XmlNode xmlEntities = docXml.SelectSingleNode("/configuration/Entities");

					XmlNode xmlEntityQuote = xmlEntities.SelectSingleNode("Entity[@name='quote']");			
					XmlNode xmlNavBar = null;
					XmlNode xmlNavBarItemQA = null;
					XmlAttribute attribute = null;

					// Existing quote Entity, NavBar and NavBarItem nodes are reused and only
					// missing levels are created. Running the installer twice therefore does not
					// add duplicate entries.
					if(xmlEntityQuote == null)  //  Need to be careful not to overwrite existing nodes.
					{
						xmlEntityQuote = docXml.CreateElement("", "Entity", "");
						xmlEntities.AppendChild(xmlEntityQuote);

						attribute = docXml.CreateAttribute("", "name", "");
						attribute.Value = "quote";
						xmlEntityQuote.Attributes.Append(attribute);
					}

					xmlNavBar = xmlEntityQuote.SelectSingleNode("NavBar");
					if(xmlNavBar == null)
					{
						xmlNavBar = docXml.CreateElement("", "NavBar", "");
						xmlEntityQuote.AppendChild(xmlNavBar);

						// A newly created NavBar is marked valid for updating existing quotes but
						// not for creating new ones.
						attribute = docXml.CreateAttribute("", "ValidForCreate", "");
						attribute.Value = "0";
						xmlNavBar.Attributes.Append(attribute);

						attribute = docXml.CreateAttribute("", "ValidForUpdate", "");
						attribute.Value = "1";
						xmlNavBar.Attributes.Append(attribute);
					}

					// An existing item is matched by Title "QuoteAdvantage". Only its Icon and Url
					// are refreshed to the current server. If either attribute is missing, the
					// access throws and the file is not saved.
					xmlNavBarItemQA = xmlNavBar.SelectSingleNode("NavBarItem[@Title='QuoteAdvantage']");			
					if(xmlNavBarItemQA == null)
					{
						xmlNavBarItemQA = CreateNavBarItem(docXml, strWebServerUrl);
						xmlNavBar.AppendChild(xmlNavBarItemQA);
					}
					else
					{
						xmlNavBarItemQA.Attributes["Icon"].Value = strWebServerUrl + @"QuoteAdvantageWeb/QuoteAdvantageSmall.gif";
						xmlNavBarItemQA.Attributes["Url"].Value  = strWebServerUrl + @"QuoteAdvantageWeb/CustomizeQuote.aspx";
					}
					docXml.Save(strFilePath);
				}
				else
				{
					// With no isv.config.xml in CRM, the sample file is first rewritten in place
					// and then copied in. Even if that rewrite fails, the copy still runs.
					AdjustSampleIsvConfig(strSampleFolder);
					File.Copy(strSampleFolder + "isv.config.xml", strCrmResourceFolder + "isv.config.xml"); 
				}
			}
			catch(Exception ex)
			{
				// The failure is shown and swallowed; Install goes on.
				MessageBox.Show("Unable to adjust Microsoft CRM isv.config file: " + ex.Message);
				MessageBox.Show( ex.StackTrace );
			}
		}

		//=========================================================================================
		//
		//=========================================================================================
		private XmlNode CreateNavBarItem(XmlDocument docXml, String strWebServerUrl)
		{
			// Builds a detached NavBarItem with Icon, Title, Url, Id and AvailableOffline
			// attributes, which the caller appends. The Icon and Url values must match those
			// written when an existing item is refreshed.
			XmlNode xmlNewNavBarItem = null;
			XmlAttribute attribute = null;

			xmlNewNavBarItem = docXml.CreateElement("", "NavBarItem", "");

			attribute = docXml.CreateAttribute("", "Icon", "");
			attribute.Value = strWebServerUrl + @"QuoteAdvantageWeb/QuoteAdvantageSmall.gif";
			xmlNewNavBarItem.Attributes.Append(attribute);

			attribute = docXml.CreateAttribute("", "Title", "");
			attribute.Value = "QuoteAdvantage";
			xmlNewNavBarItem.Attributes.Append(attribute);

			attribute = docXml.CreateAttribute("", "Url", "");
			attribute.Value = strWebServerUrl + @"QuoteAdvantageWeb/CustomizeQuote.aspx";
			xmlNewNavBarItem.Attributes.Append(attribute);

			attribute = docXml.CreateAttribute("", "Id", "");
			attribute.Value = "QuoteAdvantage";
			xmlNewNavBarItem.Attributes.Append(attribute);

			attribute = docXml.CreateAttribute("", "AvailableOffline", "");
			attribute.Value = "false";
			xmlNewNavBarItem.Attributes.Append(attribute);

			return xmlNewNavBarItem;
		}

		//=========================================================================================
		//
		//=========================================================================================
		private void AdjustSampleIsvConfig(string strSamplesFolder)
		{
			try
			{
				String strFilePath = strSamplesFolder + "\\isv.config.xml";

				XmlDocument docXml = new XmlDocument();
				docXml.XmlResolver = null;

				docXml.Load(strFilePath);
				XmlElement xmlRoot = docXml.DocumentElement;				
				// Only the first NavBarItem under the quote NavBar in the sample is edited, and
				// only its Icon and Url. If no such element exists, the null access is caught
				// below.
				XmlNode xmlOrderDetail = docXml.SelectSingleNode("/configuration/Entities/Entity[@name='quote']/NavBar/NavBarItem");

				RegistryKey objRegistryKeyMSCRM = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\MSCRM" );
				String strWebServerUrl = objRegistryKeyMSCRM.GetValue("ServerUrl").ToString();
				strWebServerUrl = strWebServerUrl.Replace("MSCRMServices", "");

				xmlOrderDetail.Attributes["Icon"].Value = strWebServerUrl + @"QuoteAdvantageWeb/QuoteAdvantageSmall.gif";
				xmlOrderDetail.Attributes["Url"].Value = strWebServerUrl + @"QuoteAdvantageWeb/CustomizeQuote.aspx";

				docXml.Save(strFilePath);			
			}
			catch(Exception ex)
			{
				// After this message the caller still copies the sample file unchanged.
				MessageBox.Show("Unable to save changes to the sample isv.config.xml file: " + ex.Message + this.strEmailNotice);
			}
		}

		//=========================================================================================
		//
		//=========================================================================================
		private void AdjustWebConfig(string strQuoteAdvantageWebFolder)
		{
			try
			{
				String strFilePath = strQuoteAdvantageWebFolder + @"\web.config";

				XmlDocument docXml = new XmlDocument();
				docXml.XmlResolver = null;

				docXml.Load(strFilePath);
				XmlElement xmlRoot = docXml.DocumentElement;				
				XmlNode xmlAppSettings = docXml.SelectSingleNode("/configuration/appSettings");
				// Adds or updates the appSetting with key QuoteAdvantage.CrmSdk.CrmService,
				// setting it to the 2006 service URL. This method runs on both branches, so the
				// 4.0 path also writes the 2006 address here.
				XmlNode xmlCrmService = (xmlAppSettings == null) ? null : xmlAppSettings.SelectSingleNode("add[@key='QuoteAdvantage.CrmSdk.CrmService']");
				if(xmlCrmService == null)
				{
					// Without an appSettings node, only a message is shown; the file is then saved
					// without changes.
					if(xmlAppSettings == null)
					{
						MessageBox.Show("Unable to load <appSettings> node from web.config file");
					}
					else
					{
						xmlCrmService = docXml.CreateElement("", "add", "");
						XmlAttribute attribKey = docXml.CreateAttribute("", "key", "");
						attribKey.Value = "QuoteAdvantage.CrmSdk.CrmService";
						XmlAttribute attribValue = docXml.CreateAttribute("", "value", "");
						attribValue.Value = strCrm30ServiceUrl;
						xmlCrmService.Attributes.Append(attribKey);
						xmlCrmService.Attributes.Append(attribValue);
						xmlAppSettings.AppendChild(xmlCrmService);
					}
				}
				else 
				{
					xmlCrmService.Attributes["value"].Value = strCrm30ServiceUrl;
				}
				
				docXml.Save(strFilePath);			
			}
			catch(Exception ex)
			{
				MessageBox.Show("Unable to adjust web.config file: " + ex.Message + this.strEmailNotice);
			}
		}

		//=====================================================================================================
		// Reads the CRM server address from the registry and builds the CRM 3.0 and CRM 4.0 web service
		// addresses from it.  Returns the CRM 3.0 web service address.
		//=====================================================================================================
		private String FindCrmWebAddress()
		{
			// This is the key value for query of the registry
			//
			RegistryKey objRegistryKeyMSCRM = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\MSCRM" );
			// If the key or the ServerUrl value is missing, the fields keep whatever they held
			// before (null on the first call), and the method returns that.
			if(objRegistryKeyMSCRM != null)
			{
				Object registryKeyValue = objRegistryKeyMSCRM.GetValue("ServerUrl");
				if(registryKeyValue != null)
				{
					this.strCrmServiceAddress = registryKeyValue.ToString();
					strCrm30ServiceUrl = strCrmServiceAddress + "/2006/CrmService.asmx";
					strCrm40ServiceUrl = strCrmServiceAddress + "/2007/CrmService.asmx";
				}
			}
			return strCrm30ServiceUrl;
		}		

		/// <summary>
		/// Verifies the user for the CRM web service can be authenticated on the CRM web site
		/// </summary>
		/// <returns>true if service is available, false if not available</returns>
		private bool MicrosoftCrmIsAvailable()
		{
			// need to check for binding instance, use the verify crm whoami
			bool bAvailable = false;
			bool bExit = false;
			// The check repeats until it succeeds or the user picks Cancel, and each failed
			// attempt shows its own error box before the Retry/Cancel prompt. GetCrmVersion runs
			// only after a success, and its return value is ignored.
			while (!bExit)
			{
				bAvailable = this.VerifyCrmWebService();
				if (bAvailable)
				{
					bExit = true;
					GetCrmVersion();
				}
				else
				{
					System.Windows.Forms.DialogResult result = MessageBox.Show("The Microsoft CRM Web Service is not available. " +
						"Please make sure that Microsoft CRM is running on this server.", "QuoteAdvantage Installation", MessageBoxButtons.RetryCancel);
					if (result == System.Windows.Forms.DialogResult.Cancel)
					{
						bExit = true;
					}
				}
			}
			return bAvailable;
		}


		/// <summary>
		/// Get CRM Version
		/// </summary>
		/// <returns>true indicate the retrieve succeess</returns>
		private bool GetCrmVersion()
		{
			bool bReturn = true;

			// A fresh installer is queried with the 2007 URL. The organization name is fetched
			// first because that query needs it.
			Crm40Installer oInstaller = new Crm40Installer();
			this.strOrganizationName = this.GetOrganizationName();
			bReturn = oInstaller.GetCrmVersion(this.strCrm40ServiceUrl, this.strOrganizationName);

			if (bReturn)
			{
				this.nMajorCrmVersion = oInstaller.MajorCrmVersion ;
				this.nMinorCrmVersion = oInstaller.MinorCrmVersion;
			}
			else
			{
				// A failed version query is treated as CRM 3.0 and still reported as success, so
				// no caller can tell the two cases apart.
				nMajorCrmVersion = 3;
				nMinorCrmVersion = 0;

				// To avoid backward compatibility issue reset retvalue to true;
				bReturn = true;
			}


			return bReturn;
		}

		/// <summary>
		/// Gets the name of the Organization used
		/// </summary>
		/// <returns>The name of the Organization</returns>
		private String GetOrganizationName()
		{
			// The name is found in two service calls: first the caller's business unit with all
			// columns, then its organization with four columns. The method returns the
			// organization's name, or "" after a message box if any step fails.
			String organizationName = "";
			try
			{
				CrmService oCrmService = new CrmSdk30.CrmService();
				oCrmService.Url = this.strCrm30ServiceUrl;
				oCrmService.Credentials = this.objCrm40Installer.GetCredentials(this.strCrm30ServiceUrl);

				TargetRetrieveBusinessUnit target = new TargetRetrieveBusinessUnit();
				// Depends on the identity stored by VerifyCrmWebService. This method must not run
				// before that call has succeeded.
				target.EntityId = this.objUserIdentity.BusinessUnitId;

				RetrieveRequest request = new RetrieveRequest();
				request.Target = target;
				request.ColumnSet = new AllColumns();

				RetrieveResponse orgResponse = (RetrieveResponse) oCrmService.Execute(request);
				CrmSdk30.businessunit businessUnit = (CrmSdk30.businessunit) orgResponse.BusinessEntity;

				ColumnSet organizationCols = new ColumnSet();
				organizationCols.Attributes = new String[] { "currencyformatcode", "currencysymbol", "organizationid", "name" };
				// A missing organizationid makes .Value throw, which is caught below like any
				// other failure.
				organization org = (organization) oCrmService.Retrieve(EntityName.organization.ToString(), businessUnit.organizationid.Value, organizationCols);

				if (org != null)
				{
					organizationName = org.name;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("Error while retrieving CRM Organization Name: " + e.Message);
			}

			return organizationName;

		}


        
		//=====================================================================================================
		//
		//=====================================================================================================
		private void ShowMessage(String strMessage)
		{
			// Update paints the window at once, so the text shows before the synchronous work that
			// follows keeps the thread busy.
			msg.Message = strMessage;
			msg.Show();
			msg.BringToFront();
			msg.Update();
		}		

		//=====================================================================================================
		//
		//=====================================================================================================
		private void HideMessage()
		{
			msg.Hide();
		}		

		//=============================================================================================
		// Verifies that the CRM web service exists and web service account can connect to it
		//=============================================================================================
		private bool VerifyCrmWebService()
		{
			// The progress window is hidden after the try/catch, so it closes on both the success
			// and the failure path.
			ShowMessage("Connecting to Microsoft CRM");

			bool bReturn = true;
			CrmSdk30.CrmService service = new CrmSdk30.CrmService();

			try
			{
				// The registry is reread on every attempt, so a ServerUrl fix made between retries
				// takes effect.
				FindCrmWebAddress();
				service.Url = strCrm30ServiceUrl;
				service.Credentials = objCrm40Installer.GetCredentials(this.strCrm30ServiceUrl);

				CrmSdk30.WhoAmIRequest request = new CrmSdk30.WhoAmIRequest();
				// The WhoAmI response is kept for GetOrganizationName, which needs the caller's
				// business unit.
				this.objUserIdentity = (CrmSdk30.WhoAmIResponse) service.Execute(request);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Unable to establish communication with the Microsoft CRM Web Service:\r\n" + ex.Message + this.strEmailNotice);
				bReturn = false;
			}
			HideMessage();
			return bReturn;
		}

		//=============================================================================================
		//
		//=============================================================================================
		private void ImportCustomCrmAttributes(string strQuoteAdvantageFolder)
		{
			CrmSdk30.CrmService service = new CrmSdk30.CrmService();
			service.Url = strCrm30ServiceUrl;
			// This call uses the installing process's default credentials rather than the
			// GetCredentials result used by the other service calls.
			service.Credentials = System.Net.CredentialCache.DefaultCredentials;

			try
			{
				CrmSdk30.ImportXmlRequest importRequest = new CrmSdk30.ImportXmlRequest();

				String strSampleFolder = strQuoteAdvantageFolder + @"Sample Data\Initial Setup\";
				String strAttributesFilePath = strSampleFolder + "QuoteAdvantageCustomizations.xml";


				// The whole customization file is passed as one string in the import request.
				StreamReader srCustomization = new StreamReader (strAttributesFilePath);
				String xmlCustomizations = srCustomization.ReadToEnd();

				// This parameter XML limits both the import and the later publish to the
				// quotedetail entity.
				importRequest.ParameterXml = 
					@"<importexportxml>
                             <entities>
                                <entity>quotedetail</entity>
                             </entities>
				            <nodes/>
				          </importexportxml>";

				importRequest.CustomizationXml = xmlCustomizations; 

				CrmSdk30.ImportXmlResponse importResponse = 
					(CrmSdk30.ImportXmlResponse) service.Execute(importRequest);				
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
				String strMessage = ex.Detail.InnerText;
				// A SOAP fault whose detail contains "privilege" (case-sensitive match) gets the
				// administrator message; any other fault shows the raw detail and stack trace.
				if(strMessage.IndexOf("privilege") != -1)
				{
					MessageBox.Show("QuoteAdvantage can only be installed by a user with Administrative privileges inside of Microsoft CRM. " + 
						"\r\n\r\n" + strMessage + this.strEmailNotice);
				}
				else
				{
					MessageBox.Show("Failure while importing CRM customizations: " + ex.Detail.InnerText);
					MessageBox.Show( ex.StackTrace );
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("Failure while importing CRM customizations: " + e.Message);
				MessageBox.Show( e.StackTrace );
			}

			// Publishing runs in its own try block, so it is attempted even when the import
			// failed. Neither failure is rethrown, and Install continues.
			try
			{
				CrmSdk30.PublishXmlRequest publishRequest = new CrmSdk30.PublishXmlRequest();

				publishRequest.ParameterXml = 
					@"<importexportxml>
                            <entities>
                               <entity>quotedetail</entity>
                            </entities>
				            <nodes/>
				        </importexportxml>";
				
				CrmSdk30.PublishXmlResponse publishResponse =   
					(CrmSdk30.PublishXmlResponse) service.Execute(publishRequest);				
			}
			catch(Exception e)
			{
				MessageBox.Show("Failure while publishing CRM customizations: " + e.Message);
				MessageBox.Show( e.StackTrace );
			}
		}


		//=============================================================================================
		//
		//=============================================================================================		
		public void RestartIIS()
		{
			RestartWebServerForm restartWebForm = new RestartWebServerForm();
			// The modal dialog returns Result true only when Yes was clicked; No, Escape or
			// closing the window all skip the restart.
			restartWebForm.ShowDialog();

			if(restartWebForm.Result == true)
			{
				try
				{
					ShowMessage("Please wait. Restarting IIS...");
					Process restartWebServer = new Process();
					restartWebServer.StartInfo.FileName = "iisreset.exe";
					restartWebServer.StartInfo.CreateNoWindow = true; 
					restartWebServer.StartInfo.RedirectStandardOutput = true;
					restartWebServer.StartInfo.UseShellExecute = false; 
					restartWebServer.Start();
					// iisreset runs without a window, and this call blocks the installer until it
					// exits.
					restartWebServer.WaitForExit();
				}
				catch(System.Exception ex)
				{
					MessageBox.Show("Error restarting IIS: " + ex.Message);
				}
			}
		}


		//=====================================================================================================
		//
		//=====================================================================================================

		public void CreateVirtualDirectory(string strQuoteAdvantageWebFolder)
		{
			try
			{
				RegistryKey objRegistryKeyMSCRM = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\MSCRM" );
				String strWebSite = objRegistryKeyMSCRM.GetValue("website").ToString();
				String[] strSiteInfo = strWebSite.Split( new char[] {'/'} );
				String strServerId = strSiteInfo[strSiteInfo.Length-1];
				// The last '/' segment of the "website" registry value is the site number. For
				// example, "/LM/W3SVC/1" gives 1. A missing value or a non-numeric segment throws
				// and is reported below.
				int nServerId = Convert.ToInt32(strServerId);
				CreateNewVirtualDirectory( nServerId, "QuoteAdvantageWeb", strQuoteAdvantageWebFolder, true );    
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error creating virtual directory: " + ex.Message);
			}
		}

		//=====================================================================================================
		//
		//=====================================================================================================
		public void CreateNewVirtualDirectory( int ServerId, string VirtualDirName, string Path, bool AccessScript)
		{
			DirectoryEntry deContainer = new DirectoryEntry( "IIS://localhost/W3SVC/" + ServerId.ToString() + "/Root"); 
			DirectoryEntry deVirDir; 
			bool VirtualDirectoryExist = false; 

			// Every child of the site's Root is scanned by name. An existing directory is left
			// exactly as it is, including its Path.
			foreach (DirectoryEntry d in deContainer.Children) 
			{ 
				if (d.Name == VirtualDirName) 
				{
					VirtualDirectoryExist = true; 
				}
			} 

			if (!VirtualDirectoryExist) 
			{ 
				deVirDir = deContainer.Children.Add(VirtualDirName, "IIsWebVirtualDir"); 
				deVirDir.Properties["Path"][0] = Path; 
				deVirDir.Properties["AccessScript"][0] = AccessScript; 
				deVirDir.Properties["AppFriendlyName"][0] = VirtualDirName; 
				deVirDir.Properties["AppIsolated"][0] = 2; 
				// For ServerId 1 this gives "/LM/W3SVC/1/Root/QuoteAdvantageWeb". The property
				// writes above take effect only when CommitChanges saves them.
				deVirDir.Properties["AppRoot"][0] = "/LM/W3SVC/" + ServerId + "/Root/" + VirtualDirName; 
				deVirDir.CommitChanges(); 
			} 
		}  

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

	//=========================================================================================================================================
	//
	//=========================================================================================================================================
	public class RestartWebServerForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Button btnYes;
		/// <summary>
		/// Starts false and is set true only by the Yes button, so any other way of closing the
		/// dialog reports No.
		/// </summary>
		private bool bResult = false;
		private System.ComponentModel.Container components = null;

		//=============================================================================
		public RestartWebServerForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}
		//=============================================================================
		// Read only properties
		//=============================================================================
		public bool Result
		{
			// Read by RestartIIS after ShowDialog returns.
			get { return bResult; }
		}

		//=============================================================================
		// Clean up any resources being used.
		//=============================================================================
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		//=============================================================================
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnNo = new System.Windows.Forms.Button();
			this.btnYes = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Do you want to restart it now?";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(248, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "QuoteAdvantage requires IIS to be restarted. ";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnNo.Location = new System.Drawing.Point(144, 80);
			this.btnNo.Name = "btnNo";
			this.btnNo.TabIndex = 3;
			this.btnNo.Text = "No";
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// btnYes
			// 
			this.btnYes.Location = new System.Drawing.Point(56, 80);
			this.btnYes.Name = "btnYes";
			this.btnYes.TabIndex = 2;
			this.btnYes.Text = "Yes";
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// RestartWebServerForm
			// 
			this.AcceptButton = this.btnYes;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(272, 118);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RestartWebServerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "QuoteAdvantage Installation";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.RestartWebServerForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnYes_Click(object sender, EventArgs e)
		{
			// The flag is set before Close. Because Yes has no DialogResult, Close is what ends
			// the modal dialog.
			this.bResult = true;
			this.Close();
		}

		//=============================================================================
		//
		//=============================================================================
		private void btnNo_Click(object sender, System.EventArgs e)
		{
			// btnNo also has DialogResult Cancel and is the form's CancelButton, so Escape takes
			// this same no-restart path.
			this.Close();
		}

		private void RestartWebServerForm_Load(object sender, System.EventArgs e)
		{	// For safety make sure the form loads on top
			// Together with TopMost, showing and raising the form on load keeps the prompt in
			// front of the setup window.
			this.Show();
			this.BringToFront();
		}
	}
}
