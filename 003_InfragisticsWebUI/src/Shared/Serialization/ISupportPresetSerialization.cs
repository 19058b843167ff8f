namespace Infragistics.WebUI
{
	/// <summary>
	/// Which settings a preset holds: those in the Appearance category, the others, or both.
	/// Every web control's namespace sees it from here.
	/// </summary>
	[System.Flags]
	public enum PresetType
	{
		Appearance = 1,
		Behavior = 2
	}
}

namespace Infragistics.WebUI.Util.Serialization
{
	using System.Xml;

	/// <summary>
	/// A control whose settings can be saved to and loaded from a preset. FilterDocument, when
	/// not null, names (by element name) the properties a preset leaves out.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		XmlDocument FilterDocument { get; }
	}
}
