using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using DeploymentExt;
using Microsoft.Win32;
using Xunit;

// The installer reads one registry key and shows WinForms boxes: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuoteAdvantage.Tests
{
	/// <summary>
	/// The installer (QuoteAdvantageInstaller, Crm40Installer) against the CRM stand-in, on a copy of the
	/// CRM web site fixture and of Sample Data. Needs a display (Xvfb) and MONO_IOMAP=all.
	/// </summary>
	public class InstallerTests : IDisposable
	{
		const string Organization = "Adventure Cycles";
		/// <summary>
		/// xunit builds a new instance for each test, so every test works on its own folder, and
		/// Dispose removes it with everything the installer wrote.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "qa-installer-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Text of every modal box in the order it appeared. Tests check the order as well as the
		/// count.
		/// </summary>
		readonly List<string> boxes = new List<string>();

		string CrmFolder { get { return Path.Combine(dir, "crm"); } }
		string WebFolder { get { return Path.Combine(CrmFolder, "QuoteAdvantageWeb"); } }
		string TargetDir { get { return Path.Combine(dir, "target"); } }

		/// <summary>
		/// Runs before the first instance is built, so the variable is set before any test touches
		/// Registry.
		/// </summary>
		static InstallerTests()
		{
			// Mono keeps Registry.LocalMachine in files under this folder.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "qa-installer-registry"));
		}

		public InstallerTests()
		{
			// The installer edits web.config, isv.config.xml and bin in this copy, so the
			// repository's files are never changed.
			Copy(Path.Combine(CrmStandIn.RepoRoot, "001_DeploymentExtCrmSdk40", "driver", "CrmWebSite"), CrmFolder);
			// bin starts empty, so the XML files later found there were put there by the
			// installer.
			Directory.CreateDirectory(Path.Combine(WebFolder, "bin"));
			Copy(Path.Combine(CrmStandIn.RepoRoot, "Sample Data"), Path.Combine(TargetDir, "Sample Data"));
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string sub in Directory.GetDirectories(from))
				Copy(sub, Path.Combine(to, Path.GetFileName(sub)));
		}

		void Register(string serverUrl)
		{
			// These are the values the installer reads to find the CRM: the services URL, the CRM
			// web folder (here the copy) and the site path.
			RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\MSCRM");
			key.SetValue("ServerUrl", serverUrl);
			key.SetValue("WebSitePath", CrmFolder);
			key.SetValue("website", "/LM/W3SVC/1");
			key.Close();
		}

		/// <summary>
		/// Runs a step on a thread of its own and answers each modal box there, as the user would:
		/// Yes to the restart prompt, Cancel (or OK) to the others. Notes each box's text; returns what
		/// the step threw.
		/// </summary>
		Exception Answered(Action step)
		{
			Exception error = null;
			// A thread of its own lets the test give up through Join. A WinForms Timer ticks only
			// while its thread pumps messages, which the modal loop of ShowDialog does.
			Thread thread = new Thread(delegate ()
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				timer.Tick += delegate
				{
					// The list is copied first because answering a box changes OpenForms during
					// the loop.
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						// MessageBox forms keep their message in this private field. Other forms
						// give their title instead.
						FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						boxes.Add(text == null ? box.Text : (string)text.GetValue(box));
						// The restart prompt is accepted through its default button. Any other box
						// gets Cancel, which ends its ShowDialog.
						if (box is RestartWebServerForm)
							((Button)box.AcceptButton).PerformClick();
						else
							box.DialogResult = DialogResult.Cancel;
					}
				};
				timer.Start();
				// An exception left unhandled on this thread would end the test process. It is
				// kept and returned after Join instead.
				try { step(); }
				catch (Exception ex) { error = ex; }
				timer.Dispose();
			});
			// If the step hangs, the thread must not keep the process alive after the timeout
			// fails the test.
			thread.IsBackground = true;
			thread.Start();
			Assert.True(thread.Join(60000), "the step did not end");
			return error;
		}

		void Install()
		{
			QuoteAdvantageInstaller installer = new QuoteAdvantageInstaller();
			// The only parameter is TARGETDIR, where Sample Data was copied. A null log path means
			// no log file.
			installer.Context = new InstallContext(null, new string[] { "TARGETDIR=" + TargetDir });
			installer.Install(new Hashtable());
		}

		/// <summary>The customizations the stand-in holds, through ExportXml on its 2006 endpoint.</summary>
		static XmlDocument Customizations(CrmStandIn crm)
		{
			using (WebClient web = new WebClient())
			{
				web.Headers["Content-Type"] = "text/xml; charset=utf-8";
				XmlDocument reply = new XmlDocument();
				// An ExportXmlRequest without parameters asks for all customizations.
				reply.LoadXml(web.UploadString(crm.Url2006, "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body>"
					+ "<Execute xmlns=\"http://schemas.microsoft.com/crm/2006/WebServices\"><Request xsi:type=\"ExportXmlRequest\" /></Execute></soap:Body></soap:Envelope>"));
				XmlDocument customizations = new XmlDocument();
				// The reply carries the customizations as escaped text inside ExportXml, so they
				// are parsed a second time.
				customizations.LoadXml(reply.GetElementsByTagName("ExportXml")[0].InnerText);
				return customizations;
			}
		}

		static string[] QadvAttributes(XmlDocument customizations)
		{
			// Matches the prefix in any case, because exports can spell it "QAdv_".
			return customizations.SelectNodes("//entity[@Name='QuoteDetail']/attributes/attribute/@PhysicalName").Cast<XmlNode>()
				.Select(n => n.Value).Where(n => n.StartsWith("qadv_", StringComparison.OrdinalIgnoreCase)).ToArray();
		}

		static string Setting(string configFile, string key)
		{
			XmlDocument config = new XmlDocument();
			config.Load(configFile);
			// A key that is missing throws NullReferenceException.
			return config.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']/@value").Value;
		}

		[Fact]
		public void InstallsOnCrm40ByExportModifyImportAndPublish()
		{
			using (CrmStandIn crm = CrmStandIn.Start())
			{
				Register(crm.ServicesUrl);
				// The install ends without an exception even though both IIS steps fail. Those
				// failures show only as boxes, checked at the end.
				Assert.Null(Answered(Install));

				XmlDocument customizations = Customizations(crm);
				// Five attributes on 3.0 and six on 4.0.
				Assert.Equal(6, QadvAttributes(customizations).Length);
				Assert.NotNull(customizations.SelectSingleNode("ImportExportXml/IsvConfig/configuration/Entities/Entity[@name='quote']/NavBar/NavBarItem[@Id='QuoteAdvantage']"));
				Assert.Equal("7", customizations.SelectSingleNode("ImportExportXml/OrganizationSettings/customization/isvintegrationcode").InnerText);
				Assert.Equal(crm.Url2006, Setting(Path.Combine(WebFolder, "web.config"), "QuoteAdvantage.CrmSdk.CrmService"));
				Assert.Equal("Off", Setting(Path.Combine(CrmFolder, "web.config"), "ISVIntegration"));
				Assert.True(File.Exists(Path.Combine(WebFolder, "bin", "CategoryList.xml")));
				Assert.True(File.Exists(Path.Combine(WebFolder, "bin", "BicycleRules.xml")));
				Assert.Contains(boxes, b => b.StartsWith("Error creating virtual directory"));
				Assert.Contains(boxes, b => b.StartsWith("Error restarting IIS"));
			}
		}

		[Fact]
		public void InstallsOnCrm30ByEditingTheCrmFilesAndImporting()
		{
			// With this version the installer edits the CRM files directly and imports, instead of
			// export, modify, import and publish.
			using (CrmStandIn crm = CrmStandIn.Start("--version 3.0.0.0"))
			{
				Register(crm.ServicesUrl);
				Assert.Null(Answered(Install));

				Assert.Equal("All", Setting(Path.Combine(CrmFolder, "web.config"), "ISVIntegration"));
				string resources = Path.Combine(CrmFolder, "_Resources");
				// Exactly one backup is taken before isv.config.xml is edited.
				Assert.Single(Directory.GetFiles(resources, "isv.config.xml BACKUP *.txt"));
				XmlDocument isv = new XmlDocument();
				isv.Load(Path.Combine(resources, "isv.config.xml"));
				XmlNode item = isv.SelectSingleNode("/configuration/Entities/Entity[@name='quote']/NavBar/NavBarItem[@Title='QuoteAdvantage']");
				Assert.Equal("http://127.0.0.1:" + crm.Port + "/QuoteAdvantageWeb/CustomizeQuote.aspx", item.Attributes["Url"].Value);
				Assert.Equal(5, QadvAttributes(Customizations(crm)).Length);
				Assert.Equal(crm.Url2006, Setting(Path.Combine(WebFolder, "web.config"), "QuoteAdvantage.CrmSdk.CrmService"));
				Assert.True(File.Exists(Path.Combine(WebFolder, "bin", "CategoryList.xml")));
			}
		}

		[Fact]
		public void ModifyXmlAddsOnlyWhatIsMissing()
		{
			string export = "<ImportExportXml><Entities><Entity><EntityInfo><entity Name='QuoteDetail'><attributes>"
				+ "<attribute PhysicalName='QAdv_PercentDiscount' /></attributes></entity></EntityInfo></Entity></Entities>"
				+ "<IsvConfig><configuration><Entities><Entity name='quote'><NavBar><NavBarItem Id='Old' Icon='a.gif' Url='a.aspx' /></NavBar></Entity></Entities></configuration></IsvConfig>"
				+ "<OrganizationSettings><customization><isvintegrationcode>0</isvintegrationcode></customization></OrganizationSettings></ImportExportXml>";
			// The method is private, so it is reached by reflection.
			MethodInfo modify = typeof(Crm40Installer).GetMethod("ModifyXml", BindingFlags.NonPublic | BindingFlags.Instance);
			Crm40Installer installer = new Crm40Installer();
			XmlDocument once = new XmlDocument();
			once.LoadXml((string)modify.Invoke(installer, new object[] { export }));
			XmlDocument twice = new XmlDocument();
			// A second pass over the method's own output must change nothing.
			twice.LoadXml((string)modify.Invoke(installer, new object[] { once.OuterXml }));

			Assert.Equal(once.OuterXml, twice.OuterXml);
			// The export already holds one attribute, so five are added to make six. The foreign
			// NavBarItem keeps its Url, and only one item is added.
			Assert.Equal(6, QadvAttributes(once).Length);
			Assert.Equal("a.aspx", once.SelectSingleNode("//NavBarItem[@Id='Old']").Attributes["Url"].Value);
			XmlNode item = once.SelectSingleNode("//Entity[@name='quote']/NavBar/NavBarItem[@Id='QuoteAdvantage']");
			Assert.Equal("/QuoteAdvantageWeb/CustomizeQuote.aspx", item.Attributes["Url"].Value);
			Assert.Equal(2, once.SelectNodes("//NavBarItem").Count);
			Assert.Equal("7", once.SelectSingleNode("//customization/isvintegrationcode").InnerText);
		}

		[Fact]
		public void UnreachableCrmOffersRetryAndFailsOnCancel()
		{
			// Port 0 lets the OS pick a free port. Stopping the listener leaves nothing there, so
			// connections are refused.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Register("http://127.0.0.1:" + closedPort + "/MSCRMServices");

			// The first box offers a retry. Cancel there gives the second box, then the exception,
			// with no second attempt.
			Exception error = Answered(Install);

			Assert.IsType<ApplicationException>(error);
			Assert.StartsWith("Unable to establish communication with the Microsoft CRM Web Service", boxes[0]);
			Assert.StartsWith("The Microsoft CRM Web Service is not available", boxes[1]);
			Assert.Equal(2, boxes.Count);
		}

		[Fact]
		public void RefusedImportIsShownAndFailsTheInstallation()
		{
			using (CrmStandIn crm = CrmStandIn.Start())
			{
				// A lone opening tag is not well-formed XML, so the import is refused with a SOAP
				// fault. The installer shows it once and rethrows.
				Exception error = Answered(() => new Crm40Installer().SetCustomizations("<ImportExportXml>", crm.Url2007, Organization));

				Assert.IsType<SoapException>(error);
				Assert.StartsWith("Unable to write customizations to Microsoft CRM", boxes.Single());
			}
		}
	}
}
