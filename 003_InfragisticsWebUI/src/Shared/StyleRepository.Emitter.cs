using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	public partial class StyleRepository
	{
		/// <summary>
		/// Points the style block registration at the page of the participant (or the last
		/// registered control's page). Without a page nothing can be registered and the emitter
		/// stays unset.
		/// </summary>
		private void InitializeEmitter(Control participant)
		{
			Page p = participant != null && participant.Page != null ? participant.Page : page;
			if (p == null)
				return;
			registerClientStyles = delegate(string key, string content) { p.RegisterClientScriptBlock(key, content); };
		}
	}
}
