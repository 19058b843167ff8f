using System;
using System.Globalization;
using System.Web.UI.WebControls;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Writes a layout as XML: &lt;DisplayLayout&gt; with the behaviour settings as attributes,
	/// &lt;Styles&gt;, &lt;Bands&gt; (each band's columns) and &lt;Rows&gt; (cell texts, child rows
	/// nested). Each part is written only when asked for; XmlRead reads the same form.
	/// </summary>
	internal class XmlWrite
	{
		/// <summary>
		/// Each flag writes one part, and Name is always written. The writer is flushed but left
		/// open for the caller.
		/// </summary>
		internal void SaveLayout(UltraGridLayout lo, XmlTextWriter w, bool styles, bool behaviors, bool columns, bool data)
		{
			w.WriteStartElement("DisplayLayout");
			w.WriteAttributeString("Name", lo.Name);
			if (behaviors)
			{
				w.WriteAttributeString("ViewType", lo.ViewType.ToString());
				// For enums with aliases, ToString may write either name; XmlRead's Enum.Parse
				// accepts both.
				w.WriteAttributeString("AllowSortingDefault", lo.AllowSortingDefault.ToString());
				w.WriteAttributeString("AllowUpdateDefault", lo.AllowUpdateDefault.ToString());
				w.WriteAttributeString("AllowAddNewDefault", lo.AllowAddNewDefault.ToString());
				w.WriteAttributeString("CellClickActionDefault", lo.CellClickActionDefault.ToString());
				w.WriteAttributeString("SelectTypeRowDefault", lo.SelectTypeRowDefault.ToString());
				w.WriteAttributeString("NoDataMessage", lo.NoDataMessage);
			}
			if (styles)
			{
				w.WriteStartElement("Styles");
				WriteStyle(w, "FrameStyle", lo.FrameStyle);
				WriteStyle(w, "HeaderStyleDefault", lo.HeaderStyleDefault);
				WriteStyle(w, "RowStyleDefault", lo.RowStyleDefault);
				w.WriteEndElement();
			}
			if (columns)
			{
				w.WriteStartElement("Bands");
				foreach (UltraGridBand b in lo.Bands)
				{
					w.WriteStartElement("Band");
					// A null key is written as an empty string, which XmlRead treats as no key.
					w.WriteAttributeString("Key", b.Key == null ? "" : b.Key);
					w.WriteAttributeString("DataKeyField", b.DataKeyField == null ? "" : b.DataKeyField);
					w.WriteStartElement("Columns");
					foreach (UltraGridColumn c in b.Columns)
					{
						w.WriteStartElement("Column");
						w.WriteAttributeString("Key", c.Key == null ? "" : c.Key);
						w.WriteAttributeString("BaseColumnName", c.BaseColumnName == null ? "" : c.BaseColumnName);
						w.WriteAttributeString("HeaderText", c.HeaderText == null ? "" : c.HeaderText);
						w.WriteAttributeString("Hidden", c.Hidden ? "true" : "false");
						// The invariant culture fixes the decimal point, for example "10.5px"
						// rather than "10,5px", to match the invariant Unit.Parse in XmlRead.
						w.WriteAttributeString("Width", c.Width.ToString(CultureInfo.InvariantCulture));
						// Omitted when empty; reading then leaves the column's existing format in
						// place.
						if (c.Format != null && c.Format.Length > 0)
							w.WriteAttributeString("Format", c.Format);
						w.WriteEndElement();
					}
					w.WriteEndElement();
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			if (data)
				WriteRows(w, lo.Rows);
			w.WriteEndElement();
			w.Flush();
		}

		private static void WriteStyle(XmlTextWriter w, string name, GridItemStyle s)
		{
			w.WriteStartElement(name);
			// Only properties that are set get written, and XmlRead leaves absent ones unchanged.
			if (s.CssClass.Length > 0)
				w.WriteAttributeString("CssClass", s.CssClass);
			if (!s.BackColor.IsEmpty)
				w.WriteAttributeString("BackColor", System.Drawing.ColorTranslator.ToHtml(s.BackColor));
			if (!s.ForeColor.IsEmpty)
				w.WriteAttributeString("ForeColor", System.Drawing.ColorTranslator.ToHtml(s.ForeColor));
			if (!s.Width.IsEmpty)
				w.WriteAttributeString("Width", s.Width.ToString(CultureInfo.InvariantCulture));
			if (!s.Height.IsEmpty)
				w.WriteAttributeString("Height", s.Height.ToString(CultureInfo.InvariantCulture));
			// Bold is written only when true, so reading a layout never clears bold.
			if (s.Font.Bold)
				w.WriteAttributeString("Font-Bold", "true");
			w.WriteEndElement();
		}

		private static void WriteRows(XmlTextWriter w, RowsCollection rows)
		{
			w.WriteStartElement("Rows");
			foreach (UltraGridRow r in rows)
			{
				w.WriteStartElement("Row");
				foreach (UltraGridCell c in r.Cells)
					w.WriteElementString("Cell", c.Text);
				// Child rows are nested inside their parent Row, after its cells.
				if (r.HasChildRows)
					WriteRows(w, r.Rows);
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}
	}

	/// <summary>Reads the XML XmlWrite writes back into a layout, only the parts asked for.</summary>
	internal class XmlRead
	{
		internal void LoadLayout(UltraGridLayout lo, XmlTextReader reader, bool styles, bool behaviors, bool columns, bool data)
		{
			XmlDocument doc = new XmlDocument();
			// External resources such as a DTD are not fetched while loading.
			doc.XmlResolver = null;
			doc.Load(reader);
			XmlElement root = doc.DocumentElement;
			// Any other root element loads nothing.
			if (root == null || root.Name != "DisplayLayout")
				return;
			if (behaviors)
			{
				// Enum.Parse is case-sensitive here and throws on an unknown name.
				if (root.HasAttribute("ViewType")) lo.ViewType = (ViewType)Enum.Parse(typeof(ViewType), root.GetAttribute("ViewType"));
				if (root.HasAttribute("AllowSortingDefault")) lo.AllowSortingDefault = (AllowSorting)Enum.Parse(typeof(AllowSorting), root.GetAttribute("AllowSortingDefault"));
				if (root.HasAttribute("AllowUpdateDefault")) lo.AllowUpdateDefault = (AllowUpdate)Enum.Parse(typeof(AllowUpdate), root.GetAttribute("AllowUpdateDefault"));
				if (root.HasAttribute("AllowAddNewDefault")) lo.AllowAddNewDefault = (AllowAddNew)Enum.Parse(typeof(AllowAddNew), root.GetAttribute("AllowAddNewDefault"));
				if (root.HasAttribute("CellClickActionDefault")) lo.CellClickActionDefault = (CellClickAction)Enum.Parse(typeof(CellClickAction), root.GetAttribute("CellClickActionDefault"));
				if (root.HasAttribute("SelectTypeRowDefault")) lo.SelectTypeRowDefault = (SelectType)Enum.Parse(typeof(SelectType), root.GetAttribute("SelectTypeRowDefault"));
				if (root.HasAttribute("NoDataMessage")) lo.NoDataMessage = root.GetAttribute("NoDataMessage");
			}
			XmlElement e;
			if (styles && (e = root["Styles"]) != null)
			{
				ReadStyle(e["FrameStyle"], lo.FrameStyle);
				ReadStyle(e["HeaderStyleDefault"], lo.HeaderStyleDefault);
				ReadStyle(e["RowStyleDefault"], lo.RowStyleDefault);
			}
			if (columns && (e = root["Bands"]) != null)
			{
				int bi = 0;
				// Bands are matched by position: the n-th Band element updates band n, and missing
				// bands are appended. GetElementsByTagName finds Band elements at any depth below
				// Bands.
				foreach (XmlElement be in e.GetElementsByTagName("Band"))
				{
					UltraGridBand b = lo.Bands[bi];
					if (b == null)
					{
						b = new UltraGridBand(lo.IsTrackingViewState);
						lo.Bands.Add(b);
					}
					bi++;
					if (be.GetAttribute("Key").Length > 0) b.Key = be.GetAttribute("Key");
					if (be.GetAttribute("DataKeyField").Length > 0) b.DataKeyField = be.GetAttribute("DataKeyField");
					XmlElement ce = be["Columns"];
					if (ce == null)
						continue;
					foreach (XmlElement col in ce.ChildNodes)
					{
						string key = col.GetAttribute("Key");
						// Columns are matched by key, and an element with no key always adds a new
						// column.
						UltraGridColumn c = key.Length > 0 ? b.Columns.FromKey(key) : null;
						if (c == null)
						{
							c = new UltraGridColumn(lo.IsTrackingViewState);
							c.Key = key;
							b.Columns.Add(c);
						}
						if (col.GetAttribute("BaseColumnName").Length > 0) c.BaseColumnName = col.GetAttribute("BaseColumnName");
						// HeaderText and Hidden are always overwritten, so a missing attribute
						// gives empty text and a visible column.
						c.HeaderText = col.GetAttribute("HeaderText");
						c.Hidden = col.GetAttribute("Hidden") == "true";
						if (col.GetAttribute("Width").Length > 0) c.Width = Unit.Parse(col.GetAttribute("Width"), CultureInfo.InvariantCulture);
						if (col.HasAttribute("Format")) c.Format = col.GetAttribute("Format");
					}
				}
			}
			if (data && (e = root["Rows"]) != null)
			{
				// Rows are read into the first band; with no bands, Band becomes null.
				lo.Rows.Band = lo.Bands[0];
				ReadRows(e, lo.Rows);
			}
		}

		private static void ReadStyle(XmlElement e, GridItemStyle s)
		{
			if (e == null)
				return;
			if (e.HasAttribute("CssClass")) s.CssClass = e.GetAttribute("CssClass");
			if (e.HasAttribute("BackColor")) s.BackColor = System.Drawing.ColorTranslator.FromHtml(e.GetAttribute("BackColor"));
			if (e.HasAttribute("ForeColor")) s.ForeColor = System.Drawing.ColorTranslator.FromHtml(e.GetAttribute("ForeColor"));
			if (e.HasAttribute("Width")) s.Width = Unit.Parse(e.GetAttribute("Width"), CultureInfo.InvariantCulture);
			if (e.HasAttribute("Height")) s.Height = Unit.Parse(e.GetAttribute("Height"), CultureInfo.InvariantCulture);
			if (e.HasAttribute("Font-Bold")) s.Font.Bold = true;
		}

		private static void ReadRows(XmlElement e, RowsCollection rows)
		{
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement re = n as XmlElement;
				// Elements other than Row, and nodes that are not elements, are skipped.
				if (re == null || re.Name != "Row")
					continue;
				UltraGridRow r = new UltraGridRow(rows.IsTrackingViewState);
				rows.Add(r, true, false);
				foreach (XmlNode cn in re.ChildNodes)
				{
					XmlElement c = cn as XmlElement;
					if (c == null)
						continue;
					// Cells are added in document order, and nested Rows become this row's child
					// rows.
					if (c.Name == "Cell")
						r.Cells.Add(new UltraGridCell(c.InnerText));
					else if (c.Name == "Rows")
						ReadRows(c, r.Rows);
				}
			}
		}
	}
}
