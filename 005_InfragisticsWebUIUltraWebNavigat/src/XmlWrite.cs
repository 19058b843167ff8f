namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using System.Xml;

	/// <summary>
	/// Writes a tree or menu as XML: &lt;UltraWebNavigator Name ComponentTarget&gt; holding
	/// &lt;Styles&gt;, &lt;Levels&gt; and &lt;Nodes&gt; or &lt;Items&gt;. Each setting that differs
	/// from its default is an attribute (font settings as "Font-Bold" and the like); a node's
	/// own style is a &lt;Style&gt; child before its child nodes. XmlRead reads the same form.
	/// </summary>
	internal class XmlWrite
	{
		public void WriteXmlDoc(bool bWriteData, bool bWriteStyles, XmlDocument doc, ProjectProps pp, RenderProps rp)
		{
			XmlElement root = doc.CreateElement("UltraWebNavigator");
			root.SetAttribute("Name", rp.Name ?? string.Empty);
			root.SetAttribute("ComponentTarget", pp.ComponentTarget.ToString());
			doc.AppendChild(root);
			if (bWriteStyles)
			{
				XmlElement styles = doc.CreateElement("Styles");
				foreach (Style s in rp.Styles)
					styles.AppendChild(WriteObject(doc.CreateElement("Style"), s));
				root.AppendChild(styles);
				XmlElement levels = doc.CreateElement("Levels");
				foreach (Level l in rp.Levels)
					levels.AppendChild(WriteObject(doc.CreateElement("Level"), l));
				root.AppendChild(levels);
			}
			if (bWriteData)
			{
				bool menu = pp.IsMenu();
				XmlElement leafs = doc.CreateElement(menu ? "Items" : "Nodes");
				WriteLeafs(leafs, menu ? (LeafCollection)rp.Items : rp.Nodes);
				root.AppendChild(leafs);
			}
		}

		internal static void WriteLeafs(XmlElement parent, LeafCollection leafs)
		{
			if (leafs == null)
				return;
			foreach (Leaf leaf in leafs)
			{
				XmlElement e = WriteObject(parent.OwnerDocument.CreateElement(leaf is Item ? "Item" : "Node"), leaf);
				if (leaf.HasStyle && !leaf.Style.IsEmpty())
					e.AppendChild(WriteObject(parent.OwnerDocument.CreateElement("Style"), leaf.Style));
				if (leaf.HasLeafs)
					WriteLeafs(e, leaf.Leafs);
				parent.AppendChild(e);
			}
		}

		/// <summary>
		/// Adds an attribute for each text-convertible setting the object holds a value for.
		/// </summary>
		internal static XmlElement WriteObject(XmlElement e, object o)
		{
			WriteProperties(e, o, "");
			return e;
		}

		private static void WriteProperties(XmlElement e, object o, string prefix)
		{
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(o))
			{
				if (pd.PropertyType == typeof(FontInfo))
				{
					WriteProperties(e, pd.GetValue(o), "Font-");
					continue;
				}
				if (pd.IsReadOnly || !pd.Converter.CanConvertTo(typeof(string)) || !pd.Converter.CanConvertFrom(typeof(string)))
					continue;
				object v;
				try
				{
					if (!pd.ShouldSerializeValue(o))
						continue;
					v = pd.GetValue(o);
				}
				catch (Exception)
				{
					continue;
				}
				if (v != null)
					e.SetAttribute(prefix + pd.Name, pd.Converter.ConvertToInvariantString(v));
			}
		}
	}
}
