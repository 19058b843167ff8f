namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Web.UI.WebControls;
	using System.Xml;
	using System.Xml.Xsl;

	/// <summary>
	/// Reads the XML form XmlWrite writes back into a tree or menu: styles, levels, and nodes
	/// or items with their attributes, own styles and children. Unknown attributes are skipped.
	/// </summary>
	internal class XmlRead
	{
		/// <summary>
		/// Reads the parts asked for and returns the number of nodes or items read.
		/// </summary>
		public int ReadXmlDoc(bool bReadData, bool bReadStyles, XmlDocument doc, ProjectProps pp, RenderProps rp)
		{
			XmlElement root = doc.DocumentElement;
			if (root == null)
				return 0;
			int count = 0;
			foreach (XmlNode n in root.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if (e == null)
					continue;
				if (bReadStyles && e.Name == "Styles")
					foreach (XmlElement s in e.SelectNodes("Style"))
						rp.Styles.Add((Style)ReadObject(s, new Style()));
				else if (bReadStyles && e.Name == "Levels")
					foreach (XmlElement l in e.SelectNodes("Level"))
						rp.Levels.Add((Level)ReadObject(l, new Level()));
				else if (bReadData && (e.Name == "Nodes" || e.Name == "Items"))
					count += ReadLeafs(e, pp.IsMenu() ? (LeafCollection)rp.Items : rp.Nodes);
			}
			return count;
		}

		/// <summary>
		/// Transforms the data file with the XSL file, then reads the result.
		/// </summary>
		public int TransformXmlDocIn(string xslFile, string dataUrl, ProjectProps pp, RenderProps rp)
		{
			XslCompiledTransform xsl = new XslCompiledTransform();
			xsl.Load(xslFile, XsltSettings.Default, null);
			StringWriter sw = new StringWriter();
			xsl.Transform(dataUrl, null, sw);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(sw.ToString());
			return ReadXmlDoc(true, true, doc, pp, rp);
		}

		/// <summary>
		/// Adds the nodes or items of the document (those under its Nodes or Items element, or
		/// else under the root) to the collection given; returns how many were read.
		/// </summary>
		public int FillNodes(XmlDocument doc, LeafCollection leafs)
		{
			XmlElement root = doc.DocumentElement;
			if (root == null)
				return 0;
			XmlElement list = root.SelectSingleNode("Nodes|Items") as XmlElement;
			return ReadLeafs(list ?? root, leafs);
		}

		private static int ReadLeafs(XmlElement parent, LeafCollection leafs)
		{
			int count = 0;
			foreach (XmlNode n in parent.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if (e == null || (e.Name != "Node" && e.Name != "Item"))
					continue;
				Leaf leaf = leafs is Items ? (Leaf)((Items)leafs).Add(new Item()) : ((Nodes)leafs).Add(new Node());
				ReadObject(e, leaf);
				XmlElement style = e.SelectSingleNode("Style") as XmlElement;
				if (style != null)
					ReadObject(style, leaf.Style);
				count += 1 + ReadLeafs(e, leaf.Leafs);
			}
			return count;
		}

		/// <summary>
		/// Sets each property named by an attribute ("Font-" ones on the font) from its text.
		/// </summary>
		internal static object ReadObject(XmlElement e, object o)
		{
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(o);
			foreach (XmlAttribute a in e.Attributes)
			{
				object target = o;
				string name = a.Name;
				PropertyDescriptorCollection set = props;
				if (name.StartsWith("Font-", StringComparison.Ordinal) && props["Font"] != null)
				{
					target = props["Font"].GetValue(o);
					set = TypeDescriptor.GetProperties(target);
					name = name.Substring(5);
				}
				PropertyDescriptor pd = set[name];
				if (pd == null || pd.IsReadOnly || !pd.Converter.CanConvertFrom(typeof(string)))
					continue;
				pd.SetValue(target, pd.Converter.ConvertFromInvariantString(a.Value));
			}
			return o;
		}

		/// <summary>
		/// Resolves a relative file name against the application folder, leaving the process-wide
		/// current directory as it is. URLs and rooted paths are returned as they are.
		/// </summary>
		internal static string ResolveAppPath(string appPath, string path)
		{
			Uri uri;
			if (!Path.IsPathRooted(path) && Uri.TryCreate(path, UriKind.Absolute, out uri))
				return path;
			return Path.Combine(appPath, path);
		}
	}
}
