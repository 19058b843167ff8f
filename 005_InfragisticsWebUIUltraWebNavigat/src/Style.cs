/*
 * Navigator style that reuses the shared Style base and shows its CssClass when converted to a
 * string.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using Infragistics.WebUI.UltraWebNavigator;

	/// <summary>
	/// Summary description for Style.
	/// </summary>
	public class Style : Infragistics.WebUI.Shared.Style
	{
		public Style() : base(){}
		public Style(bool trackViewState) : base(trackViewState){}

		public override string ToString()
		{
			return this.CssClass;	
		}
	}
}
