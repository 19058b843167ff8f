namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// A control a grid column can use as its cell editor: which value types it edits and shows,
	/// its client id, and the text it shows for a value.
	/// </summary>
	public interface IProvidesEmbeddableEditor
	{
		bool CanEditType(Type type);
		bool CanRenderType(Type type);
		string EditorClientID { get; }
		string RenderValue(object value);
	}

	/// <summary>
	/// Converts a property holding a primitive value (number, date, text, bool) to and from text;
	/// the text keeps the value's type name, as "System.Int32:5".
	/// </summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string s = value as string;
			if (s == null)
				return base.ConvertFrom(context, culture, value);
			int colon = s.IndexOf(':');
			Type t = colon > 0 ? Type.GetType(s.Substring(0, colon), false) : null;
			if (t == null)
				return s.Length == 0 ? null : s;
			return Convert.ChangeType(s.Substring(colon + 1), t, CultureInfo.InvariantCulture);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return value == null ? string.Empty : value.GetType().FullName + ":" + Convert.ToString(value, CultureInfo.InvariantCulture);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

namespace Infragistics.WebUI.Design
{
	using System;

	/// <summary>A control that gives the designer its own design-time HTML.</summary>
	public interface IProvideDesignTimeHtml
	{
		string GetDesignTimeHtml();
	}

	/// <summary>Marks a property whose editing in the designer switches back to design view.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Event)]
	public sealed class SwitchToDesignViewAttribute : Attribute
	{
		public SwitchToDesignViewAttribute(bool switchToDesignView) { }
	}
}
