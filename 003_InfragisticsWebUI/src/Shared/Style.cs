namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Web.UI;
	using WebStyle = System.Web.UI.WebControls.Style;

	/// <summary>
	/// The base of every style of the web controls: the ASP.NET style plus padding, margin, border
	/// details, cursor, background image and custom CSS rules.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Style : WebStyle, ISupportRollback, IStateManager
	{
		private const string CursorKey = "IgCursor";
		private const string CustomRulesKey = "IgCustomRules";
		private const string BackgroundImageKey = "IgBackgroundImage";

		private Padding padding;
		private Margin margin;
		private BorderDetails borderDetails;
		private Style backup;

		/// <summary>
		/// The class name StyleRepository gave this style.
		/// </summary>
		internal string internalClass;
		/// <summary>
		/// The component and property this style belongs to, told of changes at design time.
		/// </summary>
		internal object designerOwner;
		internal string ownerPropName;

		public Style() {}

		/// <summary>
		/// A style created while its owner already tracks view state tracks from the start.
		/// </summary>
		public Style(bool trackViewState)
		{
			if (trackViewState)
				TrackViewState();
		}

		[NotifyParentProperty(true), DefaultValue(Cursors.NotSet)]
		public Cursors Cursor
		{
			get { object o = ViewState[CursorKey]; return o is Cursors ? (Cursors)o : Cursors.NotSet; }
			set { ViewState[CursorKey] = value; }
		}

		/// <summary>
		/// Extra CSS rules, separated by ';', written after the style's own rules.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue("")]
		public string CustomRules
		{
			get { return ViewState[CustomRulesKey] as string ?? string.Empty; }
			set { ViewState[CustomRulesKey] = value; }
		}

		[NotifyParentProperty(true), DefaultValue("")]
		public string BackgroundImage
		{
			get { return ViewState[BackgroundImageKey] as string ?? string.Empty; }
			set { ViewState[BackgroundImageKey] = value; }
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public Padding Padding
		{
			get
			{
				if (padding == null)
					padding = new Padding(IsTrackingViewState);
				return padding;
			}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public Margin Margin
		{
			get
			{
				if (margin == null)
					margin = new Margin(IsTrackingViewState);
				return margin;
			}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public BorderDetails BorderDetails
		{
			get
			{
				if (borderDetails == null)
					borderDetails = new BorderDetails(IsTrackingViewState);
				return borderDetails;
			}
		}

		[Browsable(false)]
		public bool HasBorderDetails
		{
			get { return WebObjectBase.IsDataPossible(borderDetails); }
		}

		[Browsable(false)]
		public bool HasPadding
		{
			get { return WebObjectBase.IsDataPossible(padding); }
		}

		[Browsable(false)]
		public bool HasMargin
		{
			get { return WebObjectBase.IsDataPossible(margin); }
		}

		public bool IsEmpty()
		{
			return IsEmpty(true);
		}

		/// <summary>
		/// True when nothing is set. With checkCssClass false a CssClass alone still counts as
		/// empty, since it adds no rule of its own.
		/// </summary>
		public bool IsEmpty(bool checkCssClass)
		{
			if (checkCssClass ? !base.IsEmpty : !BaseRulesEmpty())
				return false;
			return Cursor == Cursors.NotSet && CustomRules.Length == 0 && BackgroundImage.Length == 0
				&& !HasPadding && !HasMargin && !HasBorderDetails;
		}

		private bool BaseRulesEmpty()
		{
			return ForeColor.IsEmpty && BackColor.IsEmpty && BorderColor.IsEmpty && BorderWidth.IsEmpty
				&& BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet && Width.IsEmpty && Height.IsEmpty
				&& Font.Name.Length == 0 && Font.Size.IsEmpty && !Font.Bold && !Font.Italic
				&& !Font.Underline && !Font.Overline && !Font.Strikeout;
		}

		public static bool IsDataPossible(Style style, bool checkCssClass)
		{
			return style != null && !style.IsEmpty(checkCssClass);
		}

		/// <summary>
		/// Takes every value the source sets and this style does not.
		/// </summary>
		public override void MergeWith(WebStyle s)
		{
			base.MergeWith(s);
			Style src = s as Style;
			if (src == null || src == this)
				return;
			if (Cursor == Cursors.NotSet && src.Cursor != Cursors.NotSet)
				Cursor = src.Cursor;
			if (CustomRules.Length == 0 && src.CustomRules.Length > 0)
				CustomRules = src.CustomRules;
			if (BackgroundImage.Length == 0 && src.BackgroundImage.Length > 0)
				BackgroundImage = src.BackgroundImage;
			if (src.HasPadding)
				Padding.MergeWith(src.Padding);
			if (src.HasMargin)
				Margin.MergeWith(src.Margin);
			if (src.HasBorderDetails)
				BorderDetails.MergeWith(src.BorderDetails);
		}

		/// <summary>
		/// Merges only the groups the ';'-separated filter names: background, font, color,
		/// cursor, border, padding, margin, size. Other names are left to derived styles.
		/// </summary>
		public virtual void MergeWith(Style s, string filter)
		{
			if (s == null || s == this)
				return;
			string f = ";" + (filter ?? string.Empty).ToLowerInvariant() + ";";
			Style part = new Style();
			if (f.IndexOf(";background;") >= 0) { if (!s.BackColor.IsEmpty) part.BackColor = s.BackColor; part.BackgroundImage = s.BackgroundImage; }
			if (f.IndexOf(";font;") >= 0) part.Font.CopyFrom(s.Font);
			if (f.IndexOf(";color;") >= 0 && !s.ForeColor.IsEmpty) part.ForeColor = s.ForeColor;
			if (f.IndexOf(";cursor;") >= 0) part.Cursor = s.Cursor;
			if (f.IndexOf(";border;") >= 0)
			{
				if (!s.BorderColor.IsEmpty) part.BorderColor = s.BorderColor;
				if (!s.BorderWidth.IsEmpty) part.BorderWidth = s.BorderWidth;
				if (s.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet) part.BorderStyle = s.BorderStyle;
				if (s.HasBorderDetails) part.BorderDetails.CopyFrom(s.BorderDetails);
			}
			if (f.IndexOf(";padding;") >= 0 && s.HasPadding) part.Padding.CopyFrom(s.Padding);
			if (f.IndexOf(";margin;") >= 0 && s.HasMargin) part.Margin.CopyFrom(s.Margin);
			if (f.IndexOf(";size;") >= 0) { if (!s.Width.IsEmpty) part.Width = s.Width; if (!s.Height.IsEmpty) part.Height = s.Height; }
			MergeWith(part);
		}

		public override void CopyFrom(WebStyle s)
		{
			base.CopyFrom(s);
			Style src = s as Style;
			if (src == null || src == this)
				return;
			if (src.Cursor != Cursors.NotSet)
				Cursor = src.Cursor;
			if (src.CustomRules.Length > 0)
				CustomRules = src.CustomRules;
			if (src.BackgroundImage.Length > 0)
				BackgroundImage = src.BackgroundImage;
			if (src.HasPadding)
				Padding.CopyFrom(src.Padding);
			if (src.HasMargin)
				Margin.CopyFrom(src.Margin);
			if (src.HasBorderDetails)
				BorderDetails.CopyFrom(src.BorderDetails);
		}

		public override void Reset()
		{
			base.Reset();
			ViewState.Remove(CursorKey);
			ViewState.Remove(CustomRulesKey);
			ViewState.Remove(BackgroundImageKey);
			if (padding != null) padding.Reset();
			if (margin != null) margin.Reset();
			if (borderDetails != null) borderDetails.Reset();
		}

		void ISupportRollback.CreateBackup()
		{
			backup = new Style();
			backup.CopyFrom(this);
		}

		void ISupportRollback.Commit()
		{
			backup = null;
		}

		/// <summary>
		/// Goes back to the values held at CreateBackup; without a backup nothing changes.
		/// </summary>
		void ISupportRollback.Rollback()
		{
			if (backup == null)
				return;
			Reset();
			CopyFrom(backup);
			backup = null;
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (padding != null) ((IStateManager)padding).TrackViewState();
			if (margin != null) ((IStateManager)margin).TrackViewState();
			if (borderDetails != null) ((IStateManager)borderDetails).TrackViewState();
		}

		/// <summary>
		/// Saves the ASP.NET style's state with the padding, margin and border details beside it.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object b = base.SaveViewState();
			object p = padding == null ? null : ((IStateManager)padding).SaveViewState();
			object m = margin == null ? null : ((IStateManager)margin).SaveViewState();
			object d = borderDetails == null ? null : ((IStateManager)borderDetails).SaveViewState();
			if (b == null && p == null && m == null && d == null)
				return null;
			return new object[] { b, p, m, d };
		}

		void IStateManager.LoadViewState(object state)
		{
			object[] s = state as object[];
			if (s == null || s.Length != 4)
			{
				base.LoadViewState(state);
				return;
			}
			base.LoadViewState(s[0]);
			if (s[1] != null) ((IStateManager)Padding).LoadViewState(s[1]);
			if (s[2] != null) ((IStateManager)Margin).LoadViewState(s[2]);
			if (s[3] != null) ((IStateManager)BorderDetails).LoadViewState(s[3]);
		}

		/// <summary>
		/// Tells the designer's change service that the owner's property changed; outside a
		/// designer there is no site and nothing happens.
		/// </summary>
		internal static void UpdateDesigner(object owner, string propName)
		{
			IComponent c = owner as IComponent;
			if (c == null || c.Site == null || propName == null)
				return;
			IComponentChangeService ccs = c.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (ccs != null)
				ccs.OnComponentChanged(owner, TypeDescriptor.GetProperties(owner)[propName], null, null);
		}
	}
}
