namespace Infragistics.WebUI.Util.Serialization
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// Saves a control's settings as a preset and loads them back. A preset is
	/// &lt;Preset name description type&gt; holding &lt;Property Name&gt;value&lt;/Property&gt;
	/// for each changed value that converts to text, and &lt;Object Name&gt; for the settings of
	/// read-only sub-objects such as styles.
	/// </summary>
	public sealed class Serializer
	{
		/// <summary>
		/// Object nesting limit: the root is depth 0, and Objects at depths 1, 2 and 3 are written;
		/// a setting object inside a depth-3 Object is skipped. The limit also ends walks over
		/// objects that refer back to each other.
		/// </summary>
		private const int MaxDepth = 3;

		private Serializer() {}

		public static void SavePreset(ISupportPresetSerialization obj, string filePath, string name, string desc, PresetType presetType)
		{
			// Overwrites any existing file and writes UTF-8 with a byte order mark; the file is
			// closed on return.
			using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8))
				SavePreset(obj, sw, name, desc, presetType);
		}

		public static void SavePreset(ISupportPresetSerialization obj, Stream stream, string name, string desc, PresetType presetType)
		{
			// The writer is flushed but not disposed, so the caller's stream stays open; without
			// the Flush the buffered text would never reach the stream.
			StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);
			SavePreset(obj, sw, name, desc, presetType);
			sw.Flush();
		}

		public static void SavePreset(ISupportPresetSerialization obj, TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Preset");
			root.SetAttribute("name", name ?? string.Empty);
			root.SetAttribute("description", desc ?? string.Empty);
			// Stored as the integer flags value in invariant culture, e.g. Appearance|Behavior as
			// one number.
			root.SetAttribute("type", ((int)presetType).ToString(CultureInfo.InvariantCulture));
			doc.AppendChild(root);
			// The exclusion table is built once and applies by name at every depth.
			WriteObject(root, obj, Excluded(obj), presetType, 0);
			doc.Save(textWriter);
		}

		public static void LoadPreset(ISupportPresetSerialization obj, string filePath, bool reset)
		{
			// The reader detects the encoding from a byte order mark, so files written by
			// SavePreset read back as UTF-8.
			using (StreamReader sr = new StreamReader(filePath))
				LoadPreset(obj, sr, reset);
		}

		public static void LoadPreset(ISupportPresetSerialization obj, Stream stream, bool reset)
		{
			// The reader is not disposed, so the caller's stream stays open.
			LoadPreset(obj, new StreamReader(stream), reset);
		}

		public static void LoadPreset(ISupportPresetSerialization obj, TextReader reader, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched during Load.
			doc.XmlResolver = null;
			doc.Load(reader);
			// Reset runs before reading, so values absent from the preset fall back to defaults;
			// with reset false they keep their current values.
			if (reset)
				ResetObject(obj, 0);
			// Neither the root name nor its type attribute is checked; every matching Property and
			// Object in the file is applied.
			if (doc.DocumentElement != null)
				ReadObject(doc.DocumentElement, obj);
		}

		private static Hashtable Excluded(ISupportPresetSerialization obj)
		{
			Hashtable names = new Hashtable();
			// Every element name anywhere in the filter excludes properties of that name, e.g. a
			// BackColor element drops BackColor on the control and on each style below it.
			XmlDocument filter = obj.FilterDocument;
			if (filter != null)
				foreach (XmlNode n in filter.SelectNodes("//*"))
					names[n.Name] = n;
			return names;
		}

		private static bool IsText(PropertyDescriptor pd)
		{
			// A property is written as text only if it is writable and its converter goes both
			// ways; read-only ones can only appear as Objects.
			return !pd.IsReadOnly && pd.Converter != null && pd.Converter.CanConvertTo(typeof(string)) && pd.Converter.CanConvertFrom(typeof(string));
		}

		private static void WriteObject(XmlElement parent, object obj, Hashtable excluded, PresetType presetType, int depth)
		{
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes }))
			{
				if (excluded.ContainsKey(pd.Name) || pd.SerializationVisibility == DesignerSerializationVisibility.Hidden)
					continue;
				// The Appearance/Behavior split applies only at the top level; everything inside a
				// chosen Object is written.
				if (depth == 0)
				{
					// A category containing "Appearance" in any case counts as Appearance; every
					// other property, including uncategorised ones, counts as Behavior.
					bool appearance = pd.Category != null && pd.Category.IndexOf("Appearance", StringComparison.OrdinalIgnoreCase) >= 0;
					if ((presetType & (appearance ? PresetType.Appearance : PresetType.Behavior)) == 0)
						continue;
				}
				object value;
				// A getter that throws only skips that property.
				try { value = pd.GetValue(obj); }
				catch (Exception) { continue; }
				if (IsText(pd))
				{
					// Values at their default are not written, so a preset holds only changed
					// settings.
					if (!pd.ShouldSerializeValue(obj) || value == null)
						continue;
					XmlElement e = parent.OwnerDocument.CreateElement("Property");
					e.SetAttribute("Name", pd.Name);
					// Invariant text pairs with ConvertFromInvariantString on load, so a preset
					// saved under one culture loads under another.
					e.InnerText = pd.Converter.ConvertToInvariantString(value);
					parent.AppendChild(e);
				}
				else if (pd.IsReadOnly && value != null && depth < MaxDepth && IsSettingObject(value))
				{
					// Read-only setting objects such as styles are saved as nested Objects holding
					// their own properties.
					XmlElement e = parent.OwnerDocument.CreateElement("Object");
					e.SetAttribute("Name", pd.Name);
					WriteObject(e, value, excluded, presetType, depth + 1);
					// An Object with nothing changed inside it is dropped.
					if (e.HasChildNodes)
						parent.AppendChild(e);
				}
			}
		}

		private static bool IsSettingObject(object value)
		{
			return value is System.Web.UI.WebControls.Style || value is System.Web.UI.WebControls.FontInfo || value is Infragistics.WebUI.Shared.WebObjectBase;
		}

		private static void ReadObject(XmlElement element, object obj)
		{
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(obj);
			foreach (XmlNode n in element.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if (e == null)
					continue;
				// A missing Name attribute yields "", and unknown names give null, so elements
				// naming properties this object lacks are skipped.
				PropertyDescriptor pd = props[e.GetAttribute("Name")];
				if (pd == null)
					continue;
				if (e.Name == "Property" && IsText(pd))
					pd.SetValue(obj, pd.Converter.ConvertFromInvariantString(e.InnerText));
				else if (e.Name == "Object")
				{
					// Settings are read into the existing sub-object; the property itself is never
					// set.
					object value = pd.GetValue(obj);
					if (value != null)
						ReadObject(e, value);
				}
			}
		}

		/// <summary>
		/// Puts properties with a DefaultValue back to it and resets the styles below them.
		/// </summary>
		private static void ResetObject(object obj, int depth)
		{
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes }))
			{
				DefaultValueAttribute dv = pd.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
				// Only writable text properties that declare a DefaultValue are reset; the others
				// keep their values.
				if (!pd.IsReadOnly && dv != null && IsText(pd))
				{
					// A default the setter rejects is ignored and the property keeps its value.
					try { pd.SetValue(obj, dv.Value); }
					catch (Exception) { }
				}
				else if (pd.IsReadOnly && depth < MaxDepth && typeof(System.Web.UI.WebControls.Style).IsAssignableFrom(pd.PropertyType))
				{
					// Only Style sub-objects are reset here, not FontInfo or other setting
					// objects.
					System.Web.UI.WebControls.Style s = pd.GetValue(obj) as System.Web.UI.WebControls.Style;
					if (s != null)
						s.Reset();
				}
			}
		}
	}
}
