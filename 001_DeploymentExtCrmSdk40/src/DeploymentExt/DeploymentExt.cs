/*
 * Installs a set of customizations into a Microsoft CRM organization through the CrmService SOAP
 * proxy, showing progress in a small always-on-top window. PerformInstallation runs the sequence.
 * It exports the current customizations for the quotedetail entity, the ISV config and the
 * organization settings, edits the returned XML in memory, imports the edited XML and then
 * publishes it. ModifyXml makes three edits on one XmlDocument: a nav bar item under the quote
 * entity in the ISV config, five custom quote detail attributes (one with a companion virtual
 * attribute), and the organization's isvintegrationcode setting. Most edits add only what is
 * missing, so re-running keeps existing items; the nav bar item's Icon and Url and the integration
 * code are overwritten each time. Every web call builds its own proxy with an AD authentication
 * token for the organization and credentials from GetCredentials, while one MessageWindow is
 * shared by all steps.
 */
namespace DeploymentExt
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Net;
   using System.Security.Cryptography.X509Certificates;
   using System.Security.Principal;
   using System.Web.Services.Protocols;
   using System.Windows.Forms;
   using System.Configuration.Install;
   using System.Xml;


   using DeploymentExt.CrmSdk40;

   /// <summary>
   /// Server URL and organization name are passed to each method rather than stored, so one
   /// instance can serve several calls; only the CRM version numbers and the progress window
   /// persist between them.
   /// </summary>
   public class Crm40Installer
   {
      /// <summary>
      /// Chooses the credential source in GetCredentials; it starts false and, being protected with
      /// no setter, can only be changed by a derived class.
      /// </summary>
      protected bool   bTesting                             = false;
      /// <summary>
      /// Both version fields are set only by a successful parse in GetCrmVersion and read 0 until
      /// then; if the minor part fails to parse, the major field may already hold the new value
      /// while the minor keeps the old one.
      /// </summary>
      protected int    nMajorCrmVersion                     = 0;
      protected int    nMinorCrmVersion                     = 0;
      /// <summary>
      /// One progress window per installer, reused by every ShowMessage and HideMessage call rather
      /// than recreated for each step.
      /// </summary>
      protected MessageWindow msg                           = new MessageWindow();
      /// <summary>
      /// Appended to the end of the error dialog text in both failure branches of
      /// GetCustomizations.
      /// </summary>
      protected string  strEmailNotice                      = "\r\n\r\nIf you need additional assistance, please send email to support@vendor.example\r\n";

      public int MajorCrmVersion { get{ return nMajorCrmVersion; } }
      public int MinorCrmVersion { get{ return nMinorCrmVersion; } }

      public Crm40Installer ()
      {
      }

      /// <summary>
      /// The steps must run in this order: the import has to receive the XML that ModifyXml edited
      /// from the export, and publishing comes after the import it publishes. An exception from any
      /// step skips the remaining ones and reaches the caller.
      /// </summary>
      public void PerformInstallation(string strUrl, string strOrganizationName)
      {
         string strXml = GetCustomizations(strUrl, strOrganizationName);

         // No message is shown during this local edit, because GetCustomizations has already
         // hidden its window.
         strXml = ModifyXml(strXml);

         ShowMessage("Transferring updated customizations to Microsoft CRM");
         this.SetCustomizations(strXml, strUrl, strOrganizationName);

         ShowMessage("Publishing Microsoft CRM customizations");
         PublishCustomizations(strUrl, strOrganizationName);
         HideMessage();
      }

      /// <summary>
      /// Update forces the label to repaint at once; the web calls that follow run on this same
      /// thread, so without it the new text might not be drawn until they return.
      /// </summary>
      private void ShowMessage( string strMessage )
      {
         msg.Message =  strMessage;
         msg.Show();
         msg.BringToFront();
         msg.Update();
      }

      /// <summary>
      /// Hides rather than closes the form, so the same window can be shown again for the next
      /// step.
      /// </summary>
      private void HideMessage()
      {
         msg.Hide();
      }


      /// <summary>
      /// When development is performed on a local machine, a hard-wired
      /// user id and password are passed on the PC _instead_ so we can easily
      /// manage the deployment of updates. 
      /// When this code is ported to actual production code, it simply returns
      /// DefaultCredentials which will use the active user account to talk
      /// to the Microsoft CRM web services.
      /// </summary>
      /// <param name="strServiceUrl"></param>
      /// <returns></returns>
      public ICredentials GetCredentials( string strServiceUrl )
      {
         ICredentials credentials = null;
            
         // Test mode builds a cache that offers NTLM credentials only for the server taken from
         // the given URL, so that URL decides which host receives them.
         if ( bTesting)
         {
            string    strUser            = "Administrator";
            string    strPass            = "<password>";
            string    strDomain          = "MOSS";

            string    strHost            = "";
      
            CredentialCache   chCache    = new CredentialCache();
            NetworkCredential ntCredentials = new NetworkCredential( strUser, strPass, strDomain);
         
            System.Uri  uri = new Uri( strServiceUrl );
            // GetLeftPart(Authority) keeps scheme, host and port and drops the path, so the cache
            // entry matches any request to that server and not just this one service file.
            strHost = uri.GetLeftPart( System.UriPartial.Authority);
            chCache.Add( new Uri( strHost), "NTLM", ntCredentials);

            credentials = chCache;
         }
         else
         {
            // Otherwise the Windows account the process runs under is used for every call.
            credentials = CredentialCache.DefaultCredentials;
         }

         return credentials;
      }


      /// <summary>
      /// Retrieves the version of Microsoft CRM that the system is running for. 
      /// </summary>
      /// <param name="strUrl">The URL to the CrmService.asmx that is running on the Microsoft CRM server.
      ///                      Ex: http://mycrmserver/mscrmservices/2007/crmservice.asmx </param>
      /// <returns>true if the version could be retrieved, otherwise false</returns>
      public bool GetCrmVersion( string strUrl, string strOrganizationName)
      {
         
         // Any exception inside the try block, from the web call or from parsing the reply, is
         // swallowed and becomes a false result; the window is hidden in both cases.
         ShowMessage("Checking Microsoft CRM Version");
         bool bRetVal = true;

         CrmService service = new CrmService();
         try
         {
            CrmAuthenticationToken token = new CrmAuthenticationToken();
            token.AuthenticationType = 0;  /*0 is AD authentication */
            token.OrganizationName = strOrganizationName;

            service.Url = strUrl;  /* pass in explicitly to function */
            service.CrmAuthenticationTokenValue = token;

            // Credentials are looked up by the proxy's Url set just above, so in test mode the
            // cache is keyed to this same server.
            service.Credentials = GetCredentials ( service.Url );
                        
            RetrieveVersionRequest versionRequest = new RetrieveVersionRequest();

            RetrieveVersionResponse versionResponse =
            (RetrieveVersionResponse)service.Execute(versionRequest);

            // The version string is split on dots and only the first two parts are read; for
            // example "12.34.5" gives major 12 and minor 34. A string without a dot throws
            // IndexOutOfRangeException and a non-numeric part throws FormatException, and both are
            // caught below.
            string [] strVerInfo = (string[]) (versionResponse.Version).Split('.');
            nMajorCrmVersion = Convert.ToInt32(strVerInfo[0]);
            nMinorCrmVersion = Convert.ToInt32(strVerInfo[1]);
         }
         catch (Exception)
         {
            bRetVal = false;
         }

         HideMessage();
         return bRetVal;
      }

      
      /// <summary>
      /// Exports the current customizations as one XML string. A SOAP fault is shown to the user
      /// and replaced by an ApplicationException, so the caller sees a generic message instead of
      /// the fault; exceptions of other types are not caught here.
      /// </summary>
      public string GetCustomizations( string strUrl, string strOrganizationName)
      {
         ShowMessage("Retrieving existing customizations from Microsoft CRM");
         ExportXmlResponse xmlResponse = null;

         string strExporttedXml = "";

         try
         {
            // Same connection setup as GetCrmVersion: an AD token for the organization, the
            // explicit URL, and credentials chosen for that URL.
            CrmSdk40.CrmAuthenticationToken token = new CrmSdk40.CrmAuthenticationToken();
            token.AuthenticationType = 0;  /*0 is AD authentication */
            token.OrganizationName = strOrganizationName;

            CrmService service = new CrmService();
            service.Url = strUrl;  /* pass in explicitly to function */
            service.CrmAuthenticationTokenValue = token;
            service.Credentials = GetCredentials ( service.Url  );
            /// New Request
            ExportXmlRequest xmlRequest = new ExportXmlRequest();
            // UpdateSettings later expects OrganizationSettings/customization in the exported XML,
            // and this request names it among the parts to export; the import and publish requests
            // list the same entity and isvconfig node but leave OrganizationSettings out.
            xmlRequest.ParameterXml="<importexportxml>"+
                                          "<entities>"+
                                          "<entity>quotedetail</entity>"+
                                          "</entities>"+
                                          "<nodes> "+
                                             "<node>isvconfig</node> "+
                                          "</nodes>"+
                                          "<OrganizationSettings>"+
                                             "<customization/>"+                                                                                             
                                          "</OrganizationSettings>"+
                                          "<securityroles>"+                                                                     
                                          "</securityroles>"+
                                          "<settings>"+
                                             "<setting>customization</setting>"+
                                          "</settings>"+                                           
                                          "<workflows></workflows>"+
                                       "</importexportxml>";
            /// Submit the request to the server
            xmlResponse = (ExportXmlResponse)service.Execute(xmlRequest);

            
            strExporttedXml = xmlResponse.ExportXml;
         }

         catch (SoapException ex)
         {
            HideMessage();
            // Detail holds the server's fault text. A mention of CheckPrivilege in it is treated
            // as the user lacking rights and gets its own dialog.
            string strExceptionMessage = ex.Detail.InnerText;
            if ( strExceptionMessage.IndexOf("CheckPrivilege") != -1 )
            {
               MessageBox.Show(  "QuoteAdvantage can only be installed by a user with Administrative privileges inside of Microsoft CRM. \r\n\r\n" + 
                                 strExceptionMessage +
                                 strEmailNotice, 
                                 "QuoteAdvantage Setup");
            }
            else
            {
               MessageBox.Show("Failure while importing CRM customizations: " + ex.Detail.InnerText + strEmailNotice);
               // The generic branch also shows the stack trace in a second dialog.
               MessageBox.Show(ex.StackTrace);

            }
            // Thrown after the dialogs, so PerformInstallation stops before editing or importing
            // anything.
            throw new ApplicationException("QuoteAdvantage installation could not be completed.");
         }

         HideMessage();
         return strExporttedXml;
      }

      /// <summary>
      /// Writes the given customization XML back to the organization. Any failure is shown in a
      /// dialog and then rethrown, so PerformInstallation never reaches the publish step.
      /// </summary>
      public void SetCustomizations(string strXml, string strUrl, string strOrganizationName)
      {
         
         try
         { 
            CrmSdk40.CrmAuthenticationToken token = new CrmSdk40.CrmAuthenticationToken();
            token.AuthenticationType = 0;  /*0 is AD authentication */
            token.OrganizationName = strOrganizationName;
            
            /// Pass token to your service proxy or Web service wrapper instance
            CrmService service = new CrmService();
            service.Url = strUrl;  /* pass in explicitly to function */
            service.CrmAuthenticationTokenValue = token;
            service.Credentials = GetCredentials ( service.Url );

            /// New Request
            ImportXmlRequest importRequest = new ImportXmlRequest();
            
            // CustomizationXml carries the document edited by ModifyXml; the ParameterXml below
            // names which parts of it are imported.
            importRequest.CustomizationXml= strXml;

            importRequest.ParameterXml="<importexportxml>"+
                                          "<entities>"+
                                          "<entity>quotedetail</entity>"+
                                          "</entities>"+
                                          "<nodes> "+
                                             "<node>isvconfig</node> "+
                                          "</nodes>"+
                                          "<securityroles>"+                                                                     
                                          "</securityroles>"+
                                          "<settings>"+
                                             "<setting>customization</setting>"+
                                          "</settings>"+                                           
                                          "<workflows></workflows>"+
                                       "</importexportxml>";
            /// Submit the request to the server
            ImportXmlResponse importResponse = (ImportXmlResponse)service.Execute(importRequest);
         }

         catch (Exception ex)
         { 
            MessageBox.Show("Unable to write customizations to Microsoft CRM: " + ex.Message);
            throw ex;
         }
      }


      /// <summary>
      /// Publishes the imported customizations for the same entity and node. It has no try block of
      /// its own, so any exception goes straight to PerformInstallation.
      /// </summary>
      private void PublishCustomizations(string strUrl, string strOrganizationName)
      {
         /// New Authentication
         CrmSdk40.CrmAuthenticationToken token = new CrmSdk40.CrmAuthenticationToken();
         token.AuthenticationType = 0;  /*0 is AD authentication */
         token.OrganizationName = strOrganizationName;
 

         /// Pass token to your service proxy or Web service wrapper instance
         CrmService service = new CrmService();
         service.Url = strUrl;  /* pass in explicitly to function */
         service.CrmAuthenticationTokenValue = token;
         service.Credentials = GetCredentials ( service.Url );

         /// New Request
         PublishXmlRequest publishRequest = new PublishXmlRequest();
            
         publishRequest.ParameterXml="<importexportxml>"+
                                          "<entities>"+
                                          "<entity>quotedetail</entity>"+
                                          "</entities>"+
                                          "<nodes> "+
                                             "<node>isvconfig</node> "+
                                          "</nodes>"+
                                          "<securityroles>"+                                                                     
                                          "</securityroles>"+
                                          "<settings>"+
                                          "</settings>"+                                           
                                          "<workflows></workflows>"+
                                       "</importexportxml>";
         /// Submit the request to the server
         PublishXmlResponse publishResponse = (PublishXmlResponse)service.Execute(publishRequest); 
      }

      /// <summary>
      /// Parses the exported XML once and lets the three Update methods edit that same document in
      /// place before it is serialized back. LoadXml throws XmlException on malformed input. The
      /// order of the three edits doesn't matter, as each one works in a separate subtree:
      /// IsvConfig, Entities and OrganizationSettings.
      /// </summary>
      private string ModifyXml(string strXml)
      {
         XmlDocument docXml = new XmlDocument();
         docXml.LoadXml(strXml);

         UpdateIsvConfig(docXml);
         UpdateQuoteDetail(docXml);
         UpdateSettings(docXml);

         // The whole edited document goes back as one string for SetCustomizations.
         return docXml.OuterXml;
      }


      private void UpdateIsvConfig(XmlDocument docXml)
      {
         // The Entities path must exist in the export; if it is absent, SelectSingleNode returns
         // null and the next line throws NullReferenceException.
         XmlNode nodeEntities = docXml.SelectSingleNode("ImportExportXml/IsvConfig/configuration/Entities");
         XmlNode nodeEntity = nodeEntities.SelectSingleNode("Entity[@name='quote']");
         XmlNode nodeNavBar = null;
         XmlNode nodeNavBarItem = null;
         XmlAttribute atbAttribute = null;

         // A missing quote Entity is created with only its name attribute; the NavBar check below
         // fills in the rest.
         if (nodeEntity == null)
         {
            nodeEntity = docXml.CreateElement("", "Entity", "");
            nodeEntities.AppendChild(nodeEntity);

            atbAttribute = docXml.CreateAttribute("", "name", "");
            atbAttribute.Value = "quote";
            nodeEntity.Attributes.Append(atbAttribute);
         }

         nodeNavBar = nodeEntity.SelectSingleNode("NavBar");

         // An existing NavBar keeps whatever attributes it already has; only a newly created one
         // gets these two.
         if (nodeNavBar == null)
         {
            nodeNavBar = docXml.CreateElement("", "NavBar", "");
            nodeEntity.AppendChild(nodeNavBar);

            atbAttribute = docXml.CreateAttribute("", "ValidForCreate", "");
            atbAttribute.Value = "0";
            nodeNavBar.Attributes.Append(atbAttribute);

            atbAttribute = docXml.CreateAttribute("", "ValidForUpdate", "");
            atbAttribute.Value = "1";
            nodeNavBar.Attributes.Append(atbAttribute);
         }

         // Only a NavBarItem under the quote NavBar with the Id "QuoteAdvantage" is examined. If one
         // exists, it gets these Icon and Url values and no new item is added. That item must
         // already carry Icon and Url attributes, because the indexer returns null for a missing
         // one.
         nodeNavBarItem = nodeNavBar.SelectSingleNode("NavBarItem[@Id='QuoteAdvantage']");

         if (nodeNavBarItem == null)
         {
            nodeNavBarItem = CreateNavBarItem(docXml);
            nodeNavBar.AppendChild(nodeNavBarItem);
         }
         else
         {
            (nodeNavBarItem.Attributes["Icon"]).Value = "/QuoteAdvantageWeb/QuoteAdvantageSmall.gif";
            (nodeNavBarItem.Attributes["Url"]).Value = "/QuoteAdvantageWeb/CustomizeQuote.aspx";
         }
      }

      /// <summary>
      /// Builds a detached NavBarItem for the caller to append. Its Id must stay equal to the one
      /// UpdateIsvConfig searches for, or every run would add another item instead of updating the
      /// first.
      /// </summary>
      private XmlNode CreateNavBarItem(XmlDocument docXml)
      {
         XmlNode nodeNavBarItem = null;
         XmlAttribute atbAttribute = null;

         nodeNavBarItem = docXml.CreateElement("", "NavBarItem", "");
         atbAttribute = docXml.CreateAttribute("", "Icon", "");
         atbAttribute.Value = "/QuoteAdvantageWeb/QuoteAdvantageSmall.gif";
         nodeNavBarItem.Attributes.Append(atbAttribute);

         atbAttribute = docXml.CreateAttribute("", "Url", "");
         atbAttribute.Value = "/QuoteAdvantageWeb/CustomizeQuote.aspx";
         nodeNavBarItem.Attributes.Append(atbAttribute);

         atbAttribute = docXml.CreateAttribute("", "Id", "");
         atbAttribute.Value = "QuoteAdvantage";
         nodeNavBarItem.Attributes.Append(atbAttribute);

         atbAttribute = docXml.CreateAttribute("", "AvailableOffline", "");
         atbAttribute.Value = "true";
         nodeNavBarItem.Attributes.Append(atbAttribute);

         // The title sits in a Titles/Title child, with the language code and display text stored
         // as attributes of Title.
         XmlNode nodeTitles = docXml.CreateElement("", "Titles", "");
         nodeNavBarItem.AppendChild(nodeTitles);

         XmlNode nodeTitle = docXml.CreateElement("", "Title", "");
         nodeTitles.AppendChild(nodeTitle);


         atbAttribute = docXml.CreateAttribute("", "LCID", "");
         atbAttribute.Value = "1033";
         nodeTitle.Attributes.Append(atbAttribute);

         atbAttribute = docXml.CreateAttribute("", "Text", "");
         atbAttribute.Value = "QuoteAdvantage";
         nodeTitle.Attributes.Append(atbAttribute);

         return nodeNavBarItem;
      }

      /// <summary>
      /// Adds each of the five custom quote detail attributes that is missing and leaves those
      /// already present unchanged, even if their definitions differ. XPath attribute tests are
      /// case-sensitive, so these PhysicalName strings must exactly match the ones the Create
      /// methods write, including the differing Qadv_ and QAdv_ prefixes; a mismatch would add a
      /// duplicate on every run.
      /// </summary>
      private void UpdateQuoteDetail(XmlDocument docXml)
      {
         // The quotedetail definition must sit at this path, and the match is on
         // Name='QuoteDetail'; if it or its attributes child is missing, the lookups below throw
         // NullReferenceException.
         XmlNode nodeEntity = docXml.SelectSingleNode("ImportExportXml/Entities/Entity/EntityInfo/entity[@Name='QuoteDetail']");
         XmlNode nodeAttributes = nodeEntity.SelectSingleNode("attributes");
         XmlNode nodeConfigCategory = nodeAttributes.SelectSingleNode("attribute[@PhysicalName='Qadv_config_category_id']");
         XmlNode nodeConfigParent = nodeAttributes.SelectSingleNode("attribute[@PhysicalName='Qadv_config_parent_id']");
         XmlNode nodeAllowDiscount = nodeAttributes.SelectSingleNode("attribute[@PhysicalName='QAdv_allow_discounting']");         
         XmlNode nodePercentDiscount = nodeAttributes.SelectSingleNode("attribute[@PhysicalName='QAdv_PercentDiscount']");         
         XmlNode nodePercentMarkup = nodeAttributes.SelectSingleNode("attribute[@PhysicalName='QAdv_PercentMarkup']");         
         

         

         if (nodeConfigCategory == null)
         {
            CreateConfigCategoryId(nodeAttributes);
         }

         //checking for an "older" custom fields and adding them if they don't exist.
         if (nodeConfigParent == null)
         {
            CreateConfigParentId(nodeAttributes);
         }

         // Only the real attribute is checked here; CreateAllowDiscounting also appends its
         // virtual companion, so the two are always added together.
         if (nodeAllowDiscount == null)
         {
            CreateAllowDiscounting(nodeAttributes);
         }

         if (nodePercentDiscount == null)
         {
            CreatePercentDiscount(nodeAttributes);
         }

         if (nodePercentMarkup == null)
         {
            CreatePercentMarkup(nodeAttributes);
         }         

      }

      /// <summary>
      /// Sets isvintegrationcode to 7 whether or not the node exists, so unlike most other edits
      /// this one overwrites an existing value. The customization node must be present in the
      /// export, or the second lookup throws.
      /// </summary>
      private void UpdateSettings(XmlDocument docXml)
      {
         XmlNode nodeCustomization = docXml.SelectSingleNode("ImportExportXml/OrganizationSettings/customization");
         XmlNode nodeIsv = nodeCustomization.SelectSingleNode("isvintegrationcode");

         if (nodeIsv == null)
         {
            nodeIsv = docXml.CreateElement("", "isvintegrationcode", "");
            nodeIsv.InnerText = "7";
            nodeCustomization.AppendChild(nodeIsv);
         }
         else
         {
            nodeIsv.InnerText = "7";
         }

      }


      /// <summary>
      /// Each Create method builds its element through OwnerDocument because AppendChild rejects a
      /// node created by a different document. The child definition is assigned as an InnerXml
      /// string, which must stay a well-formed fragment or an XmlException is thrown.
      /// </summary>
      private void CreateConfigCategoryId(XmlNode nodeAttributes)
      {
         XmlNode nodeAttribute = nodeAttributes.OwnerDocument.CreateElement("", "attribute", "");
         XmlAttribute atbAttribute = nodeAttributes.OwnerDocument.CreateAttribute("", "PhysicalName", "");
         atbAttribute.Value = "Qadv_config_category_id";
         nodeAttribute.Attributes.Append(atbAttribute);

         nodeAttribute.InnerXml = "   <Type>nvarchar</Type>"+
                                 "<Length>256</Length>"+
                                 "<ValidForCreateApi>1</ValidForCreateApi>"+
                                 "<ValidForUpdateApi>1</ValidForUpdateApi>"+
                                 "<ValidForReadApi>1</ValidForReadApi>"+
                                 "<IsCustomField>1</IsCustomField>"+
                                 "<AttributeTypeId>00000000-0000-0000-00aa-11000000001e</AttributeTypeId>"+
                                 "<DisplayMask>ValidForAdvancedFind|ValidForForm|ValidForGrid</DisplayMask>"+
                                 "<Descriptions>"+
                                    "<Description description=\"ID of the category that an item was added from\" languagecode=\"1033\" />"+
                                 "</Descriptions>"+
                                 "<ImeMode>auto</ImeMode>"+
                                 "<RequiredLevel>none</RequiredLevel>"+
                                 "<Format>text</Format>"+
                                 "<MaxLength>128</MaxLength>"+
                                 "<displaynames>"+
                                    "<displayname description=\"config_category_id\" languagecode=\"1033\" />"+
                                 "</displaynames>";
                              
         nodeAttributes.AppendChild(nodeAttribute);
      }

      /// <summary>
      /// Same shape as CreateConfigCategoryId; it differs only in name, Length, MaxLength,
      /// description and display name.
      /// </summary>
      private void CreateConfigParentId(XmlNode nodeAttributes)
      {
         XmlNode nodeAttribute = nodeAttributes.OwnerDocument.CreateElement("", "attribute", "");
         XmlAttribute atbAttribute = nodeAttributes.OwnerDocument.CreateAttribute("", "PhysicalName", "");
         atbAttribute.Value = "Qadv_config_parent_id";
         nodeAttribute.Attributes.Append(atbAttribute);

         nodeAttribute.InnerXml = "   <Type>nvarchar</Type>"+
                                 "<Length>80</Length>"+
                                 "<ValidForCreateApi>1</ValidForCreateApi>"+
                                 "<ValidForUpdateApi>1</ValidForUpdateApi>"+
                                 "<ValidForReadApi>1</ValidForReadApi>"+
                                 "<IsCustomField>1</IsCustomField>"+
                                 "<AttributeTypeId>00000000-0000-0000-00aa-11000000001e</AttributeTypeId>"+
                                 "<DisplayMask>ValidForAdvancedFind|ValidForForm|ValidForGrid</DisplayMask>"+
                                 "<Descriptions>"+
                                    "<Description description=\"QuoteDetailId of a line item's parent item on a quote.\" languagecode=\"1033\" />"+
                                 "</Descriptions>"+
                                 "<ImeMode>auto</ImeMode>"+
                                 "<RequiredLevel>none</RequiredLevel>"+
                                 "<Format>text</Format>"+
                                 "<MaxLength>40</MaxLength>"+
                                 "<displaynames>"+
                                    "<displayname description=\"config_parent_id\" languagecode=\"1033\" />"+
                                 "</displaynames>";
                              
         nodeAttributes.AppendChild(nodeAttribute);
      }


      /// <summary>
      /// Adds two attributes in order: first the bit field, with No and Yes options and a default
      /// of 1, then a virtual attribute whose AttributeOf names that bit field.
      /// </summary>
      private void CreateAllowDiscounting(XmlNode nodeAttributes)
      {
        XmlNode nodeAttribute = nodeAttributes.OwnerDocument.CreateElement("", "attribute", "");
         XmlAttribute atbAttribute = nodeAttributes.OwnerDocument.CreateAttribute("", "PhysicalName", "");
         atbAttribute.Value = "QAdv_allow_discounting";
         nodeAttribute.Attributes.Append(atbAttribute);

         nodeAttribute.InnerXml = "   <Type>bit</Type>"+
                                 "<ValidForCreateApi>1</ValidForCreateApi>"+
                                 "<ValidForUpdateApi>1</ValidForUpdateApi>"+
                                 "<ValidForReadApi>1</ValidForReadApi>"+
                                 "<IsCustomField>1</IsCustomField>"+
                                 "<AttributeTypeId>00000000-0000-0000-00aa-110000000013</AttributeTypeId>"+
                                 "<DisplayMask>ValidForAdvancedFind|ValidForForm|ValidForGrid</DisplayMask>"+
                                 "<Descriptions>"+
                                    "<Description description=\"QuoteAdvantage flag to indicate whether or not discounting is allowed for this item\" languagecode=\"1033\" />"+
                                 "</Descriptions>"+
                                 "<ImeMode>auto</ImeMode>"+
                                 "<RequiredLevel>none</RequiredLevel>"+
                                 "<AppDefaultValue>1</AppDefaultValue>"+
                                 "<options>"+
                                    "<option value=\"0\">"+
                                       "<labels>"+
                                       "<label description=\"No\" languagecode=\"1033\" />"+
                                       "</labels>"+
                                    "</option>"+
                                    "<option value=\"1\">"+
                                       "<labels>"+
                                       "<label description=\"Yes\" languagecode=\"1033\" />"+
                                       "</labels>"+
                                    "</option>"+
                                 "</options>"+
                                 "<displaynames>"+
                                    "<displayname description=\"allow_discounting\" languagecode=\"1033\" />"+
                                 "</displaynames> ";
                              
         nodeAttributes.AppendChild(nodeAttribute);
         System.Xml.XmlNode nodeAttribute2 = nodeAttributes.OwnerDocument.CreateElement("", "attribute", "");
         System.Xml.XmlAttribute atbAttribute2 = nodeAttributes.OwnerDocument.CreateAttribute("", "PhysicalName", "");
         // The companion's name is in lower case and ends in Name. UpdateQuoteDetail never looks
         // it up, so it is only ever added here, together with the bit field.
         atbAttribute2.Value = "qadv_allow_discountingName";
         nodeAttribute2.Attributes.Append(atbAttribute2);

         nodeAttribute2.InnerXml = "  <Type>virtual</Type>"+
                                 "<ValidForReadApi>1</ValidForReadApi>"+
                                 "<IsCustomField>1</IsCustomField>"+
                                 "<IsLogical>1</IsLogical>"+
                                 "<AttributeTypeId>00000000-0000-0000-00aa-110000000033</AttributeTypeId>"+
                                 "<AttributeOf>QAdv_allow_discounting</AttributeOf>"+
                                 "<XmlAbbreviation>name</XmlAbbreviation>"+
                                 "<ImeMode>auto</ImeMode>"+
                                 "<RequiredLevel>none</RequiredLevel> ";
                              
         nodeAttributes.AppendChild(nodeAttribute2);
      }

      /// <summary>
      /// Money field with a range of 0 to 1000000000 and Accuracy 4.
      /// </summary>
      private void CreatePercentDiscount(XmlNode nodeAttributes)
      {
         XmlNode nodeAttribute = nodeAttributes.OwnerDocument.CreateElement("", "attribute", "");
         XmlAttribute atbAttribute = nodeAttributes.OwnerDocument.CreateAttribute("", "PhysicalName", "");
         atbAttribute.Value = "QAdv_PercentDiscount";
         nodeAttribute.Attributes.Append(atbAttribute);

         nodeAttribute.InnerXml = "   <Type>money</Type>"+
                                 "<ValidForCreateApi>1</ValidForCreateApi>"+
                                 "<ValidForUpdateApi>1</ValidForUpdateApi>"+
                                 "<ValidForReadApi>1</ValidForReadApi>"+
                                 "<IsCustomField>1</IsCustomField>"+
                                 "<AttributeTypeId>00000000-0000-0000-00aa-11000000001a</AttributeTypeId>"+
                                 "<DisplayMask>ValidForAdvancedFind|ValidForForm|ValidForGrid</DisplayMask>"+
                                 "<Descriptions>"+
                                    "<Description description=\"QuoteAdvantage attribute for discounting quote detail items\" languagecode=\"1033\" />"+
                                 "</Descriptions>"+
                                 "<ImeMode>auto</ImeMode>"+
                                 "<RequiredLevel>none</RequiredLevel>"+
                                 "<MinValue>0</MinValue>"+
                                 "<MaxValue>1000000000</MaxValue>"+
                                 "<Accuracy>4</Accuracy>"+
                                 "<AccuracySource>0</AccuracySource>"+
                                 "<displaynames>"+
                                    "<displayname description=\"PercentDiscount\" languagecode=\"1033\" />"+
                                 "</displaynames>";
                              
         nodeAttributes.AppendChild(nodeAttribute);
      }

      /// <summary>
      /// Identical to CreatePercentDiscount apart from name, description and display name.
      /// </summary>
      private void CreatePercentMarkup(XmlNode nodeAttributes)
      {
         XmlNode nodeAttribute = nodeAttributes.OwnerDocument.CreateElement("", "attribute", "");
         XmlAttribute atbAttribute = nodeAttributes.OwnerDocument.CreateAttribute("", "PhysicalName", "");
         atbAttribute.Value = "QAdv_PercentMarkup";
         nodeAttribute.Attributes.Append(atbAttribute);

         nodeAttribute.InnerXml = "   <Type>money</Type>"+
                                 "<ValidForCreateApi>1</ValidForCreateApi>"+
                                 "<ValidForUpdateApi>1</ValidForUpdateApi>"+
                                 "<ValidForReadApi>1</ValidForReadApi>"+
                                 "<IsCustomField>1</IsCustomField>"+
                                 "<AttributeTypeId>00000000-0000-0000-00aa-11000000001a</AttributeTypeId>"+
                                 "<DisplayMask>ValidForAdvancedFind|ValidForForm|ValidForGrid</DisplayMask>"+
                                 "<Descriptions>"+
                                    "<Description description=\"QuoteAdvantage attribute for increasing the price of quote detail items\" languagecode=\"1033\" />"+
                                 "</Descriptions>"+
                                 "<ImeMode>auto</ImeMode>"+
                                 "<RequiredLevel>none</RequiredLevel>"+
                                 "<MinValue>0</MinValue>"+
                                 "<MaxValue>1000000000</MaxValue>"+
                                 "<Accuracy>4</Accuracy>"+
                                 "<AccuracySource>0</AccuracySource>"+
                                 "<displaynames>"+
                                    "<displayname description=\"PercentMarkup\" languagecode=\"1033\" />"+
                                 "</displaynames>";
                              
         nodeAttributes.AppendChild(nodeAttribute);
      }

   }

   /// <summary>
   /// Small always-on-top progress window with a single centered label; the installer changes its
   /// text through Message and shows or hides it between steps.
   /// </summary>
   public class MessageWindow : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label lblMessage;

      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Write-only property that sets the label text directly, so it must be called on the thread
      /// that created the form.
      /// </summary>
      public string Message
      {
         set{ lblMessage.Text = value;}
      }

      public MessageWindow()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Designer-style disposal: components is disposed only when disposing is true and it exists,
      /// then the base form is disposed.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
            {
            if(components != null)
               {
                  components.Dispose();
               }
            }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Fixed tool window with no control box, no minimize or maximize button and no taskbar
      /// entry, so it offers no close button during the install; it starts centered on screen and
      /// stays on top of other windows.
      /// </summary>
      private void InitializeComponent()
      {
         this.lblMessage = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // lblMessage
         // 
         this.lblMessage.Location = new System.Drawing.Point(16, 24);
         this.lblMessage.Name = "lblMessage";
         this.lblMessage.Size = new System.Drawing.Size(312, 23);
         this.lblMessage.TabIndex = 0;
         this.lblMessage.Text = "Please Wait. Connecting to Microsoft CRM...";
         this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // MessageWindow
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(346, 86);
         this.ControlBox = false;
         this.Controls.Add(this.lblMessage);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "MessageWindow";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "QuoteAdvantage";
         this.TopMost = true;
         this.ResumeLayout(false);

      }
   }
}
