using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;
using QuoteAdvantage.CrmSdk;
using Xunit;

namespace QuoteAdvantage.Tests
{
	[CollectionDefinition("web")]
	public class WebCollection : ICollectionFixture<WebHost> { }

	/// <summary>
	/// The CRM stand-in, and (started on first use) the web app under nginx + fastcgi-mono-server4
	/// through 002_QuoteAdvantage/host/start.sh, serving a copy of the built app whose web.config
	/// names the stand-in. The copy's rule file gives Front Light a rule file of its own.
	/// In this process, Engine reads the same stand-in (appSetting set below).
	/// </summary>
	public sealed class WebHost : IDisposable
	{
		public readonly CrmStandIn Crm = CrmStandIn.Start();
		public readonly CrmService Service = new CrmService();
		Process host;
		string appCopy;
		public string BaseUrl;

		public WebHost()
		{
			try
			{
				SetAppSetting("QuoteAdvantage.CrmSdk.CrmService", Crm.Url2006);
				SetAppSetting("ProductCustomData1", "vendorname");
				Service.Url = Crm.Url2006;
				// Engine finds CategoryList.xml beside QuoteAdvantage.dll from CodeBase less "file:///".
				Environment.CurrentDirectory = "/";
			}
			catch
			{
				Crm.Dispose();
				throw;
			}
		}

		/// <summary>Under System.Web (loaded with the proxy) Mono keeps one AppSettings collection,
		/// read-only; otherwise it rebuilds it from ClientConfigurationSystem.cfg.</summary>
		internal static void SetAppSetting(string key, string value)
		{
			BindingFlags f = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
			NameValueCollection settings = ConfigurationManager.AppSettings;
			if (ReferenceEquals(settings, ConfigurationManager.AppSettings))
			{
				typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", f).SetValue(settings, false, null);
				settings.Set(key, value);
				return;
			}
			object system = typeof(ConfigurationManager).GetField("configSystem", f).GetValue(null);
			Configuration cfg = (Configuration)system.GetType().GetProperty("Configuration", f).GetValue(system, null);
			cfg.AppSettings.Settings.Remove(key);
			cfg.AppSettings.Settings.Add(key, value);
		}

		public Engine NewEngine()
		{
			return new Engine(new System.Resources.ResourceManager("QuoteAdvantage.strings", typeof(Engine).Assembly));
		}

		/// <summary>A new Draft quote holding a configured Road Bike (with its linked and auto-added
		/// lines) and a Helmet, made as CustomizeQuote adds items.</summary>
		public Quote NewQuote(Engine eng)
		{
			quote q = new quote();
			q.quoteid = new Key();
			q.quoteid.Value = Guid.NewGuid();
			q.name = "Test quote";
			q.quotenumber = "QUO-" + q.quoteid.Value.ToString().Substring(0, 5);
			q.pricelevelid = new Lookup();
			q.pricelevelid.Value = new Guid("33333333-0000-0000-0000-000000000001");
			q.statecode = new QuoteStateInfo();
			q.statecode.Value = QuoteState.Draft;
			q.totalamount = new CrmMoney();
			Service.Create(q);
			Quote objQuote = eng.LoadQuote(q.quoteid.Value);
			Organization org = eng.LoadOrganization();
			Product bike = eng.LoadProductFromProductNumber("BK-ROAD", objQuote.PriceLevelId);
			bike.CategoryId = "ROAD";
			eng.AutoAddChildProducts(objQuote, eng.AddProduct(objQuote, bike), org);
			Product helmet = eng.LoadProductFromProductNumber("AC-HELMET", objQuote.PriceLevelId);
			helmet.CategoryId = "ACC";
			eng.AddProduct(objQuote, helmet);
			eng.LoadLineItems(objQuote);
			return objQuote;
		}

		public string Url(string page)
		{
			if (host == null)
				StartHost();
			return BaseUrl + page;
		}

