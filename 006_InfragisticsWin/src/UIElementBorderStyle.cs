namespace Infragistics.Win
{
	/// <summary>
	/// The border an element draws around itself.
	/// </summary>
	public enum UIElementBorderStyle
	{
		None,
		Inset
	}
}
