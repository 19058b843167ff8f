/*
 * Keeps the editor's CRM connection settings in public fields and moves them to and from an
 * appSettings-style XML file in the current working directory. LoadSettings and SaveSettings both
 * create the file first when it is absent, filling defaults from the local MSCRM registry key.
 * Each value is then found by the key attribute of its add element. Saving writes back only three
 * of the five keys and rebuilds the service URL from the web server URL, so the user name and
 * password are read but never written.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;

namespace QuoteAdvantageEditor
{

	public class Settings
	{
		// settings
		public string strWebServerUrl;
		public string strMRU_CategoryList;
		public string strCrmSdkUrl;
		/// <summary>
		/// Start empty so a load that fails before these keys are reached still leaves non-null
		/// strings here.
		/// </summary>
		public string strCrmUserName = "";
		public string strCrmPassword = "";


		public Settings()
		{	
		}

		public void LoadSettings()
		{

			XmlDocument doc = new XmlDocument();
			XmlNode node = null;

			// A missing key makes SelectSingleNode return null, and the next dereference throws
			// into the catch; fields read before the failure keep their new values, and later ones
			// keep their old values.
			try
			{

				if (!File.Exists("QuoteAdvantageEditorSettings.xml"))
				{
					CreateSettingsFile();
				}

				doc.Load("QuoteAdvantageEditorSettings.xml");

				node = doc.SelectSingleNode("//appSettings/add[@key='MSCRM_WebServer']");
				strWebServerUrl = node.Attributes["value"].Value;

				node = doc.SelectSingleNode("//appSettings/add[@key='MRU_CategoryList']");
				strMRU_CategoryList = node.Attributes["value"].Value;

				node = doc.SelectSingleNode("//appSettings/add[@key='QuoteAdvantageEditor.CrmSdk.CrmService']");
				strCrmSdkUrl = node.Attributes["value"].Value;

				node = doc.SelectSingleNode("//appSettings/add[@key='MSCRM_UserID']");
				strCrmUserName = node.Attributes["value"].Value;

				node = doc.SelectSingleNode("//appSettings/add[@key='MSCRM_Password']");
				strCrmPassword = node.Attributes["value"].Value;

			}
			catch (Exception)
			{
				// Only the server URL gets a fallback here.
				strWebServerUrl = "http://MY_SERVER";
			}

		}

		public void SaveSettings()
		{

			XmlDocument doc = new XmlDocument();
			XmlNode node = null;

			try
			{

				if (!File.Exists("QuoteAdvantageEditorSettings.xml"))
				{
					CreateSettingsFile();
				}

				doc.Load("QuoteAdvantageEditorSettings.xml");

				node = doc.SelectSingleNode("//appSettings/add[@key='MSCRM_WebServer']");
				node.Attributes["value"].Value = strWebServerUrl;

				node = doc.SelectSingleNode("//appSettings/add[@key='MRU_CategoryList']");
				node.Attributes["value"].Value = strMRU_CategoryList;

				node = doc.SelectSingleNode("//appSettings/add[@key='QuoteAdvantageEditor.CrmSdk.CrmService']");
				strCrmSdkUrl = strWebServerUrl + "/MSCRMServices/2006/CrmService.asmx";
				node.Attributes["value"].Value = strCrmSdkUrl;

				doc.Save("QuoteAdvantageEditorSettings.xml");

			}
			catch (Exception ex)
			{
				// Errors from creating, loading or saving the file are all reported here rather
				// than rethrown.
				MessageBox.Show("Error loading QuoteAdvantageEditorSettings.xml. " + ex.Message);
			}

		}

		public void CreateSettingsFile()
		{
			string strCrmServer = GetCrmWebAddress();
			string strQaWebFolder = GetQuoteAdvantageWebFolder();
			// Writes the five keys that LoadSettings reads, with the user name and password left
			// empty.
			TextWriter sw = new StreamWriter("QuoteAdvantageEditorSettings.xml");
			sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
			sw.WriteLine("<configuration>");
			sw.WriteLine("   <appSettings>");
			sw.WriteLine("      <add key=\"MSCRM_WebServer\" value=\"" + strCrmServer + "\" />");
			// The folder already ends in a backslash, so this gives e.g.
			// "C:\inetpub\wwwroot\QuoteAdvantageWeb\bin".
			sw.WriteLine("      <add key=\"MRU_CategoryList\" value=\"" + strQaWebFolder + "bin\" />");
			sw.WriteLine("      <add key=\"QuoteAdvantageEditor.CrmSdk.CrmService\" value=\"" + strCrmServer + "/MSCRMServices/2006/CrmService.asmx\" />");
			sw.WriteLine("      <add key=\"MSCRM_UserID\" value=\"\" />");
			sw.WriteLine("      <add key=\"MSCRM_Password\" value=\"\" />");
			sw.WriteLine("   </appSettings>");
			sw.WriteLine("</configuration>");
			sw.Close();
		}

        private string GetQuoteAdvantageWebFolder()
        {
            string strQaWebFolder = "";
            // Get the QA website root parent address from the CRM registry.
            RegistryKey rkCrm = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSCRM");
            if (rkCrm == null)
            {
                strQaWebFolder = "C:\\inetpub\\wwwroot\\QuoteAdvantageWeb\\";
            }
            else
            {
                string strPath = rkCrm.GetValue("WebSitePath").ToString();
                strQaWebFolder = strPath + "\\QuoteAdvantageWeb\\";
            }
            return strQaWebFolder;
        }

        private string GetCrmWebAddress()
        {
            string strCrmServer = "";
            // Get the CRM website root parent address from the CRM registry.
            RegistryKey rkCrm = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSCRM");
            if (rkCrm == null)
            {
                strCrmServer = "http://localhost";
            }
            else
            {
                strCrmServer = rkCrm.GetValue("ServerUrl").ToString();
                strCrmServer = strCrmServer.Replace("/MSCRMServices", "");
            }

            return strCrmServer;
        }

	}	// Class Settings
}