		void StartHost()
		{
			string app = Path.Combine(CrmStandIn.RepoRoot, "002_QuoteAdvantage");
			appCopy = Path.Combine(Path.GetTempPath(), "qa-webapp-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(appCopy, "bin"));
			foreach (string file in Directory.GetFiles(app))
				File.Copy(file, Path.Combine(appCopy, Path.GetFileName(file)));
			foreach (string file in Directory.GetFiles(Path.Combine(app, "bin")))
				File.Copy(file, Path.Combine(appCopy, "bin", Path.GetFileName(file)));
			string config = Path.Combine(appCopy, "web.config");
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "http://127.0.0.1:5555/MSCRMServices/2006/CrmService.asmx", Crm.Url2006));
			XmlDocument rules = new XmlDocument();
			rules.Load(Path.Combine(appCopy, "bin", "BicycleRules.xml"));
			((XmlElement)rules.SelectSingleNode("//Item[@productId='LT-FRONT']")).SetAttribute("ruleFileName", "TestRules.xml");
			rules.Save(Path.Combine(appCopy, "bin", "BicycleRules.xml"));
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(WebHost).Assembly.Location), "TestRules.xml"), Path.Combine(appCopy, "bin", "TestRules.xml"));

			int port = FreePortPair();
			ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + Path.Combine(app, "host", "start.sh") + "\" --port " + port + " --app \"" + appCopy + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			host = Process.Start(info);
			host.StandardOutput.ReadLine();
			BaseUrl = "http://127.0.0.1:" + port + "/QuoteAdvantageWeb/";
			for (int i = 0; i < 120; i++)
			{
				try
				{
					if (Get(BaseUrl + "Support.aspx").Status == 200)
						return;
				}
				catch (WebException) { }
				Thread.Sleep(500);
			}
			throw new Exception("The web host did not answer.");
		}

		static int FreePortPair()
		{
			for (;;)
			{
				TcpListener a = new TcpListener(IPAddress.Loopback, 0);
				a.Start();
				int port = ((IPEndPoint)a.LocalEndpoint).Port;
				TcpListener b = new TcpListener(IPAddress.Loopback, port + 1);
				try { b.Start(); b.Stop(); return port; }
				catch (SocketException) { }
				finally { a.Stop(); }
			}
		}

		public void Dispose()
		{
			if (host != null)
			{
				Process.Start("kill", "-TERM " + host.Id).WaitForExit();
				host.WaitForExit(20000);
				Directory.Delete(appCopy, true);
			}
			Crm.Dispose();
		}

		// HTTP as a browser does it: GET, then post the form back with its fields.

		public class Page
		{
			public string Url;
			public int Status;
			public string Location;
			public string Html;
			public Dictionary<string, string> Fields = new Dictionary<string, string>();
		}

		/// <summary>Gets the page as a browser sending the language given (none if null) does.</summary>
		public static Page Get(string url, string language = "en-US")
		{
			return Send(url, null, language);
		}

		/// <summary>Posts the page's form back: its fields (hidden, text, checked boxes) with the
		/// changes (a null value removes a field), as __EVENTTARGET or a submit button would.</summary>
		public static Page PostBack(Page page, string eventTarget, params string[] changes)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>(page.Fields);
			fields["__EVENTTARGET"] = eventTarget;
			for (int i = 0; i < changes.Length; i += 2)
			{
				if (changes[i + 1] == null)
					fields.Remove(changes[i]);
				else
					fields[changes[i]] = changes[i + 1];
			}
			StringBuilder body = new StringBuilder();
			foreach (KeyValuePair<string, string> field in fields)
				body.Append(HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value) + "&");
			return Send(page.Url, body.ToString(), "en-US");
		}

		static Page Send(string url, string body, string language)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.AllowAutoRedirect = false;
			if (language != null)
				request.Headers["Accept-Language"] = language;
			request.Timeout = 120000;
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				using (Stream s = request.GetRequestStream())
					s.Write(bytes, 0, bytes.Length);
			}
			HttpWebResponse response;
			try { response = (HttpWebResponse)request.GetResponse(); }
			catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
			Page page = new Page();
			page.Url = url;
			using (response)
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				page.Status = (int)response.StatusCode;
				page.Location = response.Headers["Location"];
				page.Html = reader.ReadToEnd();
			}
			foreach (Match input in Regex.Matches(page.Html, "<input[^>]*>"))
			{
				string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
				if (name == null || type == "submit")
					continue;
				if ((type == "radio" || type == "checkbox") && input.Value.IndexOf("checked") == -1)
					continue;
				page.Fields[name] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
			}
			return page;
		}

		static string Attribute(string tag, string name)
		{
			Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
			return m.Success ? m.Groups[1].Value : null;
		}

		/// <summary>The quote's lines as stored in CRM.</summary>
		public BusinessEntity[] Lines(Guid quoteId)
		{
			ConditionExpression c = new ConditionExpression();
			c.AttributeName = "quoteid";
			c.Operator = ConditionOperator.Equal;
			c.Values = new object[] { quoteId };
			QueryExpression query = new QueryExpression();
			query.EntityName = EntityName.quotedetail.ToString();
			query.ColumnSet = new AllColumns();
			query.Criteria = new FilterExpression();
			query.Criteria.Conditions = new ConditionExpression[] { c };
			return Service.RetrieveMultiple(query).BusinessEntities;
		}
	}
}
