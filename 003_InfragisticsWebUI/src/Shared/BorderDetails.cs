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

		private Color C(string key) { object o = ViewState[key]; return o is Color ? (Color)o : Color.Empty; }
		private Unit U(string key) { object o = ViewState[key]; return o is Unit ? (Unit)o : Unit.Empty; }
		private BorderStyle S(string key) { object o = ViewState[key]; return o is BorderStyle ? (BorderStyle)o : BorderStyle.NotSet; }

		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorLeft { get { return C("CL"); } set { ViewState["CL"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorTop { get { return C("CT"); } set { ViewState["CT"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorRight { get { return C("CR"); } set { ViewState["CR"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorBottom { get { return C("CB"); } set { ViewState["CB"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthLeft { get { return U("WL"); } set { ViewState["WL"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthTop { get { return U("WT"); } set { ViewState["WT"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthRight { get { return U("WR"); } set { ViewState["WR"] = value; } }
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthBottom { get { return U("WB"); } set { ViewState["WB"] = value; } }

		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleLeft { get { return S("SL"); } set { ViewState["SL"] = value; } }
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleTop { get { return S("ST"); } set { ViewState["ST"] = value; } }
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleRight { get { return S("SR"); } set { ViewState["SR"] = value; } }
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleBottom { get { return S("SB"); } set { ViewState["SB"] = value; } }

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
