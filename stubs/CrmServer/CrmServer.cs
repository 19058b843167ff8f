// CRM stand-in: a small working replacement for the CRM server, which can't be had here. It answers
// the SOAP calls that the web app, the editor and the installer make, on 127.0.0.1, at
// /MSCRMServices/2006/CrmService.asmx and (unless it answers as a 3.0 server)
// /MSCRMServices/2007/CrmService.asmx. Entities live in memory as plain XML elements named after the
// entity, one child element per attribute, seeded from a data file; nothing is canned: Create stores,
// Retrieve and RetrieveMultiple read what is stored, Update and Delete change it, ImportXml stores the
// customizations that ExportXml returns and PublishXml is acknowledged.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace CrmServer
{
	public class CrmServer
	{
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";

		readonly XmlDocument store = new XmlDocument();
		readonly string version;
		readonly object sync = new object();
		string customizations = "<ImportExportXml></ImportExportXml>";

		public CrmServer(string dataFile, string version)
		{
			store.Load(dataFile);
			this.version = version;
			XmlElement seeded = store.DocumentElement["ImportExportXml"];
			if (seeded != null)
			{
				customizations = seeded.OuterXml;
				store.DocumentElement.RemoveChild(seeded);
			}
		}

		public static void Main(string[] args)
		{
			string port = Setting(args, "port", "Port", "5555");
			string version = Setting(args, "version", "Version", "4.0.7333.3");
			string data = Setting(args, "data", "Data", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrmData.xml"));
			CrmServer server = new CrmServer(data, version);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/MSCRMServices/");
			listener.Start();
			Console.WriteLine("CRM stand-in (version " + version + ") on http://127.0.0.1:" + port + "/MSCRMServices/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				System.Threading.ThreadPool.QueueUserWorkItem(delegate { server.Serve(context); });
			}
		}

		static string Setting(string[] args, string flag, string key, string fallback)
		{
			int i = Array.IndexOf(args, "--" + flag);
			if (i >= 0 && i + 1 < args.Length)
				return args[i + 1];
			return ConfigurationManager.AppSettings[key] ?? fallback;
		}

		/// <summary>
		/// No credentials are checked on either endpoint, unlike the CRM server, which
		/// authenticates each caller.
		/// </summary>
		void Serve(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
			string body;
			int status = 200;
			if (context.Request.HttpMethod != "POST" || !(path.EndsWith("/2006/crmservice.asmx") || (path.EndsWith("/2007/crmservice.asmx") && !version.StartsWith("3."))))
			{
				status = 404;
				body = "Not found";
			}
			else
			{
				try
				{
					XmlDocument request = new XmlDocument();
					request.Load(context.Request.InputStream);
					XmlElement op = FirstElement(request.GetElementsByTagName("Body", SoapNs)[0]);
					lock (sync)
					{
						if (path.EndsWith("/2007/crmservice.asmx"))
							CheckOrganization(request);
						body = Envelope(Handle(op));
					}
				}
				catch (CrmFault fault)
				{
					status = 500;
					body = Fault(fault.Message);
				}
				catch (Exception ex)
				{
					status = 500;
					body = Fault(ex.Message);
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = status == 404 ? "text/plain" : "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		class CrmFault : Exception
		{
			public CrmFault(string message) : base(message) { }
		}

		/// <summary>The 2007 endpoint serves the organization that the CrmAuthenticationToken header names.</summary>
		void CheckOrganization(XmlDocument request)
		{
			XmlNodeList names = request.GetElementsByTagName("OrganizationName", "http://schemas.microsoft.com/crm/2007/CoreTypes");
			string name = names.Count == 0 ? null : names[0].InnerText;
			if (!All("organization").Any(o => Text(o, "name") == name))
				throw new CrmFault("The organization '" + name + "' named in the CrmAuthenticationToken header does not exist.");
		}

		/// <summary>Answers one operation element with the inner XML of the SOAP body.</summary>
		public string Handle(XmlElement op)
		{
			string ns = op.NamespaceURI;
			StringBuilder sb = new StringBuilder();
			switch (op.LocalName)
			{
				case "Create":
					sb.Append("<CreateResult>" + Create(op["entity", ns]) + "</CreateResult>");
					break;
				case "Retrieve":
					sb.Append(EntityXml("RetrieveResult", Find(Text(op, "entityName"), new Guid(Text(op, "id"))), op["columnSet", ns]));
					break;
				case "RetrieveMultiple":
					sb.Append(CollectionXml("RetrieveMultipleResult", op["query", ns]));
					break;
				case "Update":
					Update(op["entity", ns]);
					break;
				case "Delete":
					XmlElement gone = Find(Text(op, "entityName"), new Guid(Text(op, "id")));
					gone.ParentNode.RemoveChild(gone);
					break;
				case "Execute":
					sb.Append(Execute(op["Request", ns]));
					break;
				default:
					throw new CrmFault("Unknown operation " + op.LocalName);
			}
			return "<" + op.LocalName + "Response xmlns=\"" + ns + "\" xmlns:xsi=\"" + XsiNs + "\">" + sb + "</" + op.LocalName + "Response>";
		}

		string Execute(XmlElement request)
		{
			string type = XsiType(request);
			string inner;
			switch (type)
			{
				case "WhoAmIRequest":
					// WhoAmI answers with the first stored systemuser, not the calling user as the
					// CRM server does.
					XmlElement user = All("systemuser").First();
					inner = "<UserId>" + Text(user, "systemuserid") + "</UserId><BusinessUnitId>" + Text(user, "businessunitid")
						+ "</BusinessUnitId><OrganizationId>" + Text(user, "organizationid") + "</OrganizationId>";
					break;
				case "RetrieveRequest":
					XmlElement target = Child(request, "Target");
					string entity = XsiType(target).Substring("TargetRetrieve".Length).ToLowerInvariant();
					inner = EntityXml("BusinessEntity", Find(entity, new Guid(Text(target, "EntityId"))), Child(request, "ColumnSet"));
					break;
				case "RetrieveMultipleRequest":
					inner = CollectionXml("BusinessEntityCollection", Child(request, "Query"));
					break;
				case "ImportXmlRequest":
					XmlDocument imported = new XmlDocument();
					try { imported.LoadXml(Text(request, "CustomizationXml")); }
					catch (XmlException ex) { throw new CrmFault("Import failed: the customization file is not valid XML. " + ex.Message); }
					customizations = imported.DocumentElement.OuterXml;
					inner = "";
					break;
				case "PublishXmlRequest":
					// PublishXml changes nothing here. On the CRM server it publishes the imported
					// customizations.
					inner = "";
					break;
				case "ExportXmlRequest":
					inner = "<ExportXml>" + Escape(customizations) + "</ExportXml>";
					break;
				case "RetrieveVersionRequest":
					inner = "<Version>" + version + "</Version>";
					break;
				default:
					throw new CrmFault("Unsupported request " + type);
			}
			return "<Response xsi:type=\"" + type.Replace("Request", "Response") + "\">" + inner + "</Response>";
		}

		// ---- the store -------------------------------------------------------------------------

		IEnumerable<XmlElement> All(string entityName)
		{
			return store.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == entityName);
		}

		XmlElement Find(string entityName, Guid id)
		{
			foreach (XmlElement e in All(entityName))
				if (SameGuid(Text(e, entityName + "id"), id))
					return e;
			throw new CrmFault(entityName + " With Id = " + id + " Does Not Exist");
		}

		string Create(XmlElement entity)
		{
			string name = XsiType(entity);
			XmlElement stored = store.CreateElement(name);
			CopyAttributes(entity, stored);
			string key = name + "id";
			XmlElement id = stored[key];
			if (id == null || id.InnerText.Trim() == "" || SameGuid(id.InnerText, Guid.Empty))
			{
				if (id == null)
					id = (XmlElement)stored.AppendChild(store.CreateElement(key));
				id.InnerText = Guid.NewGuid().ToString();
			}
			else if (All(name).Any(e => SameGuid(Text(e, key), new Guid(id.InnerText))))
				throw new CrmFault("Cannot insert duplicate key: " + name + " " + id.InnerText);
			store.DocumentElement.AppendChild(stored);
			return new Guid(id.InnerText).ToString();
		}

		void Update(XmlElement entity)
		{
			string name = XsiType(entity);
			XmlElement stored = Find(name, new Guid(Text(entity, name + "id")));
			XmlElement changes = store.CreateElement(name);
			CopyAttributes(entity, changes);
			foreach (XmlElement change in changes.ChildNodes.OfType<XmlElement>().ToList())
			{
				XmlElement old = stored[change.LocalName];
				if (old != null)
					stored.ReplaceChild(change, old);
				else
					stored.AppendChild(change);
			}
		}

		/// <summary>Copies the attribute elements, dropping their namespaces.</summary>
		void CopyAttributes(XmlElement from, XmlElement to)
		{
			foreach (XmlElement field in from.ChildNodes.OfType<XmlElement>())
			{
				XmlElement copy = store.CreateElement(field.LocalName);
				foreach (XmlAttribute a in field.Attributes)
					if (a.Prefix != "xmlns" && a.Name != "xmlns" && a.NamespaceURI != XsiNs)
						copy.SetAttribute(a.LocalName, a.Value);
				copy.InnerText = field.InnerText;
				to.AppendChild(copy);
			}
		}

		// ---- queries ---------------------------------------------------------------------------

		string CollectionXml(string element, XmlElement query)
		{
			string entityName = Text(query, "EntityName");
			IEnumerable<XmlElement> rows = All(entityName);
			XmlElement criteria = Child(query, "Criteria");
			if (criteria != null)
				rows = rows.Where(e => Matches(e, criteria));
			XmlElement orders = Child(query, "Orders");
			if (orders != null)
			{
				// Only the first order is applied. The CRM server sorts by every OrderExpression
				// in turn.
				string attribute = Text(FirstElement(orders), "AttributeName");
				rows = Text(FirstElement(orders), "OrderType") == "Descending"
					? rows.OrderByDescending(e => SortKey(Text(e, attribute)))
					: rows.OrderBy(e => SortKey(Text(e, attribute)));
			}
			XmlElement columns = Child(query, "ColumnSet");
			StringBuilder sb = new StringBuilder("<" + element + "><EntityName>" + entityName + "</EntityName><BusinessEntities>");
			foreach (XmlElement row in rows.ToList())
				sb.Append(EntityXml("BusinessEntity", row, columns));
			return sb.Append("</BusinessEntities></" + element + ">").ToString();
		}

		static IComparable SortKey(string value)
		{
			decimal number;
			if (value != null && decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
				return number;
			return (value ?? "").ToUpperInvariant();
		}

		/// <summary>The callers' filters: And of their conditions.</summary>
		bool Matches(XmlElement row, XmlElement filter)
		{
			// Only And filters and the Equal and Like operators are handled. The CRM server also
			// takes Or and many other condition operators, which fault here.
			if (Text(filter, "FilterOperator") != "And")
				throw new CrmFault("Unsupported filter operator " + Text(filter, "FilterOperator"));
			XmlElement conditions = Child(filter, "Conditions");
			return conditions == null || conditions.ChildNodes.OfType<XmlElement>().All(c => Holds(row, c));
		}

		bool Holds(XmlElement row, XmlElement condition)
		{
			string value = Text(row, Text(condition, "AttributeName"));
			string op = Text(condition, "Operator");
			string operand = FirstElement(Child(condition, "Values")).InnerText;
			switch (op)
			{
				case "Equal": return value != null && Same(value, operand);
				case "Like": return value != null && Like(value, operand);
				default: throw new CrmFault("Unsupported condition operator " + op);
			}
		}

		static bool Same(string a, string b)
		{
			Guid ga, gb;
			if (Guid.TryParse(a.Trim(), out ga) && Guid.TryParse(b.Trim(), out gb))
				return ga == gb;
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		static bool Like(string value, string pattern)
		{
			string regex = "^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
			return Regex.IsMatch(value, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}

		static bool SameGuid(string text, Guid id)
		{
			Guid parsed;
			return text != null && Guid.TryParse(text.Trim(), out parsed) && parsed == id;
		}

		/// <summary>The entity as an element with its xsi:type, holding the asked-for columns.</summary>
		static string EntityXml(string element, XmlElement entity, XmlElement columns)
		{
			HashSet<string> wanted = null;
			XmlElement attributes = columns == null ? null : Child(columns, "Attributes");
			if (columns != null && XsiType(columns) != "AllColumns" && attributes != null)
				wanted = new HashSet<string>(attributes.ChildNodes.OfType<XmlElement>().Select(a => a.InnerText));
			StringBuilder sb = new StringBuilder("<" + element + " xsi:type=\"" + entity.LocalName + "\">");
			foreach (XmlElement field in entity.ChildNodes.OfType<XmlElement>())
				if (wanted == null || wanted.Contains(field.LocalName))
					sb.Append(field.OuterXml);
			return sb.Append("</" + element + ">").ToString();
		}

		// ---- XML helpers -----------------------------------------------------------------------

		static XmlElement FirstElement(XmlNode node)
		{
			return node.ChildNodes.OfType<XmlElement>().First();
		}

		static XmlElement Child(XmlElement parent, string name)
		{
			return parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name);
		}

		static string Text(XmlElement parent, string name)
		{
			XmlElement child = Child(parent, name);
			return child == null ? null : child.InnerText;
		}

		static string XsiType(XmlElement element)
		{
			string type = element.GetAttribute("type", XsiNs);
			return type.Substring(type.IndexOf(':') + 1);
		}

		static string Escape(string text)
		{
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}

		static string Envelope(string body)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
		}

		static string Fault(string message)
		{
			return Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>Server was unable to process request.</faultstring>"
				+ "<detail><error><code>0x80040217</code><description>" + Escape(message) + "</description></error></detail></soap:Fault>");
		}
	}
}
