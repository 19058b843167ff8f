using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// 
	///  A template container that provides easier access to 
	///  the value, text, and edit control properties of the 
	///  template items that can be added to RowEditTemplate layouts.
	/// 
	[ToolboxItem(false)]
	public class RowEditItem : Control, INamingContainer
	{
		private UltraGridBand band;
		public RowEditItem( UltraGridBand band ) 
		{
			// The band is kept so template items inside this naming container can reach their
			// band's settings.
			this.band = band;
		}
		
	}
}
