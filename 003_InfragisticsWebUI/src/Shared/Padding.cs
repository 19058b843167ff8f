namespace Infragistics.WebUI.Shared
{
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// The padding of the four sides of an element; an unset side is Unit.Empty.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Padding : WebObjectBase
	{
		public Padding() {}

		public Padding(bool trackViewState) : base(trackViewState) {}

		private Unit Get(string key)
		{
			object o = ViewState[key];
			return o is Unit ? (Unit)o : Unit.Empty;
		}

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Top { get { return Get("Top"); } set { ViewState["Top"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Right { get { return Get("Right"); } set { ViewState["Right"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Bottom { get { return Get("Bottom"); } set { ViewState["Bottom"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Left { get { return Get("Left"); } set { ViewState["Left"] = value; } }

		/// <summary>
		/// Sets each side this padding has not set from the source.
		/// </summary>
		public void MergeWith(Padding source)
		{
			MergeValues(source);
		}

		public void CopyFrom(Padding source)
		{
			CopyValues(source);
		}
	}
}
