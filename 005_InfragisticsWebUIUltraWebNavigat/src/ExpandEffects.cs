namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.ComponentModel;
	using System.Drawing;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// The kind of transition a sub menu opens with.
	/// </summary>
	public enum ExpandEffectType
	{
		NotSet
	}

	/// <summary>
	/// How the menu's sub menus open and close: transition, its duration and opacity, shadow,
	/// and the delays before showing and before removal. (The grid has a class of this name of
	/// its own, without the removal delay.)
	/// </summary>
	public class ExpandEffects : WebComponentBase
	{
		public ExpandEffects() {}

		public ExpandEffects(bool trackViewState) : base(trackViewState) {}

		private T Get<T>(string key, T defaultValue)
		{
			object o = ViewState[key];
			return o is T ? (T)o : defaultValue;
		}

		[DefaultValue(ExpandEffectType.NotSet), NotifyParentProperty(true)]
		public ExpandEffectType Type { get { return Get("Type", ExpandEffectType.NotSet); } set { ViewState["Type"] = value; } }

		[DefaultValue(300), NotifyParentProperty(true)]
		public int Duration { get { return Get("Duration", 300); } set { ViewState["Duration"] = value; } }

		[DefaultValue(100), NotifyParentProperty(true)]
		public int Opacity { get { return Get("Opacity", 100); } set { ViewState["Opacity"] = value; } }

		[DefaultValue(typeof(Color), "LightGray"), NotifyParentProperty(true)]
		public Color ShadowColor { get { return Get("ShadowColor", Color.LightGray); } set { ViewState["ShadowColor"] = value; } }

		[DefaultValue(0), NotifyParentProperty(true)]
		public int ShadowWidth { get { return Get("ShadowWidth", 0); } set { ViewState["ShadowWidth"] = value; } }

		[DefaultValue(0), NotifyParentProperty(true)]
		public int Delay { get { return Get("Delay", 0); } set { ViewState["Delay"] = value; } }

		[DefaultValue(0), NotifyParentProperty(true)]
		public int RemovalDelay { get { return Get("RemovalDelay", 0); } set { ViewState["RemovalDelay"] = value; } }

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
