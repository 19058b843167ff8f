namespace Infragistics.WebUI.Shared
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Colour, width and style of each border side, beside the style's own border settings.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class BorderDetails : WebObjectBase
	{
		public BorderDetails() {}

		public BorderDetails(bool trackViewState) : base(trackViewState) {}

		/// <summary>
		/// A missing key, or a value of another type, reads as Color.Empty, which is what
		/// DefaultValue "" converts to.
		/// </summary>
		private Color GetColor(string key) { object o = ViewState[key]; return o is Color ? (Color)o : Color.Empty; }
		private Unit GetUnit(string key) { object o = ViewState[key]; return o is Unit ? (Unit)o : Unit.Empty; }
		/// <summary>
		/// Unset reads as NotSet, which the renderer takes to mean no border style is written.
		/// </summary>
		private BorderStyle GetBorderStyle(string key) { object o = ViewState[key]; return o is BorderStyle ? (BorderStyle)o : BorderStyle.NotSet; }

		/// <summary>
		/// Each side keeps its value under its own two-letter ViewState key; reusing a key would
		/// make two properties share one value, and changing one drops values already saved under
		/// the old key.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorLeft { get { return GetColor("CL"); } set { ViewState["CL"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorTop { get { return GetColor("CT"); } set { ViewState["CT"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorRight { get { return GetColor("CR"); } set { ViewState["CR"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorBottom { get { return GetColor("CB"); } set { ViewState["CB"] = value; } }

		/// <summary>
		/// The DefaultValue of "" converts to Unit.Empty, so an unset width counts as default and
		/// is not persisted.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthLeft { get { return GetUnit("WL"); } set { ViewState["WL"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthTop { get { return GetUnit("WT"); } set { ViewState["WT"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthRight { get { return GetUnit("WR"); } set { ViewState["WR"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthBottom { get { return GetUnit("WB"); } set { ViewState["WB"] = value; } }

		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleLeft { get { return GetBorderStyle("SL"); } set { ViewState["SL"] = value; } }
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleTop { get { return GetBorderStyle("ST"); } set { ViewState["ST"] = value; } }
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleRight { get { return GetBorderStyle("SR"); } set { ViewState["SR"] = value; } }
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleBottom { get { return GetBorderStyle("SB"); } set { ViewState["SB"] = value; } }

		/// <summary>
		/// Sets each side value this object has not set from the source.
		/// </summary>
		public void MergeWith(BorderDetails source)
		{
			MergeValues(source);
		}

		public void CopyFrom(BorderDetails source)
		{
			CopyValues(source);
		}
	}
}
