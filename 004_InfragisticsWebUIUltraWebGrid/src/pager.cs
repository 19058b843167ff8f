/*
 * Holds a grid pager's settings and turns them into the HTML for its page links. Most settings
 * live in ViewState and fall back to built-in defaults when their key is absent; the two styles
 * are created on first read, and the custom labels are kept in a plain field. RenderPager writes a
 * table row for the rich renderer and fills it from RenderPagerLabels, which builds client-script
 * links. RenderPagerDnLvl writes a standalone table whose links post back. Both build a link list
 * for the current StyleMode and then expand the tokens in Pattern. RenderNext, RenderPrev,
 * RenderLink and PagerStyleMerged read the lo field, so it must be set before any of them run.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Pager class for WebUltraGrid.
	/// </summary>
	public class Pager : Infragistics.WebUI.Shared.WebComponentBase
	{
		/// <summary>
		/// Tokens recognised in Pattern. "[default]" becomes the link list for the current
		/// StyleMode, the next three become numbers, and "[prev]" and "[next]" become links.
		/// "[page:" opens a token shaped "[page:target:text]" or "[page:target]" that RenderLink
		/// expands.
		/// </summary>
		private const string defaultPattern = "[default]";
		private const string currentIndexPattern = "[currentpageindex]";
		private const string pageCountPattern = "[pagecount]";
		private const string pageSizePattern = "[pagesize]";
		private const string prevPattern = "[prev]";
		private const string nextPattern = "[next]";
		private const string pagePattern = "[page:";

		/// <summary>
		/// Both style fields stay null until the Style or ComboStyle getter first runs; HasStyle
		/// and HasComboStyle test these fields directly so that a check never creates a style.
		/// </summary>
		internal GridItemStyle	     pagerStyle = null;	
		internal GridItemStyle	     pagerComboStyle = null;
		/// <summary>
		/// Cache filled on the first read of PagerStyleMerged and reused after that; later changes
		/// to Style or to lo do not rebuild it unless the setter is used.
		/// </summary>
		private GridItemStyle	     pagerStyleMerged = null;
		/// <summary>
		/// Kept outside ViewState; SaveViewState and LoadViewState carry it separately, and only
		/// when every label is a string.
		/// </summary>
		private IEnumerable customLabels = null;

		/// <summary>
		/// Set by RenderPager, by the Lo setter, or by RenderPagerLabels from its render argument
		/// when still null; the link builders read its Name and its Pager.
		/// </summary>
		private UltraGridLayout lo = null;

		/// <summary>
		/// Built-in button texts, which also serve as the defaults that CopyFromSerializable
		/// compares against.
		/// </summary>
		internal const string prevText = "Prev";
		internal const string nextText = "Next";

		#region Ctor
		public Pager()
		{
			// The string from SR.GetString is stored only when it differs from the built-in
			// constant, so in the default case nothing is written to ViewState and the getter
			// keeps returning the constant.
			string next = SR.GetString("IV_Pager_P_Next");
			if (next != nextText)
				this.NextText = next;
			string prev = SR.GetString("IV_Pager_P_Prev");
			if (prev != prevText)
				this.PrevText = prev;
		}
		#endregion
		
		#region Properties

		#region Style
		/// <summary>
		/// Returns or sets the pager grid element's style.
		/// </summary>
		/// <remarks>
		/// <para class="body">The grid element's style can be overriden by the grid's style if 
		/// the grid's MergeStyles property is false.</para>
		/// </remarks>
		[
		LocalizedDescription("LD_Pager_P_Style"),
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public virtual GridItemStyle Style
		{
			get 
			{
				// Passing IsTrackingViewState lets a style created after tracking has started
				// record its own changes as well.
				if (this.pagerStyle == null)
					this.pagerStyle = new GridItemStyle(IsTrackingViewState);
				
				return this.pagerStyle;
			}
			set 
			{
				this.pagerStyle = value;
			}
		}
		#endregion

		#region ComboStyle
		/// <summary>
		/// Returns or sets the combo box (PagerStyleMode.ComboBox) style.
		/// </summary>
		/// <remarks>
		/// <para class="body">The grid element's style can be overriden by the grid's style if 
		/// the grid's MergeStyles property is false.</para>
		/// </remarks>
		[
		LocalizedDescription("LD_Pager_P_ComboStyle"),
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public virtual GridItemStyle ComboStyle
		{
			get 
			{
				if (this.pagerComboStyle == null)
					this.pagerComboStyle = new GridItemStyle(IsTrackingViewState);
				
				return this.pagerComboStyle;
			}
			set 
			{
				this.pagerComboStyle = value;
			}
		}
		#endregion

		#region HasComboStyle
		/// <summary>
		/// Indicates if the pager's ComboBoxStyle property has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasComboStyle
		{
			// Tests the field rather than ComboStyle, because reading the property would create an
			// empty style as a side effect.
			get	{ return this.pagerComboStyle != null && !this.pagerComboStyle.IsEmpty(); }
		}
		#endregion

		#region PagerStyleMerged
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle PagerStyleMerged
		{
			get
			{
				// Built once: the pager's own style is copied when set, then, if lo.MergeStyles is
				// on, the listed CSS properties are merged in from lo.FrameStyle. lo must already
				// be set the first time this runs.
				if (this.pagerStyleMerged == null)
				{
					this.pagerStyleMerged = new GridItemStyle();
					if (this.HasStyle)
						this.pagerStyleMerged.CopyFrom(this.Style);
					if (this.lo.MergeStyles)
						pagerStyleMerged.MergeWith(this.lo.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");
				}

				return this.pagerStyleMerged;
			}
			set
			{
				pagerStyleMerged = value;
			}
		}
		#endregion

		#region PageSize
		/// <summary>
		/// Returns or sets the number of rows shown in a grid page.
		/// </summary>
		[
		DefaultValue(8),
		LocalizedDescription("LD_Pager_P_PageSize"),
		NotifyParentProperty(true)
		]
		public virtual int PageSize
		{
			get 
			{
				// A missing key means the default of 8 rows. The setter does not validate, and
				// PageOfRow divides by this value, so it must be positive.
				object val = ViewState["PageSize"];
				if (val != null) 
					return (int)val; 
				else
					return 8;
			}
			set 
			{ 
				ViewState["PageSize"] = value;
			}
		}
		#endregion

		#region HasStyle
		/// <summary>
		/// Indicates if the element's Style property has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasStyle
		{
			get	{ return this.pagerStyle != null && !this.pagerStyle.IsEmpty(); }
		}
		#endregion

		#region CurrentPageIndex
		/// <summary>
		/// Returns or sets the current grid page's index.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(1),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_Pager_P_CurrentPageIndex"),
		Browsable(false)
		]
		public virtual int CurrentPageIndex
		{
			get 
			{
				// Page indexes are 1-based; a missing key yields page 1.
				object val = ViewState["CurrentPageIndex"];
				if (val != null) 
					return (int)val; 
				else
					return 1;
			}
			set 
			{ 
				ViewState["CurrentPageIndex"] = value; 
			}
		}
		#endregion

		#region PageCount
		/// <summary>
		/// Returns or sets the total grid page count.
		/// </summary>
		[
		NotifyParentProperty(true),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_Pager_P_PageCount"),
		DefaultValue(1)
		]
		public virtual int PageCount
		{
			get 
			{
				// A missing key yields 1. RenderNext and RenderLink also treat 0 as a possible
				// value.
				object val = ViewState["PageCount"];
				if (val != null) 
					return (int)val; 
				else
					return 1;
			}
			set 
			{ 
				ViewState["PageCount"] = value;
			}
		}
		#endregion

		#region AllowCustomPaging
        /// <summary>
        /// Indicates if the developer has added a custom paging mechanism.
        /// </summary>
        [
		LocalizedDescription("LD_Pager_P_AllowCustomPaging"),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public virtual bool AllowCustomPaging
		{
			get 
			{
				object val = ViewState["AllowCustomPaging"];
				// A missing key reads as false, matching the DefaultValue attribute.
				return val != null && (bool)val;
			}
			set 
			{ 
				ViewState["AllowCustomPaging"] = value;
			}
		}
		#endregion

		#region AllowPaging
		/// <summary>
		/// Indicates if automatic paging has been set.
		/// </summary>
		[
		LocalizedDescription("LD_Pager_P_AllowPaging"),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public virtual bool AllowPaging
		{
			get 
			{
				object val = ViewState["AllowPaging"];
				return val != null && (bool)val;
			}
			set 
			{ 
				ViewState["AllowPaging"] = value;
			}
		}
		#endregion

		#region StyleMode
		/// <summary>
		/// Returns or sets the pager style.
		/// </summary>
		[
		LocalizedDescription("LD_Pager_P_StyleMode"),
		DefaultValue(PagerStyleMode.Numeric),
		NotifyParentProperty(true)
		]
		public virtual PagerStyleMode StyleMode
		{
			get 
			{
				object val = ViewState["StyleMode"];
				if (val != null) 
					return (PagerStyleMode)val; 
				else
					return PagerStyleMode.Numeric;
			}
			set 
			{
				ViewState["StyleMode"] = value;
			}
		}
		#endregion

		#region PagerAppearance
		/// <summary>
		/// Returns or sets the pager appearance, one of the PagerAppearance enums.
		/// </summary>
		[
		LocalizedDescription("LD_Pager_P_PagerAppearance"),
		DefaultValue(PagerAppearance.Bottom),
		NotifyParentProperty(true)
		]
		public virtual PagerAppearance PagerAppearance
		{
			get 
			{
				object val = ViewState["PagerAppearance"];
				if (val != null) 
					return (PagerAppearance)val; 
				else
					return PagerAppearance.Bottom;
			}
			set 
			{
				ViewState["PagerAppearance"] = value;
			}
		}
		#endregion // PagerAppearance

		#region Alignment
		/// <summary>
		/// Returns or sets the pager alignment, one of the PagerAlignment enums.
		/// </summary>
		[
		LocalizedDescription("LD_Pager_P_Alignment"),
		DefaultValue(PagerAlignment.Right),
		NotifyParentProperty(true)
		]
		public virtual PagerAlignment Alignment
		{
			get 
			{
				object val = ViewState["Alignment"];
				if (val != null) 
					return (PagerAlignment)val; 
				else
					return PagerAlignment.Right;
			}
			set 
			{
				ViewState["Alignment"] = value; 
			}
		}
		#endregion // Alignment

		#region PrevText
		/// <summary>
		/// Returns or sets the pager prev button text.
		/// </summary>
		[
		LocalizedDescription("LD_Pager_P_PrevText"),
		DefaultValue(prevText),
		Localizable(true),
		NotifyParentProperty(true)
		]
		public virtual string PrevText
		{
			get 
			{
				object val = ViewState["PrevText"];
				if (val != null) 
					return (string)val; 
				else
					return prevText;
			}
			set 
			{ 
				ViewState["PrevText"] = value; 
			}
		}
		#endregion

		#region NextText
		/// <summary>
		/// Returns or sets the pager next button text.
		/// </summary>
		[
		LocalizedDescription("LD_Pager_P_NextText"),
		DefaultValue(nextText),
		Localizable(true),
		NotifyParentProperty(true)
		]
		public virtual string NextText
		{
			get 
			{
				object val = ViewState["NextText"];
				if (val != null) 
					return (string)val; 
				else
					return nextText;
			}
			set 
			{
				ViewState["NextText"] = value; 
			}
		}
		#endregion

		#region CustomLabels
		/// <summary>
		/// Costum labels.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), DefaultValue(null),
		LocalizedDescription("LD_Pager_P_CustomLabels"),
		NotifyParentProperty(true)
		]
		public virtual IEnumerable CustomLabels
		{
			get 
			{
				return customLabels;
			}
			set 
			{
				customLabels = value;
			}
		}
		#endregion

		#region Lo
		/// <summary>
		/// Currently rendered UltraGridLayout object.
		/// </summary>
		protected internal UltraGridLayout Lo
		{
			get { return lo; }
			set { lo = value; }
		}
		#endregion

		#region ChangeLinksColor
		/// <summary>
		/// Gets/Sets a value indicating whether the color of the quick links (numbers, arrows) should be changed or not
		/// Changing their color means that the actual color value (depends on the browser type) will be retrieved and applied
		/// to the color of these links. You can also change the color of all the quick links buttons manually
		/// </summary>
		[
		LocalizedDescription("LD_Pager_P_ChangeLinksColor"),
		DefaultValue(false), 
		NotifyParentProperty(true)
		]
		public virtual bool ChangeLinksColor
		{
			get 
			{
				object val = ViewState["ChangeLinksColor"];
				return val != null && (bool)val;
			}
			set 
			{
				ViewState["ChangeLinksColor"] = value;
			}
		}
		#endregion

		#region QuickPages
		/// <summary>
		/// The number of page buttons that will be shown before and after the current page index. They will be as quick links
		/// </summary>
		[
		DefaultValue(2),
		LocalizedDescription("LD_Pager_P_QuickPages"),
		NotifyParentProperty(true)
		]
		public virtual int QuickPages
		{
			get 
			{
				object val = ViewState["QuickPages"];
				if (val != null) 
					return (int)val; 
				else
					return 2;
			}
			set 
			{
				// Zero and negative values are ignored without error, and the previous value (or
				// the default 2) stays in place.
				if (value > 0)
					ViewState["QuickPages"] = value; 
			}
		}
		#endregion

		#region Pattern
		///<summary>
		/// Default : "[default]"
		///</summary>
		[
		LocalizedDescription("LD_Pager_P_Pattern1"),
		DefaultValue(defaultPattern),
		NotifyParentProperty(true)
		]
		public virtual string Pattern
		{
			get 
			{
				// A null or empty value makes RenderPagerLabels return "&nbsp;" and
				// RenderPagerDnLvl write no labels.
				object val = ViewState["Pattern"];
				if (val != null) 
					return (string)val; 
				else
					return defaultPattern;
			}
			set 
			{
				ViewState["Pattern"] = value; 
			}
		}
		#endregion

		#endregion //Properties

		#region Methods

		#region ToString

		public override string ToString()
		{
			return string.Empty;
		}
		#endregion

		#region PageOfRow
		/// <summary>
		/// Returns the index of the current rows.
		/// </summary>
		/// <param name="row">The row to be checked in.</param>
		/// <returns>The index of the current row.</returns>
		internal int PageOfRow(UltraGridRow row, bool internalManagement)
		{
			// Only the top-level ancestor's index counts, so every child row lands on the same
			// page as its root row.
			int index = row.Index;

			while (row.ParentRow != null)
			{
				row = row.ParentRow;
				index = row.Index;
			}

			// With internal paging the page comes from the absolute index, e.g. index 17 with
			// PageSize 8 gives 17/8+1 = 3. Otherwise the offset is added to CurrentPageIndex, e.g.
			// current 4, index 5, size 8 gives 4 + 0 = 4.
			if (internalManagement && !this.AllowCustomPaging)
				return index / this.PageSize + 1;
			else
				return this.CurrentPageIndex + index / this.PageSize;
		}		
		#endregion

		#region Reset
		public override void Reset()
		{
			// Dropping the fields makes the next Style read create a fresh style and leaves
			// CustomLabels null.
			base.Reset();
			this.pagerStyle = null;
			this.customLabels = null;
		}
		#endregion

		#region CopyFrom

		#region Explicit
		/// <summary>
		/// Mirrors every ViewState setting of passin. Copying a pager onto itself returns at once,
		/// and CustomLabels receives the same enumerable reference rather than a new collection.
		/// </summary>
		public virtual Pager CopyFrom(Pager passin)
		{
			if(passin == this)
				return this;

			this.AllowPaging = passin.AllowPaging;
			this.AllowCustomPaging = passin.AllowCustomPaging;
			this.CurrentPageIndex = passin.CurrentPageIndex;
			this.NextText = passin.NextText;
			this.PageCount = passin.PageCount;
			this.Alignment = passin.Alignment;
			this.PagerAppearance = passin.PagerAppearance;
			// Each style is reset before the copy, so when passin has no style this one ends up
			// empty instead of keeping its old values.
			if (this.HasStyle)
				this.Style.Reset();
			if (passin.HasStyle)
				this.Style.CopyFrom(passin.Style);
			if (this.HasComboStyle)
				this.ComboStyle.Reset();
			if (passin.HasComboStyle)
				this.ComboStyle.CopyFrom(passin.ComboStyle);
			this.StyleMode = passin.StyleMode;
			this.PageSize = passin.PageSize;
			this.PrevText = passin.PrevText;
			this.CustomLabels = passin.CustomLabels;
			this.ChangeLinksColor = passin.ChangeLinksColor;
			this.QuickPages = passin.QuickPages;
			this.Pattern = passin.Pattern;

			return this;
		}

		public virtual Pager Clone()
		{
			// The constructor's text lookups run first and are then overwritten by CopyFrom.
			Pager p = new Pager();
			p.CopyFrom(this);
			return p;
		}
		#endregion

		#region Serializable Helper
		/// <summary>
		/// Copies only values of passin that differ from the built-in defaults, so a default there
		/// never overwrites a setting here; e.g. passin.PageSize 8 leaves this PageSize at 20.
		/// Booleans are copied only when true. ComboStyle and CustomLabels are not copied.
		/// </summary>
		public Pager CopyFromSerializable(Pager passin)
		{
			if (passin == this)
				return this;

			if (passin.AllowPaging)
				this.AllowPaging = passin.AllowPaging;
			if (passin.AllowCustomPaging)
				this.AllowCustomPaging = passin.AllowCustomPaging;
			if (passin.CurrentPageIndex != 1)
				this.CurrentPageIndex = passin.CurrentPageIndex;
			if (passin.NextText != nextText)
				this.NextText = passin.NextText;
			if (passin.PageCount != 1)
				this.PageCount = passin.PageCount;
			if (passin.Alignment != PagerAlignment.Right)
				this.Alignment = passin.Alignment;
			if (passin.PagerAppearance != PagerAppearance.Bottom)
				this.PagerAppearance = passin.PagerAppearance;
			if (passin.HasStyle)
				this.Style.CopyFrom(passin.Style);
			if (passin.StyleMode != PagerStyleMode.Numeric)
				this.StyleMode = passin.StyleMode;
			if (passin.PageSize != 8)
				this.PageSize = passin.PageSize;
			if (passin.PrevText != prevText)
				this.PrevText = passin.PrevText;
			if (passin.ChangeLinksColor)
				this.ChangeLinksColor = passin.ChangeLinksColor;
			if (passin.QuickPages != 2)
				this.QuickPages = passin.QuickPages;
			if (passin.Pattern != defaultPattern)
				this.Pattern = passin.Pattern;

			return this;

		}
		#endregion
		#endregion

		#region RenderPagerLabels
		/// <summary>
		/// Renders the style for the pager.
		/// </summary>
		/// <returns>A string containing the HTML/DHTML to be rendered.</returns>
		internal string RenderPagerLabels(RenderDHTMLGrid render)
		{
			// Falls back to the renderer's layout and stores it, because RenderPrev, RenderNext
			// and RenderLink read this.lo.
			UltraGridLayout lo = this.lo;
			if (lo == null)
			{
				lo = render.lo;
				this.Lo = lo;
			}

			if (Pattern != null && Pattern.Length > 0)
			{
				StringBuilder sb = new StringBuilder();
				// Numeric mode lists pages 1 through PageCount; the current page is plain text and
				// each other page is an anchor.
				if (this.StyleMode == PagerStyleMode.Numeric)
				{
					for(int i = 1; i <= this.PageCount ; i++)
					{
						if (this.CurrentPageIndex != i)
						{
							sb.Append("<a href=\"" + "&nbsp");
							sb.Append("\" onclick=\"");
							// When lo.ReadOnly is NotSet the anchor calls the client function
							// igtbl_pageGrid with the grid name and page number; otherwise it
							// posts back with the argument "Page:" plus the number.
							if (lo.ReadOnly == ReadOnly.NotSet)
								sb.Append("javascript:igtbl_pageGrid(event,'" + lo.Name + "'," + i.ToString() + ")");
							else
								sb.Append(lo.Grid.Page.GetPostBackClientHyperlink(lo.Grid, render.concat("Page:", i.ToString()) ) );
							sb.Append("\"");
							// The colour is the merged style's ForeColor as an ARGB integer passed
							// through render.tohex.
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style=\"color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "\"" ));
							sb.Append(">");
							sb.Append(i.ToString());
							sb.Append("</a> ");
						}
						else
						{
							sb.Append(i.ToString());
							sb.Append(" ");
						}
					}
				}
				else
					if (this.StyleMode == PagerStyleMode.CustomLabels && this.CustomLabels != null)
				{
					// Labels are matched to pages in order, and the loop stops at the shorter of
					// PageCount and the label count; e.g. 5 pages with 3 labels gives 3 entries.
					// These anchors always use the client call, whatever lo.ReadOnly is.
					IEnumerator enumer = this.CustomLabels.GetEnumerator();
					for(int i = 1; i <= this.PageCount && enumer.MoveNext(); i++)
					{
						if (this.CurrentPageIndex != i)
						{
							sb.Append("<a href=\"" + "&nbsp");
							sb.Append("\" onclick=\"");
							sb.Append("javascript:igtbl_pageGrid(event,'" + lo.Name + "'," + i.ToString() + ")");
							sb.Append("\"");
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'" ));
							sb.Append(">");
							sb.Append(enumer.Current.ToString());
							sb.Append("</a> ");
						}
						else
						{
							sb.Append(enumer.Current.ToString());
							sb.Append(" ");
						}
					}
				}
				else
					if (this.StyleMode == PagerStyleMode.PrevNext)
				{
					// The current index, the "PagerOf" string, the page count, a spacer, then the
					// prev and next links.
					sb.Append(this.CurrentPageIndex.ToString());
					sb.Append(render.concat(" ", SR.GetString("PagerOf"), " "));
					sb.Append(this.PageCount.ToString());
					sb.Append(" &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; ");
					sb.Append(this.RenderPrev());
					sb.Append(" ");
					sb.Append(this.RenderNext());
					sb.Append(" ");
				}
				else
					if (this.StyleMode == PagerStyleMode.QuickPages)
				{
					//pages before and after the current page - quick links
					for (int i = this.CurrentPageIndex - this.QuickPages; i < this.CurrentPageIndex; i ++)
					{
						// Drops non-positive pages near the start; at page 1 the indexes -1 and 0
						// are both skipped.
						if (i > 0)
						{
							sb.Append("<a href=\"" + "&nbsp");
							sb.Append("\" onclick=\"");
							sb.Append("javascript:igtbl_pageGrid(event,'" + lo.Name + "'," + i.ToString() + ")");
							sb.Append("\"");
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'" ));
							sb.Append(">");
							sb.Append(i.ToString());
							sb.Append("</a> ");
						}
					}
					sb.Append(this.CurrentPageIndex.ToString());
					sb.Append(" ");
					for (int i = this.CurrentPageIndex + 1; i <= this.CurrentPageIndex + this.QuickPages; i ++)
					{
						if (i <= this.PageCount)
						{
							sb.Append("<a href=\"" + "&nbsp");
							sb.Append("\" onclick=\"");
							sb.Append("javascript:igtbl_pageGrid(event,'" + lo.Name + "'," + i.ToString() + ")");
							sb.Append("\"");
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'" ));
							sb.Append(">");
							sb.Append(i.ToString());
							sb.Append("</a> ");
						}
					}

				}
				else
					if (this.StyleMode == PagerStyleMode.ComboBox)
				{
					// Options are numbered from 0 by selectedIndex while pages start at 1, hence
					// the +1. The options carry no value attribute, so the page is taken from the
					// selected position.
					string onc = "javascript:igtbl_pageGrid(event,'" + lo.Name + "',(this.selectedIndex+1).toString())";
					sb.Append(render.concat("<select onchange=\"", onc, "\""));
					// The combo style is written only if the field was ever created.
					if (this.pagerComboStyle != null)
						sb.Append(render.concat(" style=\"", render.writeStyles(this.pagerComboStyle, ""), "\""));
					sb.Append(">");
					for(int i = 0; i < PageCount; i++)
					{
						sb.Append("<option");
						if ((i+1) == CurrentPageIndex)
							sb.Append(" selected");
						sb.Append(">");
						sb.Append((i+1).ToString());
					}
					sb.Append("</select>");
				}

				// check keeps the unmodified Pattern, so each token is looked for in what was
				// configured rather than in text that earlier replacements inserted.
				StringBuilder patternBuilder = new StringBuilder(Pattern);
				string check = Pattern;
				if(check.IndexOf(defaultPattern) >=0)
					patternBuilder = patternBuilder.Replace(defaultPattern, sb.ToString());
				if(check.IndexOf(currentIndexPattern) >=0)
					patternBuilder = patternBuilder.Replace(currentIndexPattern, this.CurrentPageIndex.ToString());
				if(check.IndexOf(pageCountPattern) >=0)
					patternBuilder = patternBuilder.Replace(pageCountPattern, this.PageCount.ToString());
				if(check.IndexOf(pageSizePattern) >=0)
					patternBuilder = patternBuilder.Replace(pageSizePattern, this.PageSize.ToString());
				if(check.IndexOf(prevPattern) >=0)
					patternBuilder = patternBuilder.Replace(prevPattern, RenderPrev());
				if(check.IndexOf(nextPattern) >=0)
					patternBuilder = patternBuilder.Replace(nextPattern, RenderNext());

				// The number of loop passes equals the number of "[page:" occurrences in the
				// original pattern. Each pass rescans the current builder and expands its first
				// remaining token.
				int indexOfPage = check.IndexOf(pagePattern);
				while (indexOfPage >=0)
				{
					string tmp = patternBuilder.ToString();
					int indexOfPatt = tmp.IndexOf(pagePattern);
					// If no "]" follows the token, it is left as it is, and the remaining passes
					// find it again.
					int indexOfEndPatt = tmp.IndexOf("]", indexOfPatt);
					if (indexOfEndPatt > indexOfPatt)
					{
						// The text between the brackets is split on ':'; e.g. "page:next:Go" gives
						// target "next" and text "Go", while "page:3" gives "3" as both target and
						// text.
						string[] toSplit = patternBuilder.ToString(indexOfPatt + 1, indexOfEndPatt - indexOfPatt - 1).Split(':');
						if(toSplit.Length > 1)
							patternBuilder.Replace(patternBuilder.ToString(indexOfPatt , indexOfEndPatt - indexOfPatt + 1), RenderLink(toSplit[1], toSplit[toSplit.Length== 2?1:2]), indexOfPatt, indexOfEndPatt - indexOfPatt + 1);
					}
					indexOfPage = check.IndexOf(pagePattern, indexOfPage + 1);
				}
				return patternBuilder.ToString();
			}
			// Keeps the cell from being empty when there is no pattern.
			return "&nbsp;";
		}
		#endregion//RenderPagerLabels

		#region RenderPager
		/// <summary>
		/// Renders the style for the pager.
		/// </summary>
		/// <returns>A string containing the HTML/DHTML to be rendered.</returns>
		internal void RenderPager(RenderDHTMLGrid render, UltraGridLayout lo, bool renderTop)
		{
			// Stores the layout first so that RenderPagerLabels and the link builders use this
			// one.
			this.lo = lo;
			render.wl("");
			render.siw("<tr");
			// Without a frame height, the row gets a style only when the pager has its own height.
			// With a frame height, the row always gets one: the pager's height if set, otherwise
			// "height:1%".
			if (lo.FrameStyle.Height == Unit.Empty)
			{
				if (lo.Pager.Style.Height != Unit.Empty)
				{
					render.w(" style='");
					render.writeStyle(lo.Pager.PagerStyleMerged, "height");
					render.w("'");
				}
			}
			else
			{
				render.w(" style='");
				if (lo.Pager.Style.Height != Unit.Empty)
					render.writeStyle(lo.Pager.PagerStyleMerged, "height");
				else
					render.w("height:1%");
				render.w("'");
			}
			
			// The cell id is the grid's UniqueID plus "_pager", and align takes the name of the
			// Alignment value.
			render.w("><td id=\"{0}\" align=\"{1}\"", lo.Grid.UniqueID + "_pager", this.Alignment.ToString());
			if (this.Style.CssClass.Length > 0)
				render.w(render.concat(" class=\"", this.Style.CssClass, GridRendererBase.QUOTE));

			string str = render.writeStyles(Style, "");
			// Unless the written styles already mention border-top-width (case-insensitive), a
			// zero top border is added when renderTop is true and a zero bottom border otherwise.
			render.w(render.concat(
								" style=\"",	
								str,
								((str.ToLower().IndexOf("border-top-width") == -1)
									? (renderTop) ? "border-top-width:0px;" : "border-bottom-width:0px;"
									: "" ),
								"\""
								)
					);
			// The cell's click handler is attached only when lo.ReadOnly is NotSet.
			if (lo.ReadOnly == ReadOnly.NotSet)
				render.w(render.concat(" onclick=\"igtbl_onPagerClick('" , lo.Name, "',event)\""));

			render.w(">");

			render.w(this.RenderPagerLabels(render));
			render.siw("</td>");
			render.swl("</tr>");
		}
		#endregion//RenderPager

		#region RenderPagerDnLvl
		/// <summary>
		/// Writes a one-cell table whose links all post back with "Page:" plus the number instead
		/// of calling client script. The label-building and pattern-expansion steps match
		/// RenderPagerLabels.
		/// </summary>
		internal void RenderPagerDnLvl(RenderDnLvlHTML render, UltraGridLayout lo)
		{
			render.wl("");
			// When Section508Compliant is set, an empty summary attribute is added to the table.
			render.iw(render.concat("<table width='100%' border='0' cellpadding='0' cellspacing='0'", 
									lo.Section508Compliant ? " summary=''" : "",
									"><tr><td align=" ));
			render.w(this.Alignment.ToString());
			render.w(render.concat(" style=\"", render.writeStyles(Style, ""), "\""));
			
			render.w(">");
			// The labels are wrapped in a font element carrying the style's font and colour
			// whenever either of them is set.
			if (!this.Style.IsFontEmpty() || this.Style.ForeColor != Color.Empty && this.Style.ForeColor != Color.Transparent)
			{
				render.w("<font style='");
				if (!this.Style.IsFontEmpty())
					render.w(render.WriteFont(Style.Font, ""));
				if (Style.ForeColor != Color.Empty)
					render.w(render.concat("color:", render.writeColor(Style.ForeColor), ";"));
				render.w("'>");
			}
			if (Pattern != null && Pattern.Length > 0)
			{
				StringBuilder sb = new StringBuilder();
				if (this.StyleMode == PagerStyleMode.Numeric)
				{
					for(int i = 1; i <= this.PageCount ; i++)
					{
						if (this.CurrentPageIndex != i)
						{
							sb.Append("<a href=\"");
							sb.Append(lo.Grid.Page.GetPostBackClientHyperlink(lo.Grid, render.concat("Page:", i.ToString()) ) );
							sb.Append("\"");
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'" ));
							sb.Append(">");
							sb.Append(i.ToString());
							sb.Append("</a> ");
						}
						else
						{
							sb.Append(i.ToString());
							sb.Append(" ");
						}
					}
				}
				else
					if (this.StyleMode == PagerStyleMode.CustomLabels && this.CustomLabels != null)
				{
					IEnumerator enumer = this.CustomLabels.GetEnumerator();
					for(int i = 1; i <= this.PageCount && enumer.MoveNext(); i++)
					{
						if (this.CurrentPageIndex != i)
						{
							sb.Append("<a href=\"");
							sb.Append(lo.Grid.Page.GetPostBackClientHyperlink(lo.Grid, render.concat("Page:", i.ToString()) ) );
							sb.Append("\"");
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'" ));
							sb.Append(">");
							sb.Append(enumer.Current.ToString());
							sb.Append("</a> ");
						}
						else
						{
							sb.Append(enumer.Current.ToString());
							sb.Append(" ");
						}
					}
				}
				else
					if (this.StyleMode == PagerStyleMode.PrevNext)
				{
					sb.Append(this.CurrentPageIndex.ToString());
					sb.Append(render.concat(" ", SR.GetString("PagerOf"), " "));
					sb.Append(this.PageCount.ToString());
					sb.Append(" &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; ");
					sb.Append(this.RenderPrev());
					sb.Append(" ");
					sb.Append(this.RenderNext());
					sb.Append(" ");
				}
				else
					if (this.StyleMode == PagerStyleMode.QuickPages)
				{
					//pages before and after the current page - quick links
					for (int i = this.CurrentPageIndex - this.QuickPages; i < this.CurrentPageIndex; i ++)
					{
						if (i > 0)
						{
							sb.Append("<a href=\"");
							sb.Append(lo.Grid.Page.GetPostBackClientHyperlink(lo.Grid, render.concat("Page:", i.ToString()) ) );
							sb.Append("\"");
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'" ));
							sb.Append(">");
							sb.Append(i.ToString());
							sb.Append("</a> ");
						}
					}
					sb.Append(this.CurrentPageIndex.ToString());
					sb.Append(" ");
					for (int i = this.CurrentPageIndex + 1; i <= this.CurrentPageIndex + this.QuickPages; i ++)
					{
						if (i <= this.PageCount)
						{
							sb.Append("<a href=\"");
							sb.Append(lo.Grid.Page.GetPostBackClientHyperlink(lo.Grid, render.concat("Page:", i.ToString()) ) );
							sb.Append("\"");
							if (this.ChangeLinksColor)
								sb.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'" ));
							sb.Append(">");
							sb.Append(i.ToString());
							sb.Append("</a> ");
						}
					}
				}
				else
					if (this.StyleMode == PagerStyleMode.ComboBox)
				{
					// Builds a postback hyperlink with an empty argument, then swaps the empty
					// quoted argument '' for a script expression, so the posted argument becomes
					// "Page:" plus the selected position + 1.
					string onc = lo.Grid.Page.GetPostBackClientHyperlink(lo.Grid, "");
					onc = onc.Replace("''", "'Page:'+(this.selectedIndex+1).toString()");
					sb.Append(render.concat("<select onchange=\"", onc, "\""));
					sb.Append(render.concat(" style=\"", render.writeStyles(this.pagerComboStyle, ""), "\""));
					sb.Append(">");
					for(int i = 0; i < PageCount; i++)
					{
						sb.Append("<option");
						if ((i+1) == CurrentPageIndex)
							sb.Append(" selected");
						sb.Append(">");
						sb.Append((i+1).ToString());
					}
					sb.Append("</select>");
				}

				// Token expansion as in RenderPagerLabels: the simple tokens first, then each
				// "[page:" token in turn.
				StringBuilder patternBuilder = new StringBuilder(Pattern);
				string check = Pattern;
				if(check.IndexOf(defaultPattern) >=0)
					patternBuilder = patternBuilder.Replace(defaultPattern, sb.ToString());
				if(check.IndexOf(currentIndexPattern) >=0)
					patternBuilder = patternBuilder.Replace(currentIndexPattern, this.CurrentPageIndex.ToString());
				if(check.IndexOf(pageCountPattern) >=0)
					patternBuilder = patternBuilder.Replace(pageCountPattern, this.PageCount.ToString());
				if(check.IndexOf(pageSizePattern) >=0)
					patternBuilder = patternBuilder.Replace(pageSizePattern, this.PageSize.ToString());
				if(check.IndexOf(prevPattern) >=0)
					patternBuilder = patternBuilder.Replace(prevPattern, RenderPrev());
				if(check.IndexOf(nextPattern) >=0)
					patternBuilder = patternBuilder.Replace(nextPattern, RenderNext());

				int indexOfPage = check.IndexOf(pagePattern);
				while (indexOfPage >=0)
				{
					string tmp = patternBuilder.ToString();
					int indexOfPatt = tmp.IndexOf(pagePattern);
					int indexOfEndPatt = tmp.IndexOf("]", indexOfPatt);
					if (indexOfEndPatt > indexOfPatt)
					{
						string[] toSplit = patternBuilder.ToString(indexOfPatt + 1, indexOfEndPatt - indexOfPatt - 1).Split(':');
						if(toSplit.Length > 1)
							patternBuilder.Replace(patternBuilder.ToString(indexOfPatt , indexOfEndPatt - indexOfPatt + 1), this.RenderLink(toSplit[1], toSplit[toSplit.Length== 2?1:2]), indexOfPatt, indexOfEndPatt - indexOfPatt + 1);
					}
					indexOfPage = check.IndexOf(pagePattern, indexOfPage + 1);
				}

				// The expanded pattern is written straight into the cell instead of being
				// returned.
				render.w(patternBuilder.ToString());
			}
			else
				render.w("");
			if (!this.Style.IsFontEmpty() || this.Style.ForeColor != Color.Empty)
			{
				render.w("</font>");
			}
			render.iw("</td></tr></table>");
			render.wl("");
		}
		#endregion//RenderPagerDnLvl

		#region RenderNext
		internal string RenderNext()
		{
			int next;
			StringBuilder sb = new StringBuilder();
			StringBuilder tmp = new StringBuilder();
			// Stays on the current page when it is already the last or PageCount is 0; e.g.
			// current 10 of 10 gives 10, so NextText is written as plain text with no anchor.
			if (CurrentPageIndex == PageCount || PageCount == 0)
			{
				next = this.CurrentPageIndex;
			}
			else
				next = this.CurrentPageIndex + 1;
			if (this.CurrentPageIndex != next)
			{
				sb.Append("<a href=\"" + "&nbsp");
				sb.Append("\" onclick=\"");
				// Always uses the client call and this.lo.Name, so lo must be set before this
				// runs.
				sb.Append("javascript:igtbl_pageGrid(event,'" + this.lo.Name + "'," + next.ToString() + ")");
				sb.Append("\"");
				if (this.ChangeLinksColor)
					sb.Append(GridRendererBase.concat(tmp," style='color:#", GridRendererBase.tohex(this.lo.Pager.PagerStyleMerged.ForeColor.ToArgb(), null), "'" ));
				sb.Append(">");
				sb.Append(this.NextText);
				sb.Append("</a>");
			}
			else
				sb.Append(this.NextText);
			return sb.ToString();
		}
		#endregion	

		#region RenderPrev
		internal string RenderPrev()
		{
			int prev;
			StringBuilder sb = new StringBuilder();
			StringBuilder tmp = new StringBuilder();
			// On page 1 prev equals the current page, so PrevText is written as plain text.
			if (CurrentPageIndex == 1)
			{
				prev = this.CurrentPageIndex;
			}
			else
				prev = this.CurrentPageIndex - 1;
			if (this.CurrentPageIndex != prev)
			{
				sb.Append("<a href=\"" + "&nbsp");
				sb.Append("\" onclick=\"");
				sb.Append("javascript:igtbl_pageGrid(event,'" + this.lo.Name + "'," + prev.ToString() + ")");
				sb.Append("\"");
				if (this.ChangeLinksColor)
					sb.Append(GridRendererBase.concat(tmp," style='color:#", GridRendererBase.tohex(this.lo.Pager.PagerStyleMerged.ForeColor.ToArgb(), null), "'" ));
				sb.Append(">");
				sb.Append(this.PrevText);
				sb.Append("</a>");
			}
			else
				sb.Append(this.PrevText);
			return sb.ToString();
		}
		#endregion

		#region RenderLink
		internal string RenderLink(string page, string linkName)
		{
			int link = -1;
			StringBuilder sb = new StringBuilder();
			StringBuilder tmp = new StringBuilder();
			// The target is either a keyword (first, prev, next, last) or a page number; prev and
			// next clamp in the same way as RenderPrev and RenderNext.
			switch(page)
			{
				case "first": 
					link = 1;
					break;
				case "prev": 
					if (this.CurrentPageIndex == 1)
						link = this.CurrentPageIndex;
					else
						link = this.CurrentPageIndex - 1;
					break;
				case "next":
					if (this.CurrentPageIndex == PageCount || PageCount == 0)
						link = this.CurrentPageIndex;
					else
						link = this.CurrentPageIndex + 1;
					break;
				case "last":
					link = PageCount;
					break;
				default:
					try
					{
						// If parsing fails, link stays at -1 and the method returns an empty
						// string.
						link = int.Parse(page);
					}
					catch(System.ArgumentNullException)
					{

					}
					catch(System.FormatException)
					{

					}
					catch(System.OverflowException)
					{

					}
					break;
			}
			// Non-positive targets produce no output; e.g. "last" with PageCount 0 gives 0, so
			// nothing is rendered.
			if (link > 0)
			{
				// A link to the current page is written as plain text, like the current entry in
				// the numeric list.
				if (this.CurrentPageIndex != link)
				{
					sb.Append("<a href=\"" + "&nbsp");
					sb.Append("\" onclick=\"");
					sb.Append("javascript:igtbl_pageGrid(event,'" + this.lo.Name + "'," + link.ToString() + ")");
					sb.Append("\"");
					if (this.ChangeLinksColor)
						sb.Append(GridRendererBase.concat(tmp," style='color:#", GridRendererBase.tohex(this.lo.Pager.PagerStyleMerged.ForeColor.ToArgb(), null), "'" ));
					sb.Append(">");
					sb.Append(linkName);
					sb.Append("</a>");
				}
				else
					sb.Append(linkName);
			}
			return sb.ToString();
		}
		#endregion

		#region State Management

		#region SaveViewState
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object SaveViewState()
		{
			// Saves a three-slot array: the base state, the style's state (only when a style is
			// set), and the custom labels as an ArrayList.
			object pagerStyle = null;
			object customLabels = null;
			object o = base.SaveViewState();
			if (this.HasStyle)
				pagerStyle = ((IStateManager)this.Style).SaveViewState();

			if (this.CustomLabels != null)
			{
				customLabels = new ArrayList();
				IEnumerator enumer = this.CustomLabels.GetEnumerator();
				enumer.Reset();
                
				// A single label that is not a string clears the list and stops the loop, so in
				// that case no labels are saved at all.
				while (enumer.MoveNext())
				{
					if (enumer.Current is string)
					{
						((ArrayList)customLabels).Add(enumer.Current);
					}
					else
					{
						((ArrayList)customLabels).Clear();
						break;
					}
				}

				// An empty list becomes null, so labels alone never force the array to be
				// produced.
				if (customLabels != null && ((ArrayList)customLabels).Count == 0)
					customLabels = null;
			}

			// Returns null when all three slots are empty, so an unchanged pager adds nothing to
			// the page state.
			if (o != null || pagerStyle != null || customLabels != null)
				return new object[] { o, pagerStyle, customLabels };
			return null;
		}
		#endregion

		#region LoadViewState
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override void LoadViewState(object savedState)
		{
			object[] a = null;

			// Accepts null (nothing saved) or the three-slot array from SaveViewState; any other
			// length throws ArgumentException.
			if (savedState == null)
				return;

			a = (object[])savedState;
			
			if (a.Length != 3)
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));
			if (a[0] != null)
				base.LoadViewState(a[0]);
			// Reading Style here creates the style first if it does not exist yet.
			if (a[1] != null)
				((IStateManager)this.Style).LoadViewState(a[1]);
			// Restored labels become an ArrayList of strings, whatever enumerable type was
			// assigned before saving.
			if (a[2] != null)
				customLabels = (ArrayList)a[2];

		}
		#endregion

		#region TrackViewState
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override void TrackViewState()
		{
			base.TrackViewState();
			// A style created later picks up tracking through IsTrackingViewState in the Style
			// getter, so only an existing style needs to be told here.
			if (this.HasStyle)
				((IStateManager)this.Style).TrackViewState();
			if (this.CustomLabels != null && this.CustomLabels is IStateManager)
				((IStateManager)this.CustomLabels).TrackViewState();
		}

		#endregion

		#region CreateBackup
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override void CreateBackup()
		{
			// The base backup is taken first, then the style's, and only when a style is set;
			// Commit and Rollback follow the same order.
			base.CreateBackup();
			if(HasStyle)
				this.Style.CreateBackup();
		}
		#endregion

		#region Commit
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override void Commit()
		{
			base.Commit();
			if(HasStyle)
				this.Style.Commit();
		}
		#endregion

		#region Rollback
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override void Rollback()
		{
			base.Rollback();
			if(HasStyle)
				this.Style.Rollback();
		}
		#endregion

		#endregion //State Management

		#endregion //Methods
	}
}
