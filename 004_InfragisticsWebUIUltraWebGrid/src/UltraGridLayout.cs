using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Infragistics.WebUI.Shared;
using System.Xml;
using Infragistics.WebUI.Util;
using System.Xml.XPath;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebGrid
{
    public class UltraGridLayout : IStateManager, ISupportPresetSerialization
    {
        #region Private Variables

		private bool isTrackingViewState;
		private StateBag _viewState;

		internal BandsCollection bands = new BandsCollection();
		internal Pager	pager = new Pager();
		internal bool allowStyleCreation = true;
		private string name = string.Empty;
		internal bool	trial = false;

		/* sets the offset of the scroll */
		internal int		scrollLeft = 0;
		internal int		scrollTop = 0;

		internal int		browserLevel = 0;	//default is hi level(IE5)

		private bool optSelectRow = true;

		private BrowserTarget browser = BrowserTarget.IE5;	//default is hi level(IE5)

		internal	RowsCollection rows = new RowsCollection();
		internal bool bDesignTime = false;
		/* StyleSet FrameStyle */
		internal GridItemStyle frameStyle = null;
		private ImageUrls imageUrls = null;
		/* common style for all rows */
		internal GridItemStyle rowAlternateStyleDefault = null;
		private GridItemStyle rowAlternateStyleMerged = null;

		private ClientSideEvents clientSideEvents = null;
		/* edit mode, highest priority style */
		internal GridItemStyle editCellStyleDefault = null;
		internal GridItemStyle footerStyleDefault = null;
		private GridItemStyle footerStyleMerged = null;
		internal GridItemStyle headerStyleDefault = null;
		private GridItemStyle headerStyleMerged = null;
		internal GridItemStyle rowSelectorStyleDefault = null;
		private GridItemStyle rowSelectorStyleMerged = null;
		internal GridItemStyle selectedHeaderStyleDefault = null;
		private GridItemStyle selectedHeaderStyleMerged = null;
		internal GridItemStyle rowStyleDefault = null;
		private GridItemStyle rowStyleMerged = null;
		internal GridItemStyle groupByRowStyleDefault = null;
		private GridItemStyle groupByRowStyleMerged = null;
		internal GridItemStyle selectedGroupByRowStyleDefault = null;
		private GridItemStyle selectedGroupByRowStyleMerged = null;
		internal GridItemStyle selectedRowStyleDefault = null;
		/* merged properties of UltraGridRow style and default */
		private GridItemStyle selectedRowStyleMerged = null;
		private string serActiveRowString = "";
		internal UltraGridRow activeRow = null;
		private string serActiveCellString = "";
		private UltraGridCell activeCell = null;
		
		/* default Allow Delete value */
		internal	AllowDelete allowDeleteDefault = AllowDelete.No;

		/* holds the autoNumbering row number of the last populated! row */
		private long currentRowNumber = 0;
		internal ViewType viewType = ViewType.Flat;
		private UltraWebGrid grid = null;
		private string position = null;		// serialized position
		private string left = null;		// serialized left
		private string top = null;		// serialized top

		/* holds all the species row(s) of SelectedRows*/
		internal SelectedRowsCollection selectedRows = new SelectedRowsCollection();
		/* holds all the species cell(s) of SelectedCells*/
		internal SelectedCellsCollection selectedCells = new SelectedCellsCollection();
		/* holds all the species columns of SelectedColumns*/
		internal SelectedColsCollection selectedColumns = new SelectedColsCollection();
		private GroupByBox groupByBox = new GroupByBox();
		private AddNewBox addNewBox = null;
		private ActivationObject activationObject = null;

		/* StyleSet RowExpAreaStyleDefault */
		internal GridItemStyle rowExpAreaStyleDefault = null;
		private GridItemStyle rowExpAreaStyleMerged = null;

		private Strings strings = null;
		private StateChanges stateChanges = null;
		/* StyleSet FixedRowStyleDefault */
		internal GridItemStyle fixedCellStyleDefault = null;
		private GridItemStyle fixedCellStyleMerged = null;
		
		/* StyleSet FixedHeaderStyleDefault */
		internal GridItemStyle fixedHeaderStyleDefault = null;
		private GridItemStyle fixedHeaderStyleMerged = null;
		
		/* StyleSet FixedFooterStyleDefault */
		internal GridItemStyle fixedFooterStyleDefault = null;
		private GridItemStyle fixedFooterStyleMerged = null;

		private AddNewRow addNewRow = null;
        private XmlDocument filterDoc = null;
        #endregion //Private Variables

        private GridReference calcReference = null;

        private int calcManagerNotificationsSuspended_Counter = 0;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal bool allBandRefsInvalid = false;

        private GridItemStyle formulaErrorStyle = null;
        private GridItemStyle formulaErrorStyleMerged = null;

        internal const string noDataMessage = "No Data To Display";

        #region Constructor
		public UltraGridLayout()
		{
			this.selectedCells.lo = this;
			this.selectedRows.lo = this;
			this.selectedColumns.lo = this;
			this.pager.Lo = this;
			this.groupByBox.lo = this;
			if(this.addNewBox != null)
			{
				this.addNewBox.lo = this;
			}
			// The localized message is stored only when it differs from the built-in default, so
			// the default is not written into view state.
			string noData = SR.GetString("IV_UltraGridLayout_P_NoDataMessage");
			if (noData != noDataMessage)
				this.NoDataMessage = noData;
			this.bands.Lo = this;
		}
        #endregion //Constructor
		#region Internal Properties
		internal bool OptSelectRow
		{
			get
			{
				// Row selection optimisation is always off at the Xml browser level, whatever the
				// stored flag says.
				if(this.Grid.Browser == BrowserLevel.Xml)
					return false;
				return this.optSelectRow; 
			}
			set
			{
				this.optSelectRow = value;
			}
		}
		internal BrowserTarget Browser
		{
			get
			{	
				return this.browser; 
			}
			set 
			{
				this.browser = value;
			}
		}
		#endregion Internal Properties

		#region Public Properties
        /// <summary>
        /// Gets or sets the collection of top level rows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RowsCollection Rows	
		{
			get 
			{ 
				if ( this.rows.Band == null && this.Bands.Count > 0 )
					this.rows.Band = this.Bands[0];
				return rows;
			}
			set 
			{ 
				rows = value; 
			}

		}		
        /// <summary>
        /// Asssigned to the rows collection
        /// </summary>
        /// <param name="rows"></param>
		internal void setRows(RowsCollection rows)
		{
			this.rows = rows;
		}

		/// <summary>
		/// Gets or sets the version of the UltraWebGrid.
		/// This property is read only at design time.
		/// <seealso cacheparam="Version"/>
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string Version
		{
			get
			{				
				object version = ViewState["Version"];
                return version != null ? (string) version : null;
			}
			set
			{
                ViewState["Version"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the default select type for cells.
		/// During run time the select cell type could be different so use
		/// SelectType.Cell to get the appropriate visualization, but not
		/// this property.
		/// <seealso cacheparam="SelectTypeCell"/>
		/// </summary>
		[
		DefaultValue(typeof(SelectType), "None"),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraGridLayout_P_SelectTypeCellDefault"),
		NotifyParentPropertyAttribute(true)
		]
		public SelectType SelectTypeCellDefault
		{
			get
			{							
                object o = ViewState["SelectTypeCellDefault"];				
				return o != null ? (SelectType)o : SelectType.None;
			}
			set
			{
                ViewState["SelectTypeCellDefault"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the default select type for rows.
		/// During run time the select row type could be different so use
		/// SelectType.Row to get the appropriate visualization, but not
		/// this property.
		/// </summary>
		[		
		DefaultValue(typeof(SelectType), "None"),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraGridLayout_P_SelectTypeRowDefault"),
		NotifyParentPropertyAttribute(true)
		]		
		public SelectType SelectTypeRowDefault
		{
			get
			{							
				object o = ViewState["SelectTypeRowDefault"];				
				return o != null ? (SelectType)o : SelectType.None;
			}
			set
			{				
                ViewState["SelectTypeRowDefault"] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the default select type for columns.
		/// </summary>
		[
		DefaultValue(typeof(SelectType), "None"),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraGridLayout_P_SelectTypeColDefault"),
		NotifyParentPropertyAttribute(true)
		]
		public SelectType SelectTypeColDefault
		{
			get
			{							
				object o = ViewState["SelectTypeColDefault"];				
				return o != null ? (SelectType)o : SelectType.None;
			}
			set
			{				
                ViewState["SelectTypeColDefault"] = value;
			}
		}			
        /// <summary>
        /// The FrameStyle in sever-side scripts
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[
		LocalizedDescription("LD_UltraGridLayout_P_FrameStyle"),
		LocalizedCategory("LC_Styles"),
        NotifyParentProperty(true)
		]
		public GridItemStyle FrameStyle
		{
			get
			{
                if (this.frameStyle == null)
                    this.frameStyle = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.frameStyle;
			}
			set
			{
				this.frameStyle = value;
				if(this.frameStyle != null)
					this.frameStyle.Grid = this.Grid;
			}
		}
		/// <summary>
		/// Resets the FrameStyle to its default values, which is null.
		/// <seealso cacheparam="FrameStyle"/>
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void ResetFrameStyle()
		{
			if(this.frameStyle != null)
				this.frameStyle.Reset();
			else
				this.frameStyle = new GridItemStyle(this.IsTrackingViewState, this.Grid);

		}
		/// <summary>
		/// Determine if FrameStyle should be serialized, since this instance has data
		/// or was modified.
		/// <seealso cacheparam="FrameStyle"/>
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool ShouldSerializeFrameStyle()
		{
			return (this.frameStyle != null && !this.frameStyle.IsEmpty());		
		}
        /// <summary>
        /// Gets or sets the default indentation, in pixels, for the rows in each level of the hierar-
        /// chy.This property is used at run time and cannot be set in the property editor.Default
        /// is 22
        /// </summary>
		[
		DefaultValue(22),
		LocalizedCategory("LC_Appearance"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_IndentationDefault")
		]
		public int IndentationDefault
		{
			get
			{
                object i = ViewState["IndentationDefault"];
                return i != null ? (int)i  : 22;
			}			
			set
			{
                ViewState["IndentationDefault"] = value;
			}
		}
        /// <summary>
        /// Gets or sets the mask to use for group-by rows.This property affects only the rows in the
        /// UltraGrid with the viewtype of OutlookGroupBy.Default is "[caption] : [value]
        /// ([count])" <seealso cacheparam="GroupByRowDescriptionMask"/>
        /// </summary>
		[		
		DefaultValue(groupByRowDescriptionMaskDefault),
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_GroupByRowDescriptionMaskDefault")
		]
		public string GroupByRowDescriptionMaskDefault
		{
			get
			{
                object i = ViewState["GroupByRowDescriptionMask"];
				return i != null ? (string)i  : groupByRowDescriptionMaskDefault;
			}			
			set
			{
                ViewState["GroupByRowDescriptionMask"] = value;
			}
		}


		internal const string groupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";


		/// <summary>
		/// Determine if ImageUrls has data. Used by persistence.
		/// <seealso cacheparam="ImageUrls"/>
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasImageUrls
		{
			get{ return (this.imageUrls != null); }
		}
        /// <summary>
        /// Used to collect all the img urls into a single collection.
        /// 
        /// </summary>
		[
		Browsable(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedCategory("LC_Images"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ImageUrls")
		]
		public ImageUrls ImageUrls
		{
			get
			{
				if(this.imageUrls == null)
				{
					this.imageUrls = new ImageUrls();
					if(this.IsTrackingViewState) ((IStateManager)this.imageUrls).TrackViewState();
					this.imageUrls.grid =grid;
				}
				if(this.imageUrls.grid == null)
					this.imageUrls.grid = this.grid;
				return this.imageUrls;
			}
			set
			{
				this.imageUrls = value;
			}
		}
        /// <summary>
        /// Resets all the prop.urls back to null.
        /// <seealso cacheparam="ImageUrls"/>
        /// </summary>
        [
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
        public void ResetImageUrls() 
		{
			this.ImageUrls.Reset();
		}
        /// <summary>
        /// Determines if ImageUrl Serialization is to take place.
        /// <seealso cacheparam="ImageUrls"/>
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public bool ShouldSerializeImageUrls() { return this.imageUrls != null; }
        /// <summary>
        /// The name of the JavaScript to be used.
        /// Should always be a file that contains the .js extension.
        /// <seealso cacheparam="JavaScriptFileName"/>
        /// </summary>
		[
		DefaultValue(javaScriptFileNameDefault),
		LocalizedCategory("LC_JavaScript"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName")
		]
		public string JavaScriptFileName
		{
			get
			{
                object i = ViewState["JavaScriptFileName"];
				return i != null ? (string)i  : javaScriptFileNameDefault;
			}			
			set
			{
                ViewState["JavaScriptFileName"] = value;
			}
		}
		internal const string javaScriptFileNameDefault = "/ig_common/20061/scripts/ig_WebGrid.js";

		internal const string JS_FileNameDef = "ig_WebGrid.js";
		internal const string JS_FileNameDef_dl = "ig_WebGrid_dl.js";
		internal const string JS_FileNameDef_dom = "ig_WebGrid_dom.js";
		internal const string JS_FileNameDef_srt = "ig_WebGrid_srt.js";
		internal const string JS_FileNameDef_nn = "ig_WebGrid_nn.js";
		internal const string JS_FileNameDef_ie = "ig_WebGrid_ie.js";
		internal const string JS_FileNameDef_an = "ig_WebGrid_an.js";
		internal const string JS_FileNameDef_kb = "ig_WebGrid_kb.js";
		internal const string JS_FileNameDef_ml = "ig_WebGrid_ml.js";
		internal const string JS_FileNameDef_ie6 = "ig_WebGrid_ie6.js";
		internal const string JS_FileNameDef_gb = "ig_WebGrid_gb.js";
		internal const string JS_FileNameDef_ft = "ig_WebGrid_ft.js";
		internal const string JS_FileNameDef_ro = "ig_WebGrid_ro.js";
		internal const string JS_FileNameDef_ro2 = "ig_WebGrid_ro2.js";
		internal const string JS_FileNameDef_xml = "ig_WebGrid_xml.js";
		internal const string JS_FileNameDef_cb = "ig_WebGrid_cb.js";
        /// <summary>
        /// The name of the JS file for the shared script.
        /// <seealso cacheparam="JavaScriptFileNameCommon"/>
        /// </summary>
		[
		DefaultValue(javaScriptFileNameCommonDefault),
		LocalizedCategory("LC_JavaScript"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileNameCommon")
		]
		public string JavaScriptFileNameCommon
		{
			get
			{
                object i = ViewState["JavaScriptFileNameCommon"];
				return i != null ? (string)i  : javaScriptFileNameCommonDefault;
			}			
			set
			{
                ViewState["JavaScriptFileNameCommon"] = value;
			}
		}
		internal const string javaScriptFileNameCommonDefault = "/ig_common/20061/Scripts/ig_shared.js";

		internal const string nullTextDefault = "";
		// if expandable is yes, 
		// user can expand
		// if expandable is no, 
		// user cannot expand bands
		/// <summary>
		/// Gets or sets a value indicating whether node expand/collapse is available as a default setting for all Bands in the Grid. Use Band.Expandable if you want to set individual band settings. Note that Expandable settings at the band level override the Grids.
		/// </summary>
		[
		DefaultValue(Expandable.Yes),
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ExpandableDefault")
		]
		public Expandable ExpandableDefault
		{
			get
			{
				object oObj = ViewState["ExpandableDefault"];
				if ( oObj != null )
					return ( Expandable ) oObj;
				else
					return Expandable.Yes;
			}
			set
			{
                ViewState["ExpandableDefault"] = value;
			}
		}

        /// <summary>
        /// Gets or sets whether the default styles are merged with the styles they inherit from.
        /// </summary>
		[
		DefaultValue(true),
		LocalizedCategory("LC_Styles"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_MergeStyles")
		]
		public bool MergeStyles
		{
			get
			{
				object i = ViewState["MergeStyles"];
				return i == null || (bool)i ;
			}
			set
			{
				ViewState["MergeStyles"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the LayoutTemplate.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(""),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_Name")
		]
		public string Name
		{
			get 
			{ 
				return this.name; 
			}
			set 
			{ 
				this.name = value; 
			}
		}

		/// <summary>
		/// Gets or sets the default sort capability for all Bands in the Grid.
		/// You could set the SortedCollection separately.
		/// If the Grid.RowsSortType is Desc(Asc), the Allow Sorting will be ignored.
		/// </summary>
        [
        DefaultValue(AllowSorting.No),
        LocalizedCategory("LC_Behavior"),
        NotifyParentPropertyAttribute(true),
        LocalizedDescription("LD_UltraGridLayout_P_AllowSortingDefault")
        ]
        public AllowSorting AllowSortingDefault
		{
			get
			{
				object i = ViewState["AllowSortingDefault"];
                return i != null ? (AllowSorting)i : AllowSorting.No;
			}
			set
			{
				ViewState["AllowSortingDefault"] = value;
			}
		}

        /// <summary>
        /// StyleSet RowAlternateStyle
        /// </summary>
		[
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_UltraGridLayout_P_RowAlternateStyleDefault")
		]
		public GridItemStyle RowAlternateStyleDefault
		{
			get
			{
                if (rowAlternateStyleDefault == null)
                    rowAlternateStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return rowAlternateStyleDefault;
			}
			set
			{
				rowAlternateStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		]
		internal GridItemStyle RowAlternateStyleMerged
		{
			get
			{
				// Merged styles are built once and cached; later changes to the defaults or to
				// MergeStyles are not picked up until the field is set to null.
				if(this.rowAlternateStyleMerged == null)
				{
					this.rowAlternateStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasRowAlternateStyleDefault)
						this.rowAlternateStyleMerged.CopyFrom(this.RowAlternateStyleDefault);
					if(this.MergeStyles)
					{
						this.rowAlternateStyleMerged.MergeWith(this.RowStyleMerged);
                        this.rowAlternateStyleMerged.MergeWith(this.RowStyleMerged, "height");
                        this.rowAlternateStyleMerged.MergeWith(this.RowStyleMerged, "width");
                        // A CSS class on the merged alternate row style turns off the row
                        // selection optimisation, as it does for the row and selected row styles.
                        if (this.rowAlternateStyleMerged.CssClass.Length > 0)
                        {
                            this.OptSelectRow = false;
                        }

					}
				}
				return this.rowAlternateStyleMerged;
			}
			set
			{
				this.rowAlternateStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
        /// <summary>
        /// Gets or sets the default number of blank pixels between the borders of the table cells and their 
        /// contents. Use Default 
        /// </summary>
        [
        DefaultValue(0),
        LocalizedCategory("LC_Appearance"),
        NotifyParentPropertyAttribute(true),
        LocalizedDescription("LD_UltraGridLayout_P_CellPaddingDefault")
        ]
        public int CellPaddingDefault
		{
			get
			{
                object i = ViewState["CellPaddingDefault"];
				return i != null ? (int)i  : 0;
			}			
			set
			{
                ViewState["CellPaddingDefault"] = value;
			}
		}
        /// <summary>
        /// Gets or sets the default number of pixels between cells in the Grid.
        /// </summary>
		[
		DefaultValue(0),
		LocalizedCategory("LC_Appearance"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_CellSpacingDefault")
		]
		public int CellSpacingDefault
		{
			get
			{
                object i = ViewState["CellSpacingDefault"];
                return i != null ? (int)i : 0;
			}
			set
			{				
                ViewState["CellSpacingDefault"] = value;
			}
		}
		
		/// <summary>
		/// Determine if ClientSideEvents should be serialized, since this instance has data
		/// or was modified.
		/// <seealso cacheparam="ClientSideEvents"/>
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasClientSideEvents
		{
			get { return (this.clientSideEvents != null); }
		}
        /// <summary>
        /// Methods/properties broken out from the general Javascript assigned in this manner.
        /// <seealso cacheparam="ClientSideEvents"/>
        /// </summary>
		[
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedCategory("LC_Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedDescription("LD_UltraGridLayout_P_ClientSideEvents"),		
		DefaultValue(null)
        ]
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				if(this.clientSideEvents == null)
				{
					this.clientSideEvents = new ClientSideEvents();
					if(this.IsTrackingViewState)
						((IStateManager)this.clientSideEvents).TrackViewState();
				}
				return this.clientSideEvents;
			}
			set
			{
				this.clientSideEvents = value;
			}
		}

		/* collection of bands */
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public BandsCollection Bands
		{
			get 
			{ 
				return bands; 
			}
		}

		internal void	setBands(BandsCollection passInBands)
		{
			bands = passInBands;
		}

        /// <summary>
        /// Gets the Pager object
        /// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_Pager")
		]
		public Pager Pager
		{
			get {return this.pager;}
		}

		/// <summary>
		/// Sets the pager
		/// </summary>
		/// <param name="passInPager"></param>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void setPager(Pager passInPager)
		{
			this.pager = passInPager;
		}

		/// <summary>
		/// StyleSet of any cell in edit mode.
		/// The merged styleSet edit mode style also includes the 
		/// row and band style sets;
		/// </summary>
		[
		DefaultValue(null),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_EditCellStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle EditCellStyleDefault
		{
			get
			{
                if (this.editCellStyleDefault == null)
                    this.editCellStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.editCellStyleDefault;
			}
			set
			{
				this.editCellStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

        /// <summary>
        /// The default style of the footers.
        /// </summary>
		[
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Styles"),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_FooterStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle FooterStyleDefault
		{
			get
			{
                if (this.footerStyleDefault == null)
                    this.footerStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.footerStyleDefault;
			}
			set
			{
				this.footerStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle FooterStyleMerged
		{
			get
			{
				if(this.footerStyleMerged == null)
				{
					this.footerStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasFooterStyleDefault)
						this.footerStyleMerged.CopyFrom(this.FooterStyleDefault);
					if(this.MergeStyles)
					{
						this.footerStyleMerged.MergeWith(this.HeaderStyleMerged);
					}
				}
				return this.footerStyleMerged;
			}
			set
			{
				this.footerStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// GridLines determines which borders to draw for the top and bottom of cells and for the left and right sides of cells
		/// GridLinesDefault and GridLinesMerged determine the grid lines for cells
		/// </summary>
		[
		DefaultValue(UltraGridLines.Both),
		LocalizedCategory("LC_Appearance"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_GridLinesDefault")
		]
		public UltraGridLines GridLinesDefault
		{
			get
			{
                object i = ViewState["GridLinesDefault"];
                return i != null ? (UltraGridLines)i : UltraGridLines.Both;
			}
			set
			{
                ViewState["GridLinesDefault"] = value;
			}
		}

        /// <summary>
        /// The style of the header.
        /// </summary>
		[
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_UltraGridLayout_P_HeaderStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle HeaderStyleDefault
		{
			get
			{
                if (this.headerStyleDefault == null)
                    this.headerStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.headerStyleDefault;
			}
			set
			{
				this.headerStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle HeaderStyleMerged
		{
			get
			{
				if(this.headerStyleMerged == null)
				{
					this.headerStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasHeaderStyleDefault)
						this.headerStyleMerged.CopyFrom(this.HeaderStyleDefault);
					if(this.MergeStyles)
					{
						this.headerStyleMerged.MergeWith(this.RowStyleMerged);
					}
				}
				return this.headerStyleMerged;
			}
			set
			{
				this.headerStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

        /// <summary>
        /// Gets or sets the number of row objects to send to the Web browser to be stored in the client's cache. 
        /// The default is 50. Increasing the row range also increases the post-back time and the amount of bandwidth required. 
        /// To avoid taking too long on the post-back, a limit of 50 was put into the UltraGrid. 
        /// Setting this to negative might affect the speed of the grid dramatically.
        /// When grouping by column, RowsRange is ignored. Row Range is set to the total count of the rows.
        /// </summary>
		[
		DefaultValue(50),
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_RowRange")
		]
		public int	RowsRange
		{
			get
			{	
				object r = ViewState["RowsRange"];
                return r != null ? (int)r : 50;
			}
			set 
			{
                ViewState["RowsRange"] = value;
			}
		}
        /// <summary>
        /// returns the row range, taking into acount the grouping
        /// </summary>
        /// <returns></returns>
		internal int getRowsRange()
		{
			// Grouping on the first band returns -1 in place of RowsRange, meaning all rows are
			// sent.
			if (  this.Bands != null && this.Bands.Count > 0
				&& this.Bands[0].SortedColumns.Count > 0 
				&& this.Bands[0].SortedColumns[0].IsGroupByColumn )
				return -1;
			return this.RowsRange;
		}

		/// <summary>
		/// The default style of the row selectors.
		/// </summary>
		[
		DefaultValue(null),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_RowSelectorStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle RowSelectorStyleDefault
		{
			get
			{
                if (this.rowSelectorStyleDefault == null)
                    this.rowSelectorStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.rowSelectorStyleDefault;
			}
			set
			{
				this.rowSelectorStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get
			{
				if(this.rowSelectorStyleMerged == null)
				{
					this.rowSelectorStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasRowSelectorStyleDefault)
						this.rowSelectorStyleMerged.CopyFrom(this.RowSelectorStyleDefault);
					if(this.MergeStyles)
					{
						this.rowSelectorStyleMerged.MergeWith(this.HeaderStyleMerged, "background;border-color;border-left-color;border-top-color;border-right-color;border-bottom-color;border-style;border-width;border-left-width;border-top-width;border-right-width;border-bottom-width;color;cursor;background-image;text-align;vertical-align;white-space;text-overflow;");
						// When a default cell padding is in use and the row selector sets no
						// padding of its own, its padding is forced to 0px on all four sides.
						if(this.CellPaddingDefault != 0 && this.rowSelectorStyleMerged.Padding.IsEmpty())
						{
							Unit zero = new Unit("0px");
							this.rowSelectorStyleMerged.Padding.Left = zero;
							this.rowSelectorStyleMerged.Padding.Top = zero;
							this.rowSelectorStyleMerged.Padding.Right = zero;
							this.rowSelectorStyleMerged.Padding.Bottom = zero;
						}
					}
				}
				return this.rowSelectorStyleMerged;
			}
			set
			{
				this.rowSelectorStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// The default style of the selected headers.
		/// </summary>
		[
		DefaultValue(null),
		NotifyParentProperty(true),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_SelectedHeaderStyleDefault")
		]
		public GridItemStyle SelectedHeaderStyleDefault
		{
			get
			{
                if (this.selectedHeaderStyleDefault == null)
                    this.selectedHeaderStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.selectedHeaderStyleDefault;
			}
			set
			{
				this.selectedHeaderStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get
			{
				if(this.selectedHeaderStyleMerged == null)
				{
					this.selectedHeaderStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasSelectedHeaderStyleDefault)
						this.selectedHeaderStyleMerged.CopyFrom(this.SelectedHeaderStyleDefault);
					if(this.MergeStyles)
					{
						// Merge order matters: values already present win, so the selected row
						// style takes precedence over the header style here.
						this.selectedHeaderStyleMerged.MergeWith(this.SelectedRowStyleMerged);
						this.selectedHeaderStyleMerged.MergeWith(this.HeaderStyleMerged);
					}
				}
				return this.selectedHeaderStyleMerged;
			}
			set
			{
				this.selectedHeaderStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// The style of any unselected row.		
		/// Use the Row object to set styles for a certain row.
		/// </summary>
		[
		DefaultValue(null),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_RowStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle RowStyleDefault
		{
			get
			{
                if (this.rowStyleDefault == null)
                    this.rowStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.rowStyleDefault;
			}
			set
			{
				this.rowStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]		
		internal GridItemStyle RowStyleMerged
		{
			get
			{
				if(this.rowStyleMerged == null)
				{
					this.rowStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasRowStyleDefault)
						this.rowStyleMerged.CopyFrom(this.RowStyleDefault);
					if(this.MergeStyles)
					{
						this.rowStyleMerged.MergeWith(this.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");
					}
					if(this.rowStyleMerged.CssClass.Length > 0)
					{
						this.OptSelectRow = false;
					}

					
				}
				return this.rowStyleMerged;
			}
			set
			{
				this.rowStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// The default style of the group-by rows.
		/// </summary>
		[
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Styles"),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_GroupByRowStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle GroupByRowStyleDefault
		{
			get
			{
                if (this.groupByRowStyleDefault == null)
                    this.groupByRowStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.groupByRowStyleDefault;
			}
			set
			{
				this.groupByRowStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]		
		internal GridItemStyle GroupByRowStyleMerged
		{
			get
			{
				if(this.groupByRowStyleMerged == null)
				{
					this.groupByRowStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasGroupByRowStyleDefault)
						this.groupByRowStyleMerged.CopyFrom(this.GroupByRowStyleDefault);
					if(this.MergeStyles)
					{
						this.groupByRowStyleMerged.MergeWith(this.HeaderStyleMerged);
						// Group-by rows align left unless a horizontal alignment was set
						// explicitly.
						if(this.groupByRowStyleMerged.HorizontalAlign == System.Web.UI.WebControls.HorizontalAlign.NotSet)
							this.groupByRowStyleMerged.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
					}
				}
				return this.groupByRowStyleMerged;
			}
			set
			{
				this.groupByRowStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		
		/// <summary>
		/// The default style of the selected group-by rows.
		/// </summary>
		[
		DefaultValue(null),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_SelectedGroupByRowStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle SelectedGroupByRowStyleDefault
		{
			get
			{
                if (this.selectedGroupByRowStyleDefault == null)
                    this.selectedGroupByRowStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return this.selectedGroupByRowStyleDefault;
			}
			set
			{
				this.selectedGroupByRowStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]		
		internal GridItemStyle SelectedGroupByRowStyleMerged
		{
			get
			{
				if(this.selectedGroupByRowStyleMerged == null)
				{
					this.selectedGroupByRowStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasSelectedGroupByRowStyleDefault)
						this.selectedGroupByRowStyleMerged.CopyFrom(this.SelectedGroupByRowStyleDefault);
					if(this.MergeStyles)
					{
						this.selectedGroupByRowStyleMerged.MergeWith(this.SelectedRowStyleMerged);
						this.selectedGroupByRowStyleMerged.MergeWith(GroupByRowStyleMerged);
					}
				}
				return this.selectedGroupByRowStyleMerged;
			}
			set
			{
				this.selectedGroupByRowStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// The style of any selected row.		
		/// Use the Row object to set styles for a certain row.		
		/// </summary>
		[
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedDescription("LD_UltraGridLayout_P_SelectedRowStyleDefault"),
		NotifyParentProperty(true)
		]
		public GridItemStyle SelectedRowStyleDefault
		{
			get
			{
                if (this.selectedRowStyleDefault == null)
                    this.selectedRowStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.selectedRowStyleDefault;
			}
			set
			{
				this.selectedRowStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]		
		internal GridItemStyle SelectedRowStyleMerged
		{
			get
			{
				if(this.selectedRowStyleMerged == null)
				{
					this.selectedRowStyleMerged = new GridItemStyle(Grid);
					if(HasSelectedRowStyleDefault)
						this.selectedRowStyleMerged.CopyFrom(this.SelectedRowStyleDefault);
					if(MergeStyles)
					{
						this.selectedRowStyleMerged.MergeWith(this.RowStyleMerged);
					}	
					if(this.selectedRowStyleMerged.CssClass.Length > 0)
					{
						this.OptSelectRow = false;
					}			
				}
				return this.selectedRowStyleMerged;
			}
			set
			{
				this.selectedRowStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

        /// <summary>
        /// The active row in the Client side
        /// </summary>
		[
		Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public UltraGridRow ActiveRow
		{ 
			get
			{
				// When a cell is active, its row is returned as the active row, even if activeRow
				// holds another value.
				if(this.activeCell != null) 
					return this.activeCell.Row;
				return this.activeRow;
			}
			set
			{ 
				// Setting a non-null row clears the active cell, so only one of the two is ever
				// held; setting null leaves the cell as it is.
				this.activeRow = value;
				if(this.activeRow != null) 
					this.activeCell = null;
			}
		}

        /// <summary>
        /// The active cell in the Client side
        /// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public UltraGridCell ActiveCell
		{ 
			get
			{ return this.activeCell; }
			set
			{ 
				this.activeCell = value;
				if(this.activeCell != null) 
					this.activeRow = null;
			}
		}

		/// <summary>
		/// Gets or sets the ability to add new rows to the grid for all Bands. Use Band.AllowAddNew if you want to set individual band settings. Note that AllowAddNew settings at the band level override the Grids.
		/// </summary>
        [
        NotifyParentPropertyAttribute(true),
        LocalizedDescriptionAttribute("LD_UltraGridLayout_P_AllowAddNewDefault"),
        DefaultValue(AllowAddNew.No),
        LocalizedCategory("LC_Behavior")
        ]
        public AllowAddNew AllowAddNewDefault
		{
			get
			{
				object oObj = ViewState["AllowAddNewDefault"];
				if( oObj != null)
					return (AllowAddNew)oObj;
                else
					return AllowAddNew.No;
			}
			set
			{
                ViewState["AllowAddNewDefault"] = value;
			}
		}

		/// <summary>
		/// Default value for the AllowDelete property for the layout class. 
		/// Every band will inherit this AllowDelete value unless it has the AllowDelete set to another value.
		/// </summary>
		[
		DefaultValue(AllowDelete.No),
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescriptionAttribute("LD_UltraGridLayout_P_AllowDeleteDefault")
		]	
		public AllowDelete	AllowDeleteDefault
		{
			get 
			{
				object oObj = ViewState["AllowDeleteDefault"];
				if ( oObj != null )
					return ( AllowDelete ) oObj;
				else
					return AllowDelete.No;
			}
			set
			{
                ViewState["AllowDeleteDefault"] = value;
			}
		}

        /// <summary>
        /// Allow autogenerated row numbers
        /// </summary>
        [
        NotifyParentPropertyAttribute(true),
        LocalizedDescriptionAttribute("LD_UltraGridLayout_P_AllowRowNumbering"),
        DefaultValue(RowNumbering.None),
        LocalizedCategory("LC_Behavior")
        ]
        public RowNumbering AllowRowNumberingDefault
		{
			get
			{
				object oObj = ViewState["AllowRowNumbering"];
				if( oObj != null)
					return (RowNumbering)oObj;
				else
					return RowNumbering.None;
			}
			set
			{
				ViewState["AllowRowNumbering"] = value;
				// Changing the numbering mode restarts numbering from zero on the layout, on every
				// band and on every nested rows collection.
				this.ResetCurrentRowNumber();
			}
		}


        /// <summary>
        /// Boolean to determine whether row numbering should update immediately on the client or wait for the roundtrip
        /// </summary>
		[
		DefaultValue(false),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescriptionAttribute("LD_UltraGridLayout_P_EnableClientSideRenumbering"),
		NotifyParentPropertyAttribute(true)
		]
		public bool EnableClientSideRenumbering
		{
			get
			{
				object oObj = ViewState["EnableClientSideRenumbering"];
				if( oObj != null)
					return (bool)oObj;
				else
					return false;
			}
			set
			{
				ViewState["EnableClientSideRenumbering"] = value;
			}
		}


		/// <summary>
		/// Resets the starting point for row numbers.
		/// </summary>
		private void ResetCurrentRowNumber()
		{
			this.currentRowNumber = 0;
			foreach(UltraGridBand x in this.bands)
				x.CurrentRowNumber = 0;

			this.ClearRowNumberOffRows(this.rows);
		}


		/// <summary>
		/// Walks the row tree recursively and clears the counter of each nested collection; a null
		/// collection is skipped.
		/// </summary>
		private void ClearRowNumberOffRows(RowsCollection rc)
		{
			if(rc == null)
				return;
			rc.CurrentRowNumber= 0;
			foreach(UltraGridRow ugr in rc)
			{
				if(ugr.rows!=null)
					ClearRowNumberOffRows(ugr.rows);
			}

		}

		/// <summary>
		/// Do not use this! Internal only
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]		
		internal long CurrentRowNumber
		{
			get
			{
				return this.currentRowNumber;
			}
			set
			{
				this.currentRowNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets the default update capability for all Bands in the Grid.
		/// </summary>
		[
		DefaultValue(AllowUpdate.No),
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescriptionAttribute("LD_UltraGridLayout_P_AllowUpdateDefault")
		]	
		public AllowUpdate AllowUpdateDefault
		{
			get 
			{
                object oObj = ViewState["AllowUpdateDefault"];
				if ( oObj != null )
					return ( AllowUpdate ) oObj;
				else
					return AllowUpdate.No;
			}
			set
			{
				// While ReadOnly is set, a value that would allow updates (Yes or RowTemplateOnly)
				// is silently dropped and the old value stays.
				if(this.ReadOnly == Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet || (value != Infragistics.WebUI.UltraWebGrid.AllowUpdate.Yes && value != Infragistics.WebUI.UltraWebGrid.AllowUpdate.RowTemplateOnly))
                    ViewState["AllowUpdateDefault"] = value;
			}
		}

		/// <summary>
		/// Sets the default behavior for adjusting the columns width at runtime in this Band for all Bands in the
		/// Grid. Use Band.AllowColSizing if you want to set individual band settings. Note that AllowColSizing
		/// settings at the band level override the Grids.
		/// </summary>
		[
		DefaultValue(AllowSizing.Fixed),
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_AllowColSizingDefault")
		]
		public AllowSizing AllowColSizingDefault
		{
			get
			{
				object oObj = ViewState["AllowColSizingDefault"];
				if( oObj != null)
					return (AllowSizing)oObj;
				else
					return AllowSizing.Fixed;
			}
			set
			{
				ViewState["AllowColSizingDefault"] = value;
			}
		}

		/// <summary>
		/// Sets the default behavior for adjusting the rows height. Use Band.RowSizing(Grid.RowSizingDefault) at run time to change the individual.
		/// setting:
		///  - No: no row resizing
		///  - Free: user can resize single row by dragging
		///  - Sync: user can resize all rows by dragging
		///  - Fixed: fixed row size is used, the default value
		///  at run time the user would tell the grid to change the size of the rows
		/// </summary>
		[
		DefaultValue(AllowSizing.Fixed),
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_RowSizingDefault")
		]	
		public AllowSizing RowSizingDefault
		{
			get
			{
				object oObj = ViewState["RowSizingDefault"];
				if ( oObj != null )
					return ( AllowSizing ) oObj;
				else
					return AllowSizing.Fixed;
			}
			set
			{
                ViewState["RowSizingDefault"] = value;
			}
		}

		/// <summary>
		/// Default Width of the column data area unless otherwise specified in the band, row cells or columns. If no column width set in the Columns's AllowSizing,
		/// use col.Width.  If not set, use Band.ColWidthDefault.  If not set, use Layout.ColWidthDefault.
		/// </summary>
		[
		DefaultValue(typeof(Unit), "100px"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ColWidthDefault"),
		LocalizedCategory("LC_Appearance")
		]
		public Unit ColWidthDefault
		{
			get
			{
                object o = ViewState["ColWidthDefault"];
				if(o != null)
					return (Unit)o;
				else
					return new Unit("100px");
			}
			set
			{
                ViewState["ColWidthDefault"] = value;
			}
		}
		
		/// <summary>
		/// Method called by the Rendering engine to determine if the RowAlternate style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasRowAlternateStyleDefault
		{ 
			get { return (this.rowAlternateStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the SelectedHeader style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasSelectedHeaderStyleDefault
		{ 
			get { return (this.selectedHeaderStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the RowSelector style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasRowSelectorStyleDefault
		{ 
			get { return (this.rowSelectorStyleDefault != null); }
		}

		/// <summary>
		/// Gets or sets the FrameStyle objects used in edit mode.
		/// Self descriptive.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasEditCellStyleDefault
		{ 
			get { return (this.editCellStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the Frame style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasFrameStyle
		{ 
			get { return (this.frameStyle != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the Header style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasHeaderStyleDefault
		{ 
			get { return (this.headerStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the Footer style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasFooterStyleDefault
		{ 
			get { return (this.footerStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the Row style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasRowStyleDefault
		{ 
			get { return (this.rowStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the Row style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasRowExpAreaStyleDefault
		{ 
			get { return (this.rowExpAreaStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the Selected Row style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasSelectedRowStyleDefault
		{ 
			get { return (this.selectedRowStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the groupByRow style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasGroupByRowStyleDefault
		{ 
			get { return (this.groupByRowStyleDefault != null); }
		}

		/// <summary>
		/// Method called by the Rendering engine to determine if the SelectedgroupByRow style set
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasSelectedGroupByRowStyleDefault
		{ 
			get { return (this.selectedGroupByRowStyleDefault != null); }
		}
		#endregion Public Properties


		#region UltraGridLayout Style Properties
		/// <summary>
		/// Gets or sets the text the grid will display for column cells that contain a
		/// null value.		
		/// </summary>
        [
        DefaultValue(nullTextDefault),
        NotifyParentPropertyAttribute(true),
        LocalizedDescriptionAttribute("LD_UltraGridLayout_P_NullTextDefault"),
        LocalizedCategory("LC_Appearance")
        ]
        public string NullTextDefault
		{
			get
			{
                object o = ViewState["NullTextDefault"];
				if(o != null)
					return (string)o;
				else
					return nullTextDefault;
			}
			set
			{
                ViewState["NullTextDefault"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the default height for all the data area in the band.
		/// </summary>
		[
		DefaultValue(typeof(Unit), ""),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_RowHeightDefault"),
		LocalizedCategory("LC_Appearance")
		]
		public Unit RowHeightDefault
		{
			get
			{
                object o = ViewState["RowHeightDefault"];
				if(o != null)
					return (Unit)o;
				else
					return Unit.Empty;
			}
			set
			{
                ViewState["RowHeightDefault"] = value;
			}
		}

		/// <summary>
		/// Gets or sets that the data area is indented the amount of indenation for one level.
		/// </summary>
		[
		DefaultValue(IndentationType.Indented),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_IndentationType"),
		LocalizedCategory("LC_Behavior")
		]
		public IndentationType IndentationTypeDefault
		{
			get
			{
                object o = ViewState["IndentationTypeDefault"];
                return o != null ? (IndentationType)o : IndentationType.Indented;
			}
			set
			{
                ViewState["IndentationTypeDefault"] = value;
			}
		}

        /// <summary>
        /// Sets the layout property
        /// </summary>
		[
		DefaultValue(Infragistics.WebUI.UltraWebGrid.TableLayout.Auto),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_TableLayout"),
		LocalizedCategory("LC_Appearance")
		]
		public TableLayout TableLayout
		{
			get
			{
                object o = ViewState["TableLayout"];
                return o != null ? (TableLayout)o : TableLayout.Auto;
			}
				set
			{
				// Auto layout is accepted only when neither stationary margins nor fixed headers
				// are in use; Fixed is always accepted.
				if(this.StationaryMargins == StationaryMargins.No && !this.UseFixedHeaders || value == TableLayout.Fixed)
				{
					ViewState["TableLayout"] = value;
				}
				else
				{
					if(this.StationaryMargins != StationaryMargins.No || this.UseFixedHeaders)
					{
						// Outside the designer the rejected value is dropped without any message.
						if (this.Grid.IsDesign)
							System.Windows.Forms.MessageBox.Show(SR.GetString("TableLayoutFixedHeadersNoAuto"), SR.GetString("MBUltraWebGrid"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Returns an object that can be used to track client info.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public object Tag
		{
			get 
			{
                object o = ViewState["Tag"];
                return o != null ? o : null;
			}
			set
			{
                ViewState["Tag"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of view of the grid for all Bands in the Grid.
		/// Use Band.ViewType if you want to set individual band settings. Note that
		/// ViewType settings at the band level override the Grids.
		/// </summary>
		// Flat means flat view; Hierarchical means hierarchical view
		// Outlook means outlook like view with grouping row(s) shown at first
		[
		DefaultValue(ViewType.Flat),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraGridLayout_P_ViewType"),
		NotifyParentPropertyAttribute(true)
		]
		public ViewType ViewType
		{
			get
			{   
				object o = ViewState["ViewType"];
                return o != null ? (ViewType)o : ViewType.Flat;
			}
			set
			{				
				// While ReadOnly is set, switching to OutlookGroupBy is ignored.
				if (this.ReadOnly == Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet || value != ViewType.OutlookGroupBy)
				{
					// Leaving OutlookGroupBy ungroups every band. The loop keeps clearing the
					// first sorted column while it is a group-by column, on the assumption that
					// clearing IsGroupByColumn removes it from the front of SortedColumns;
					// otherwise the loop would not end.
					if(this.ViewType == ViewType.OutlookGroupBy && value != ViewType.OutlookGroupBy)
					{
						for(int i = 0; i < this.Bands.Count; i++)
						{
							while( this.Bands[i].SortedColumns.Count > 0 && this.Bands[i].SortedColumns[0].IsGroupByColumn )
							{
								this.Bands[i].SortedColumns[0].IsGroupByColumn = false;
							}
						}
					}
					ViewState["ViewType"] = value;
				}
			}
		}


		/// <summary>
		/// Gets or sets whether any of the RowSelectors are visible.  Setting this property to false affects both selected and unselected rows.
		/// <seealso cacheparam="RowSelectors"/>
		/// </summary>
		[
		DefaultValue(RowSelectors.Yes),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_RowSelectorsDefault"),
		LocalizedCategory("LC_Appearance")
		]
		public RowSelectors RowSelectorsDefault
		{
			get
			{
                object o = ViewState["RowSelectorsDefault"];
                return o != null ? (RowSelectors)o : RowSelectors.Yes;
			}
			set
			{
                ViewState["RowSelectorsDefault"] = value;
			}
		}

		/// <summary>
		/// directs the client behavior when a cell is clicked in the cellClick event handler
		/// </summary>
		[
		DefaultValue(CellClickAction.CellSelect),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_CellClickActionDefault"),
		LocalizedCategory("LC_Behavior"),
		]
		public CellClickAction CellClickActionDefault
		{
			get
			{
                object o = ViewState["CellClickActionDefault"];
                return o != null ? (CellClickAction)o : CellClickAction.CellSelect;
			}
			set
			{
                ViewState["CellClickActionDefault"] = value;
			}
		}

        /// <summary>
        /// A handle to the main control. This is NOT visible in the property dialogs.
        /// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public UltraWebGrid Grid
		{
			get
			{
				return this.grid;
			}
			set
			{
				this.grid = value;
			}
		}

        /// <summary>
        /// Sets whether the column footers should be visible by default.
        /// </summary>
		[
		DefaultValue(ShowMarginInfo.No),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ColFootersVisibleDefault"),
		LocalizedCategory("LC_Appearance")
		]
		public ShowMarginInfo ColFootersVisibleDefault
		{
			get
			{
                object o = ViewState["ColFootersVisibleDefault"];
                return o != null ? (ShowMarginInfo)o : ShowMarginInfo.No;
			}
			set
			{
                ViewState["ColFootersVisibleDefault"] = value;
			}
		}

        /// <summary>
        /// Sets whether the column headers should be visible by default.
        /// </summary>
		[
		DefaultValue(ShowMarginInfo.Yes),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ColHeadersVisibleDefault"),
		LocalizedCategory("LC_Appearance")
		]
		public ShowMarginInfo ColHeadersVisibleDefault
		{
			get
			{
                object o = ViewState["ColHeadersVisibleDefault"];
                return o != null ? (ShowMarginInfo)o : ShowMarginInfo.Yes;
			}
			set
			{
                ViewState["ColHeadersVisibleDefault"] = value;
			}
		}
		
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal string Position
		{
			get{return this.position;}
			set{this.position = value;}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal string Left
		{
			get{return this.left;}
			set{this.left = value;}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal string Top
		{
			get{return this.top;}
			set{this.top= value;}
		}
        /// <summary>
        /// A collection of selected rows. Take the Band.Selected for selected bands, too.
        /// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public SelectedRowsCollection SelectedRows
		{
			get
			{
				return this.selectedRows;
			}
		}
        /// <summary>
        /// A collection of selected cells(An irregular shape of cells can be selected). Take the Band.Selected for selected bands, too.
        /// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public SelectedCellsCollection SelectedCells
		{
			get
			{
				return this.selectedCells ;
			}			
		}
		/// <summary>
		/// A collection of selected columns.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public SelectedColsCollection SelectedColumns
		{
			get
			{
				return this.selectedColumns;
			}
		}
        /// <summary>
        /// A group area for grouping purpose.
        /// </summary>
		[
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedCategory("LC_Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_GroupByBox")
		]
		public GroupByBox GroupByBox
		{
			get
			{
                return this.groupByBox;
			}
		}


		internal void setGroupByBox(GroupByBox gbb)
		{
			groupByBox = gbb;
		}

        /// <summary>
        /// Whether internal rows management is enabled.
        /// Rows management includes: rows generation, sorting, filtering and grouping.
        /// </summary>
		[
		DefaultValue(false),
		LocalizedCategory("LC_Data"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_EnableInternalRowsManagement")
		]
		public bool EnableInternalRowsManagement
		{
			get
			{
				object oObj = ViewState["EnableInternalRowsManagement"];
				if( oObj != null)
					return (bool)oObj;
				else
					return false;
			}
			set
			{
				ViewState["EnableInternalRowsManagement"] = value;
			}
		}

		/// <summary>
		/// Determines if columns may be moved by the user 
		/// </summary>
		[
		DefaultValue(AllowColumnMoving.None),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_AllowColumnMoveDefault1"),
		LocalizedCategory("LC_Behavior")
		]
		public AllowColumnMoving AllowColumnMovingDefault
		{
			get
			{
                object o = ViewState["AllowColumnMovingDefault"];
                return o != null ? (AllowColumnMoving)o : AllowColumnMoving.None;
			}
			set
			{
				// Client-side column moving is accepted only at the Xml browser level; at any
				// other level the set is ignored.
				if( value == AllowColumnMoving.OnClient && this.Grid != null && this.Grid.Browser != BrowserLevel.Xml )
					return;
				ViewState["AllowColumnMovingDefault"] = value;
			}
		}

		/// <summary>
		/// directs the client behavior when a header is clicked event handler
		/// </summary>
		[
		DefaultValue(HeaderClickAction.Select),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_HeaderClickActionDefault"),
		LocalizedCategory("LC_Behavior")
		]
		public HeaderClickAction HeaderClickActionDefault
		{
			get
			{
                object o = ViewState["HeaderClickActionDefault"];
                return o != null ? (HeaderClickAction)o : HeaderClickAction.Select;
			}
			set
			{
                ViewState["HeaderClickActionDefault"] = value;
			}
		}

        /// <summary>
        /// Gets the AddNewBox object
        /// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraGridLayout_P_AddNewBox"),
        NotifyParentPropertyAttribute(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public AddNewBox AddNewBox
		{
			get
			{
				if(this.addNewBox == null)
				{
					this.addNewBox = new AddNewBox();
					if(this.IsTrackingViewState) 
						((IStateManager)(this.addNewBox)).TrackViewState();
					this.addNewBox.lo = this;
				}
				return this.addNewBox;
			}
		}


		internal void setAddNewBox(AddNewBox anb)
		{
			this.addNewBox = anb;
		}

		/// <summary>
		/// Gets an object that defines the appearance caused by mouse event rollovers.
		/// </summary>
		[	PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ActivationObject"),
		LocalizedCategory("LC_Appearance")
		]
		public ActivationObject ActivationObject
		{
			get
			{
				if(this.activationObject == null)
				{
					this.activationObject = new ActivationObject();
					if(this.IsTrackingViewState)
						((IStateManager)this.activationObject).TrackViewState();
				}
				return this.activationObject;
			}
		}
		internal void setActivationObject(ActivationObject ao)
		{
			this.activationObject = ao;
		}
		/// <summary>
		/// Method called by the Rendering engine to determine if the AddNewBox object
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasAddNewBox
		{ 
			get { return (this.addNewBox != null); }
		}
		/// <summary>
		/// Method called by the Rendering engine to determine if the AddNewRowObject object
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasAddNewRow
		{ 
			get { return (this.addNewRow != null); }
		}
		/// <summary>
		/// Method called by the Rendering engine to determine if the ActivationObject object
		/// has values to be rendered. Not visible to designer.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasActivationObject
		{ 
			get{ return (this.activationObject != null);}
		}
		/// <summary>
		/// Used to determine if we should render tighter or not. When CompactRendering is
		/// true, the rendering engine does not place any spacing between the the data area and the divs
		/// that draw the multi-layer border.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_CompactRendering"),
		LocalizedCategory("LC_Behavior"),
		DefaultValue(true)
		]
		public bool CompactRendering
		{
			get 
			{ 
				object oObj = ViewState["CompactRendering"];
				if( oObj != null)
					return (bool)oObj;
				else
					return true;
			}
			set 
			{
                ViewState["CompactRendering"] = value;
			}
		}
		private const int defaultCentury = 1900;

		/// <summary>
		/// Default century used to display two-character years.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_DefaultCentury"),
		Category("Behavior"),
		DefaultValue(defaultCentury)
		]
		public int DefaultCentury
		{
			get 
			{ 
				object oObj = ViewState["DefaultCentury"];
				if( oObj != null)
					return (int)oObj;
				else
					return defaultCentury;
			}
			set 
			{
				// Only non-negative whole hundreds are stored. For example, 2000 is kept, while
				// 1950 fails because 1950/100*100 = 1900; rejected values are dropped without an
				// error.
				if(value < 0 || value / 100 * 100 != value)
					return;
                ViewState["DefaultCentury"] = value;
			}
		}

		/// <summary>
		/// Indicates whether top and left headers are sticky.
		/// When enabled the rendering engine generates additional html
		/// elements which will keep the given header in the desired location
		/// during a page scroll.
		/// The default value is false.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_StationaryView"),
		LocalizedCategory("LC_Behavior"),
		DefaultValue(Infragistics.WebUI.UltraWebGrid.StationaryMargins.No)
		]
		public StationaryMargins StationaryMargins
		{
			get 
			{ 
				object oObj = ViewState["StationaryMargins"];
                return oObj != null ? (StationaryMargins)oObj : StationaryMargins.No;
			}
			set 
			{
                ViewState["StationaryMargins"] = value;
				// Stationary margins need a fixed table layout, so any value other than No forces
				// it.
				if ( value != StationaryMargins.No )
					this.TableLayout = TableLayout.Fixed;
			}
		}

		/// <summary>
		/// Makes the Grid readonly
		/// This Property will turn off all type of updating, addnewing and deleting
		/// </summary>
		[
		DefaultValue(Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet),
		NotifyParentPropertyAttribute(true),
		LocalizedDescriptionAttribute("LD_UltraGridLayout_P_ReadOnly"),
		LocalizedCategory("LC_Data")
		]
		public ReadOnly ReadOnly
		{
			get
			{
                object o = ViewState["ReadOnly"];
                return o != null ? (ReadOnly)o : ReadOnly.NotSet ;
			}
			set
			{
                // Setting any value other than NotSet turns off everything that allows editing.
                // Bands and columns go back to NotSet so they inherit the now read-only defaults.
                ViewState["ReadOnly"] = value;
				if(value != Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet)
				{
					//Bands
					if(this.Grid != null && this.Grid.Browser == BrowserLevel.Xml)
						this.Grid.Browser = BrowserLevel.Auto;
					if(this.LoadOnDemand != LoadOnDemand.NotSet)
						this.LoadOnDemand = LoadOnDemand.NotSet;

					// Grouping is switched to a hierarchical view, because the ViewType setter
					// refuses OutlookGroupBy while ReadOnly is set.
					if(this.ViewType == ViewType.OutlookGroupBy)
						this.ViewType = ViewType.Hierarchical;
					//UltraGridLayout
					if(this.AllowUpdateDefault == AllowUpdate.Yes || this.AllowUpdateDefault == AllowUpdate.RowTemplateOnly)
						this.AllowUpdateDefault = AllowUpdate.No;
					if(this.AddNewBox.Hidden == false)
						this.AddNewBox.Hidden = true;
					if(this.AddNewRowDefault.Visible == AddNewRowVisible.Yes)
						this.AddNewRowDefault.Visible = AddNewRowVisible.No;

					for(int i = 0; i < this.Bands.Count; i++)
					{
						if(this.Bands[i].AllowUpdate == AllowUpdate.Yes || this.Bands[i].AllowUpdate == AllowUpdate.RowTemplateOnly)
							this.Bands[i].AllowUpdate = AllowUpdate.NotSet;
						if(this.Bands[i].AddNewRow.Visible == AddNewRowVisible.Yes)
							this.Bands[i].AddNewRow.Visible = AddNewRowVisible.NotSet;
						for(int j = 0; j < this.Bands[i].Columns.Count; j++)
						{
							if(this.Bands[i].Columns[j].AllowUpdate == AllowUpdate.Yes || this.Bands[i].Columns[j].AllowUpdate == AllowUpdate.RowTemplateOnly)
								this.Bands[i].Columns[j].AllowUpdate = AllowUpdate.NotSet;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the default border collapse mode of the tables.
		/// When fixed headers are used the borders are always separate.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		LocalizedCategory("LC_Appearance"),
		DefaultValue(BorderCollapse.Collapse),
		LocalizedDescription("LD_UltraGridLayout_P_BorderCollapseDefault")
		]
		public BorderCollapse BorderCollapseDefault
		{
			get
			{
				object o = ViewState["BorderCollapseDefault"];
				return o != null ? (BorderCollapse)o : BorderCollapse.Collapse;
			}
			set
			{
				// With fixed headers the borders are forced to Separate, whatever value is passed
				// in.
				if(this.UseFixedHeaders)
				{
					ViewState["BorderCollapseDefault"] = BorderCollapse.Separate;
					return;
				}
				ViewState["BorderCollapseDefault"] = value;
			}
		}

		/// <summary>
		/// The default style of the row expansion area.
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraGridLayout_P_RowExpAreaStyleDefault"),
		DefaultValue(null)
		]
		public GridItemStyle RowExpAreaStyleDefault
		{
			get
			{
                if (this.rowExpAreaStyleDefault == null)
                    this.rowExpAreaStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.rowExpAreaStyleDefault;
			}
			set
			{
				this.rowExpAreaStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle RowExpAreaStyleMerged
		{
			get
			{
				if(this.rowExpAreaStyleMerged == null)
				{
					this.rowExpAreaStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasRowExpAreaStyleDefault)
						this.rowExpAreaStyleMerged.CopyFrom(this.RowExpAreaStyleDefault);
					if(this.MergeStyles)
					{
						this.rowExpAreaStyleMerged.MergeWith(this.HeaderStyleMerged, "background;padding");
					}

					// widen the padding by the header's left border
					if(this.HeaderStyleMerged.HasBorderDetails && !this.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
					{
						if(this.rowExpAreaStyleMerged.Padding.Left.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderDetails.WidthLeft;
						else
							this.rowExpAreaStyleMerged.Padding.Left = Unit.Pixel((int)(this.rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderDetails.WidthLeft.Value));
					}
					else if(!this.HeaderStyleMerged.BorderWidth.IsEmpty)
					{
						if(this.rowExpAreaStyleMerged.Padding.Left.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderWidth;
						else
							this.rowExpAreaStyleMerged.Padding.Left = Unit.Pixel((int)(this.rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderWidth.Value));
					}

					// widen the padding by the header's right border
					if(this.HeaderStyleMerged.HasBorderDetails && !this.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
					{
						if(this.rowExpAreaStyleMerged.Padding.Right.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderDetails.WidthRight;
						else
							this.rowExpAreaStyleMerged.Padding.Right = Unit.Pixel((int)(this.rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderDetails.WidthRight.Value));
					}
					else if(!this.HeaderStyleMerged.BorderWidth.IsEmpty)
					{
						if(this.rowExpAreaStyleMerged.Padding.Right.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderWidth;
						else
							this.rowExpAreaStyleMerged.Padding.Right = Unit.Pixel((int)(this.rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderWidth.Value));
					}
				}
				return this.rowExpAreaStyleMerged;
			}
			set
			{
				this.rowExpAreaStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Gets or sets whether columns are generated automatically from the data source.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		NotifyParentPropertyAttribute(true),
		DefaultValue(true),
		LocalizedDescription("LD_UltraGridLayout_P_AutoGenerateColumns")
		]
		public bool AutoGenerateColumns
		{
			get
			{
				object oObj = ViewState["AutoGenerateColumns"];
				return oObj == null || (bool)oObj;
			}
			set
			{
				ViewState["AutoGenerateColumns"] = value;
			}
		}

		/// <summary>
		/// Gets or sets how rows are loaded on demand.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		LocalizedCategory("LC_Behavior"),
		DefaultValue(Infragistics.WebUI.UltraWebGrid.LoadOnDemand.NotSet),
		LocalizedDescription("LD_UltraGridLayout_P_LoadOnDemand")
		]
		public LoadOnDemand LoadOnDemand
		{
			get
			{
				object o = ViewState["LoadOnDemand"];
				return o != null ? (LoadOnDemand)o : LoadOnDemand.NotSet;
			}
			set
			{
				// While ReadOnly is set, only NotSet is accepted. Xml load on demand also needs
				// the Xml browser level, unless no grid is attached.
				if(this.ReadOnly == Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet || value == LoadOnDemand.NotSet)
				{
					if(value == LoadOnDemand.Xml && this.Grid != null && this.Grid.Browser != BrowserLevel.Xml)
						return;
					ViewState["LoadOnDemand"] = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether Xml load on demand requests are synchronous.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		NotifyParentPropertyAttribute(true),
		DefaultValue(Infragistics.WebUI.UltraWebGrid.XmlLoadOnDemandType.Synchronous),
		LocalizedDescription("LD_UltraGridLayout_P_XmlLoadOnDemandType")
		]
		public XmlLoadOnDemandType XmlLoadOnDemandType
		{
			get
			{
				object o = ViewState["XmlLoadOnDemandType"];
				return o != null ? (XmlLoadOnDemandType)o : XmlLoadOnDemandType.Synchronous;
			}
			set
			{
				ViewState["XmlLoadOnDemandType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets when the scroll bars are shown.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ScrollBar"),
		DefaultValue(Infragistics.WebUI.UltraWebGrid.ScrollBar.Auto)
		]
		public ScrollBar ScrollBar
		{
			get
			{
				object o = ViewState["ScrollBar"];
				return o != null ? (ScrollBar)o : ScrollBar.Auto;
			}
			set
			{
				ViewState["ScrollBar"] = value;
			}
		}

		/// <summary>
		/// Gets or sets which scroll bars are shown.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_ScrollBarView"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue(Infragistics.WebUI.UltraWebGrid.ScrollBarView.Both)
		]
		public ScrollBarView ScrollBarView
		{
			get
			{
				object o = ViewState["ScrollBarView"];
				return o != null ? (ScrollBarView)o : ScrollBarView.Both;
			}
			set
			{
				ViewState["ScrollBarView"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the message shown when there are no rows.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue(noDataMessage),
		LocalizedDescription("LD_UltraGridLayout_P_NoDataMessage"),
		NotifyParentPropertyAttribute(true)
		]
		public string NoDataMessage
		{
			get
			{
				object o = ViewState["NoDataMessage"];
				return o != null ? (string)o : noDataMessage;
			}
			set
			{
				ViewState["NoDataMessage"] = value;
			}
		}

		/// <summary>
		/// Determines if the Strings object has been created.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasStrings
		{
			get { return (this.strings != null); }
		}

		/// <summary>
		/// Gets or sets the texts used by the grid.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridLayout_P_Strings"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		NotifyParentPropertyAttribute(true),
		LocalizedCategory("LC_Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public Strings Strings
		{
			get
			{
				if(this.strings == null)
				{
					this.strings = new Strings();
					this.strings.lo = this;
					if(this.IsTrackingViewState)
						((IStateManager)this.strings).TrackViewState();
				}
				return this.strings;
			}
			set
			{
				this.strings = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the grid is rendered in an accessible way.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_Section508Compliant"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue(false)
		]
		public bool Section508Compliant
		{
			get
			{
				object oObj = ViewState["Section508Compliant"];
				return oObj != null && (bool)oObj;
			}
			set
			{
				ViewState["Section508Compliant"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the direction the tab key moves in.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridLayout_P_TabDirection"),
		LocalizedCategory("LC_Behavior"),
		DefaultValue(Infragistics.WebUI.UltraWebGrid.TabDirection.LeftToRight),
		NotifyParentPropertyAttribute(true)
		]
		public TabDirection TabDirection
		{
			get
			{
				object o = ViewState["TabDirection"];
				return o != null ? (TabDirection)o : TabDirection.LeftToRight;
			}
			set
			{
				ViewState["TabDirection"] = value;
			}
		}

		/// <summary>
		/// Gets the changes made on the client.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public StateChanges StateChanges
		{
			get
			{
				if(this.stateChanges == null)
					this.stateChanges = new StateChanges();
				return this.stateChanges;
			}
		}

		/// <summary>
		/// Gets or sets the vertical scroll offset.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public int ScrollTop
		{
			get
			{
				return this.scrollTop;
			}
			set
			{
				this.scrollTop = value;
				// Scrolling back to the top also resets the grid's start row and start index.
				if(value == 0 && this.Grid != null)
				{
					this.Grid.rowToStart = 0;
					this.Grid.indexToStart = 0;
				}
			}
		}

		/// <summary>
		/// Gets or sets the horizontal scroll offset.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int ScrollLeft
		{
			get
			{
				return this.scrollLeft;
			}
			set
			{
				this.scrollLeft = value;
			}
		}

		/// <summary>
		/// Gets or sets whether fixed headers are used.
		/// Turning them on makes the table layout fixed and the borders separate.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraGridLayout_P_UseFixedHeaders"),
		NotifyParentPropertyAttribute(true),
		DefaultValue(false)
		]
		public bool UseFixedHeaders
		{
			get
			{
				object oObj = ViewState["UseFixedHeaders"];
				return oObj != null && (bool)oObj;
			}
			set
			{
				ViewState["UseFixedHeaders"] = value;
				if(value)
				{
					if(this.TableLayout != TableLayout.Fixed)
						this.TableLayout = TableLayout.Fixed;
					if(this.BorderCollapseDefault != BorderCollapse.Separate)
						this.BorderCollapseDefault = BorderCollapse.Separate;
					for(int i = 0; i < this.Bands.Count; i++)
					{
						UltraGridBand band = this.Bands[i];
						if(band.BorderCollapse == BorderCollapse.Collapse)
							band.BorderCollapse = BorderCollapse.NotSet;
						// When the first column's header is fixed and a fixed cell style exists,
						// row selection optimisation is turned off for that band.
						if(band.HasFixedCellStyle || this.HasFixedCellStyleDefault)
						{
							if(band.Columns.Count > 0 && band.Columns[0].Header.Fixed)
								band.OptSelectRow = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the default indicator shown in headers that can be fixed.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridLayout_P_FixedHeaderIndicatorDefault"),
		NotifyParentPropertyAttribute(true),
		DefaultValue(typeof(FixedHeaderIndicator), "None")
		]
		public FixedHeaderIndicator FixedHeaderIndicatorDefault
		{
			get
			{
				object o = ViewState["FixedHeaderIndicatorDefault"];
				return o != null ? (FixedHeaderIndicator)o : FixedHeaderIndicator.None;
			}
			set
			{
				ViewState["FixedHeaderIndicatorDefault"] = value;
			}
		}

		/// <summary>
		/// The default style of the fixed cells.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Styles"),
		DefaultValue(null),
		LocalizedDescription("LD_UltraGridLayout_P_FixedCellStyleDefault")
		]
		public GridItemStyle FixedCellStyleDefault
		{
			get
			{
				// The fixed styles are not created on demand while allowStyleCreation is false, so
				// these getters can return null.
				if(this.fixedCellStyleDefault == null && this.allowStyleCreation)
					this.fixedCellStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.fixedCellStyleDefault;
			}
			set
			{
				this.fixedCellStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle FixedCellStyleMerged
		{
			get
			{
				if(this.fixedCellStyleMerged == null)
				{
					this.fixedCellStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasFixedCellStyleDefault)
						this.fixedCellStyleMerged.CopyFrom(this.FixedCellStyleDefault);
					if(this.MergeStyles)
						this.fixedCellStyleMerged.MergeWith(this.RowStyleMerged);
				}
				return this.fixedCellStyleMerged;
			}
			set
			{
				this.fixedCellStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// The default style of the fixed headers.
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		DefaultValue(null),
		LocalizedDescription("LD_UltraGridLayout_P_FixedHeaderStyleDefault")
		]
		public GridItemStyle FixedHeaderStyleDefault
		{
			get
			{
				if(this.fixedHeaderStyleDefault == null && this.allowStyleCreation)
					this.fixedHeaderStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.fixedHeaderStyleDefault;
			}
			set
			{
				this.fixedHeaderStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle FixedHeaderStyleMerged
		{
			get
			{
				if(this.fixedHeaderStyleMerged == null)
				{
					this.fixedHeaderStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasFixedHeaderStyleDefault)
						this.fixedHeaderStyleMerged.CopyFrom(this.FixedHeaderStyleDefault);
					if(this.MergeStyles)
						this.fixedHeaderStyleMerged.MergeWith(this.HeaderStyleMerged);
				}
				return this.fixedHeaderStyleMerged;
			}
			set
			{
				this.fixedHeaderStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// The default style of the fixed footers.
		/// </summary>
		[
		DefaultValue(null),
		LocalizedDescription("LD_UltraGridLayout_P_FixedFooterStyleDefault"),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		public GridItemStyle FixedFooterStyleDefault
		{
			get
			{
				if(this.fixedFooterStyleDefault == null && this.allowStyleCreation)
					this.fixedFooterStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
				return this.fixedFooterStyleDefault;
			}
			set
			{
				this.fixedFooterStyleDefault = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle FixedFooterStyleMerged
		{
			get
			{
				if(this.fixedFooterStyleMerged == null)
				{
					this.fixedFooterStyleMerged = new GridItemStyle(this.Grid);
					if(this.HasFixedFooterStyleDefault)
						this.fixedFooterStyleMerged.CopyFrom(this.FixedFooterStyleDefault);
					if(this.MergeStyles)
						this.fixedFooterStyleMerged.MergeWith(this.FixedHeaderStyleMerged);
				}
				return this.fixedFooterStyleMerged;
			}
			set
			{
				this.fixedFooterStyleMerged = value;
				if(value != null)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Determines if the fixed cell style has been created.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasFixedCellStyleDefault
		{
			get { return (this.fixedCellStyleDefault != null); }
		}

		/// <summary>
		/// Determines if the fixed header style has been created.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasFixedHeaderStyleDefault
		{
			get { return (this.fixedHeaderStyleDefault != null); }
		}

		/// <summary>
		/// Determines if the fixed footer style has been created.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasFixedFooterStyleDefault
		{
			get { return (this.fixedFooterStyleDefault != null); }
		}

		/// <summary>
		/// Gets or sets how the columns next to fixed columns scroll.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridLayout_P_FixedColumnScrollType"),
		NotifyParentPropertyAttribute(true),
		DefaultValue(typeof(FixedColumnScrollType), "Pixel")
		]
		public FixedColumnScrollType FixedColumnScrollType
		{
			get
			{
				object o = ViewState["FixedColumnScrollType"];
				return o != null ? (FixedColumnScrollType)o : FixedColumnScrollType.Pixel;
			}
			set
			{
				ViewState["FixedColumnScrollType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets whether grouped columns are hidden by default.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridLayout_P_GroupByColumnsHiddenDefault"),
		DefaultValue(typeof(GroupByColumnsHidden), "Yes"),
		NotifyParentPropertyAttribute(true)
		]
		public GroupByColumnsHidden GroupByColumnsHiddenDefault
		{
			get
			{
				object o = ViewState["GroupByColumnsHiddenDefault"];
				return o != null ? (GroupByColumnsHidden)o : GroupByColumnsHidden.Yes;
			}
			set
			{
				ViewState["GroupByColumnsHiddenDefault"] = value;
			}
		}

        /// <summary>
        /// Gets or sets whether stationary margins are used in the OutlookGroupBy view.
        /// </summary>
		[
		DefaultValue(false),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_UltraGridLayout_P_StationaryMarginsOutlookGroupBy")
		]
		public bool StationaryMarginsOutlookGroupBy
		{
			get 
			{ 
				object oObj = ViewState["StationaryMarginsOutlookGroupBy"];
                return oObj != null && (bool)oObj;
			}
			set 
			{
                ViewState["StationaryMarginsOutlookGroupBy"] = value;
			}
		}

		/// <summary>
		/// The default values under which to display the AddNewRow feature.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DefaultValue(null),
		LocalizedDescription("LD_UltraGridLayout_P_AddNewRowDefault"),
		NotifyParentPropertyAttribute(true)
		]
		public AddNewRow AddNewRowDefault
		{
			get
			{
				if(this.addNewRow == null)
				{
					this.addNewRow = new AddNewRow();
					this.addNewRow.Layout = this;
					if(this.IsTrackingViewState) 
						((IStateManager)(this.addNewRow)).TrackViewState();
				}
				return this.addNewRow;
			}
		}

		/// <summary>
		/// Given that you are server side binding your data.
		/// Use this property to find out how many rows to actually grab off the server.  
		/// If -1, there are not extra rows to bind.
		/// </summary>
		[
		DefaultValue(-1),
		Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal int RowsCountBound
		{
			get{return this.Grid == null ? -1 : this.Grid.rowToStart;}
		}
		/// <summary>
		/// Given that this is your record number, use this property to find out how many rows to actually grab off the server.
		/// If -1, there are no extra rows to bind.
		/// </summary>
		[
		DefaultValue(-1),
		Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal int RowsCountToBind
		{
			get{return this.Grid == null ? -1 : this.Grid.serverRowsLength;}
			set{if(this.Grid != null) this.Grid.serverRowsLength     = value;}
		}

		/// <summary>
		/// Restores the layout from a string.
		/// since 4.0
		/// </summary>
		/// <param name="xmlString"></param>
		public void LoadLayout(string xmlString) 
		{ 
			this.LoadLayout(xmlString, true, true, true, true);
		}

		/// <summary>
		/// Restores the layout from a string
		/// since 4.0
		/// </summary>
		/// <param name="xmlString"></param>
		public void LoadLayout(string xmlString, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData) 
		{ 
			// Reads the string as a whole document with no external resolver, so external entities
			// in the layout XML are not fetched.
			XmlTextReader x = new XmlTextReader(xmlString, XmlNodeType.Document, null);
			x.XmlResolver = null;
			this.LoadLayout(x, bReadStyles, bReadBehaviors, bReadColumns, bReadData);
			x.Close();
		}

		/// <summary>
		/// Restores the layout from an Xml document.
		/// Same as LoadLayout(xmlReader, true, true, true, true)
		/// since 4.0
		/// </summary>
		/// <param name="xmlReader"></param>
		public void LoadLayout(XmlTextReader xmlReader) 
		{
			this.LoadLayout(xmlReader, true, true, true, true);
		}

		/// <summary>
		/// Restores the layout from an Xml document.
		/// <seealso cacheparam="SaveLayout Method" />
		/// since 4.0
		/// </summary>
		/// <param name="xmlReader"></param>
		public void LoadLayout(XmlTextReader xmlReader, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData) 
		{
			XmlRead xr = new XmlRead();
			xr.LoadLayout(this, xmlReader, bReadStyles, bReadBehaviors, bReadColumns, bReadData);
		}

		/// <summary>
		/// Saves the entire layout object to a file with the selected filename.
		/// Same as SaveLayout(filename, true, true, true, true).
		/// since 4.0
		/// </summary>
		/// <param name="filename"></param>
		public void SaveLayout(string filename) 
		{
			this.SaveLayout(filename, true, true, true, true);
		}

		/// <summary>
		/// Saves the layout to a file.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="bWriteStyles"></param>
		/// <param name="bWriteBehaviors"></param>
		/// <param name="bWriteColumns"></param>
		/// <param name="bWriteData"></param>
		/// <seealso cacheparam="LoadLayout Method" />
		/// <seealso cacheparam="LoadLayout(Xmlsnippet)" />
		public void SaveLayout(string filename, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData) 
		{
			// Create an XML text writer with a file name.
			XmlTextWriter x = new XmlTextWriter(filename, null);
			this.SaveLayout(x, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
			x.Close();
		}

		/// <summary>
		/// Saves the layout to a string.
		/// Same as SaveLayout(true, true, true, true)
		/// <seealso cacheparam="LoadLayout"/>
		/// <since 4.0 />
		/// </summary>
		public string SaveLayout() 
		{
			return this.SaveLayout(true, true, true, true);

		}
		/// <summary>
		/// Saves the layout to a string.
		/// <seealso cacheparam="LoadLayout"/>
		/// <since 4.0 />
		/// </summary>
		/// <param name="bWriteStyles"></param>
		/// <param name="bWriteBehaviors"></param>
		/// <param name="bWriteColumns"></param>
		/// <param name="bWriteData"></param>
		public string SaveLayout(bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData) 
		{
			Stream stream = null;				//we write to the stream
			StreamWriter sw = null;		    	//for reading again
			StreamReader sr = null;

			XmlTextWriter xmlTextWriter = null;			                //to convert to a string
			
			stream = new MemoryStream();	//doesn't write anywhere
			sw = new StreamWriter(stream);	//for writing to the stream
			
			xmlTextWriter = new XmlTextWriter(sw);	//to decode the streams


			this.SaveLayout(xmlTextWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
			

			// The writer is flushed and the stream rewound to the start before reading, otherwise
			// the reader would see no data.
			xmlTextWriter.Flush();
			//set the position to the beginning, since we read from there
			stream.Seek(0, SeekOrigin.Begin);
			//then we create the string
			sr = new StreamReader(stream);
			//to write from memorystream to the file
			string fromstream = sr.ReadToEnd();
			xmlTextWriter.Close();
			stream.Close();

			return fromstream;	//return xml string    
		}
		/// <summary>
		/// Write the UltraWebGrid out to an XML document
		/// <seealso cacheparam="LoadLayout"/>
		/// <since 4.0 />
		/// </summary>
		/// <param name="xmlWriter"></param>
		public void SaveLayout(XmlTextWriter xmlWriter) 
		{ 
			this.SaveLayout(xmlWriter, true, true, true, true);
		}

		/// <summary>
		/// Writes the UltraWebGrid to an XML document.
		/// <seealso cacheparam="LoadLayout"/>
		/// <since 4.0 />
		/// </summary>
		/// <param name="xmlWriter"></param>
		/// <param name="bWriteStyles"></param>
		/// <param name="bWriteBehaviors"></param>
		/// <param name="bWriteColumns"></param>
		/// <param name="bWriteData"></param>
		public void SaveLayout(XmlTextWriter xmlWriter, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData) 
		{
			XmlWrite xw = new XmlWrite();
			xw.SaveLayout(this, xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
		}


		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public override string ToString() 
		{
			return "";
		}


		/// <summary>
		/// Resets all style properties back to their default values.
		/// <seealso cacheparam="LoadLayout" />
		/// </summary>
		public void Reset()
		{
			this._viewState = null;
			
			if(this.HasActivationObject)
				this.ActivationObject.Reset();
			if(this.HasAddNewBox)
				this.AddNewBox.Reset();
			if(this.HasAddNewRow)
				this.AddNewRowDefault.Reset();	
			if(this.HasEditCellStyleDefault)
				this.EditCellStyleDefault.Reset();
			if(this.HasFooterStyleDefault)
				this.FooterStyleDefault.Reset();
			if(this.HasFrameStyle)
				this.FrameStyle.Reset();
			this.GroupByBox.Reset();
			if(this.HasGroupByRowStyleDefault)
				this.GroupByRowStyleDefault.Reset();
			if(this.HasHeaderStyleDefault)
				this.HeaderStyleDefault.Reset();
			if(this.HasImageUrls)
				this.ImageUrls.Reset();
			this.Pager.Reset();
			if(this.HasRowAlternateStyleDefault)
				this.RowAlternateStyleDefault.Reset();
			if(this.HasRowSelectorStyleDefault)
				this.RowSelectorStyleDefault.Reset();
			if(this.HasRowStyleDefault)
				this.RowStyleDefault.Reset();
			if(this.HasRowExpAreaStyleDefault)
				this.RowExpAreaStyleDefault.Reset();
			if(this.HasSelectedGroupByRowStyleDefault)
				this.SelectedGroupByRowStyleDefault.Reset();
			if(this.HasSelectedHeaderStyleDefault)
				this.SelectedHeaderStyleDefault.Reset();
			if(this.HasSelectedRowStyleDefault)
				this.SelectedRowStyleDefault.Reset();	
			if(this.HasStrings)
				this.Strings.Reset();
			if(this.HasFixedCellStyleDefault)
				this.FixedCellStyleDefault.Reset();
			if(this.HasFixedHeaderStyleDefault)
				this.FixedHeaderStyleDefault.Reset();
			if(this.HasFixedFooterStyleDefault)
				this.FixedFooterStyleDefault.Reset();	
		}

		/// <summary>
		/// This method creates a new LayoutTemplate that is equivalent to the current
		/// LayoutTemplate
		/// </summary>
		public UltraGridLayout Clone()
		{
			UltraGridLayout layout = new UltraGridLayout();
			layout.CopyFrom(this);
			return layout;
		}
        /// <summary>
        /// This method copies the specified LayoutTemplate to the current LayoutTemplate and return the current LayoutTemplate
        /// </summary>
		public UltraGridLayout CopyFrom(UltraGridLayout passin)
		{
			// Copying a layout onto itself returns at once, because the resets below would
			// otherwise wipe the source before it is read.
			if(passin == this)
				return this;

			this.Grid = passin.Grid;
			this.ActivationObject.CopyFrom(passin.ActivationObject);
			// Each style or child object on this layout is reset before copying, so values the
			// source lacks do not survive from the old state.
			if (this.HasAddNewBox)
				this.AddNewBox.Reset();
			if (passin.HasAddNewBox)
				this.AddNewBox.CopyFrom(passin.AddNewBox);
			if (this.HasAddNewRow)
				this.AddNewRowDefault.Reset();
			if (passin.HasAddNewRow)
				this.AddNewRowDefault.CopyFrom(passin.AddNewRowDefault);
			this.AllowRowNumberingDefault = passin.AllowRowNumberingDefault;
			this.AllowAddNewDefault = passin.AllowAddNewDefault;
			this.AllowColSizingDefault = passin.AllowColSizingDefault;
			this.AllowDeleteDefault = passin.AllowDeleteDefault;
			this.AllowSortingDefault = passin.AllowSortingDefault;
			this.AllowUpdateDefault = passin.AllowUpdateDefault;
			this.CellClickActionDefault = passin.CellClickActionDefault;
			this.CellPaddingDefault = passin.CellPaddingDefault;
			this.CellSpacingDefault = passin.CellSpacingDefault;
			this.ClientSideEvents.CopyFrom(passin.ClientSideEvents);
			this.ColFootersVisibleDefault = passin.ColFootersVisibleDefault;
			this.ColHeadersVisibleDefault = passin.ColHeadersVisibleDefault;
			this.ColWidthDefault = passin.ColWidthDefault;
			if (this.HasEditCellStyleDefault)
				this.EditCellStyleDefault.Reset();
			if (passin.HasEditCellStyleDefault)
				this.EditCellStyleDefault.CopyFrom(passin.EditCellStyleDefault);
			this.EnableInternalRowsManagement = passin.EnableInternalRowsManagement;
			this.AllowColumnMovingDefault = passin.AllowColumnMovingDefault;
			this.ExpandableDefault = passin.ExpandableDefault;
			if (this.HasFooterStyleDefault)
				this.FooterStyleDefault.Reset();
			if (passin.HasFooterStyleDefault)
				this.FooterStyleDefault.CopyFrom(passin.FooterStyleDefault);
			if (this.HasFrameStyle)
				this.FrameStyle.Reset();
			if (passin.HasFrameStyle)
				this.FrameStyle.CopyFrom(passin.FrameStyle);
			this.GridLinesDefault = passin.GridLinesDefault;
			this.GroupByBox.CopyFrom(passin.GroupByBox);
			this.GroupByRowDescriptionMaskDefault = passin.GroupByRowDescriptionMaskDefault;
			if (this.HasGroupByRowStyleDefault)
				this.GroupByRowStyleDefault.Reset();
			if (passin.HasGroupByRowStyleDefault)
				this.GroupByRowStyleDefault.CopyFrom(passin.GroupByRowStyleDefault);
			this.HeaderClickActionDefault = passin.HeaderClickActionDefault;
			if (this.HasHeaderStyleDefault)
				this.HeaderStyleDefault.Reset();
			if (passin.HasHeaderStyleDefault)
				this.HeaderStyleDefault.CopyFrom(passin.HeaderStyleDefault);
			this.ImageUrls.CopyFrom(passin.ImageUrls);
			this.IndentationDefault = passin.IndentationDefault;
			this.JavaScriptFileName = passin.JavaScriptFileName;
			this.JavaScriptFileNameCommon = passin.JavaScriptFileNameCommon;
			this.MergeStyles = passin.MergeStyles;
			this.NullTextDefault = passin.NullTextDefault;
			this.Pager.CopyFrom(passin.Pager);
			if (this.HasRowAlternateStyleDefault)
				this.RowAlternateStyleDefault.Reset();
			if (passin.HasRowAlternateStyleDefault)
				this.RowAlternateStyleDefault.CopyFrom(passin.RowAlternateStyleDefault);
			this.RowHeightDefault = passin.RowHeightDefault;
			this.RowSelectorsDefault = passin.RowSelectorsDefault;
			if (this.HasRowSelectorStyleDefault)
				this.RowSelectorStyleDefault.Reset();
			if (passin.HasRowSelectorStyleDefault)
				this.RowSelectorStyleDefault.CopyFrom(passin.RowSelectorStyleDefault);
			this.RowSizingDefault = passin.RowSizingDefault;
			if (this.HasRowStyleDefault)
				this.RowStyleDefault.Reset();
			if (this.HasRowExpAreaStyleDefault)
				this.RowExpAreaStyleDefault.Reset();
			if (passin.HasRowStyleDefault)
				this.RowStyleDefault.CopyFrom(passin.RowStyleDefault);
			if (passin.HasRowExpAreaStyleDefault)
				this.RowExpAreaStyleDefault.CopyFrom(passin.RowExpAreaStyleDefault);
			if (this.HasSelectedGroupByRowStyleDefault)
				this.SelectedGroupByRowStyleDefault.Reset();
			if (passin.HasSelectedGroupByRowStyleDefault)
				this.SelectedGroupByRowStyleDefault.CopyFrom(passin.SelectedGroupByRowStyleDefault);
			if (this.HasSelectedHeaderStyleDefault)
				this.SelectedHeaderStyleDefault.Reset();
			if (passin.HasSelectedHeaderStyleDefault)
				this.SelectedHeaderStyleDefault.CopyFrom(passin.SelectedHeaderStyleDefault);
			if (this.HasSelectedRowStyleDefault)
				this.SelectedRowStyleDefault.Reset();
			if (passin.HasSelectedRowStyleDefault)
				this.SelectedRowStyleDefault.CopyFrom(passin.SelectedRowStyleDefault);
			this.SelectTypeCellDefault = passin.SelectTypeCellDefault;
			this.SelectTypeColDefault = passin.SelectTypeColDefault;
			this.SelectTypeRowDefault = passin.SelectTypeRowDefault;
			this.TableLayout = passin.TableLayout;
			this.ViewType = passin.ViewType;
			this.StationaryMargins = passin.StationaryMargins;
			this.CompactRendering = passin.CompactRendering;
			this.ReadOnly = passin.ReadOnly;
			this.BorderCollapseDefault = passin.BorderCollapseDefault;
			this.AutoGenerateColumns = passin.AutoGenerateColumns;
			this.LoadOnDemand = passin.LoadOnDemand;
			this.ScrollBar = passin.ScrollBar;
			this.ScrollBarView = passin.ScrollBarView;
			this.NoDataMessage = passin.NoDataMessage;
			this.Strings.CopyFrom(passin.Strings);
			if (this.HasFixedCellStyleDefault)
				this.FixedCellStyleDefault.Reset();
			if (passin.HasFixedCellStyleDefault)
				this.FixedCellStyleDefault.CopyFrom(passin.FixedCellStyleDefault);
			if (this.HasFixedHeaderStyleDefault)
				this.FixedHeaderStyleDefault.Reset();
			if (passin.HasFixedHeaderStyleDefault)
				this.FixedHeaderStyleDefault.CopyFrom(passin.FixedHeaderStyleDefault);
			if (this.HasFixedFooterStyleDefault)
				this.FixedFooterStyleDefault.Reset();
			if (passin.HasFixedFooterStyleDefault)
				this.FixedFooterStyleDefault.CopyFrom(passin.FixedFooterStyleDefault);
			this.FixedHeaderIndicatorDefault = passin.FixedHeaderIndicatorDefault;
			this.FixedColumnScrollType = passin.FixedColumnScrollType;
			// UseFixedHeaders is set after TableLayout and BorderCollapseDefault because turning
			// it on forces both of them.
			this.UseFixedHeaders = passin.UseFixedHeaders;
			this.GroupByColumnsHiddenDefault = passin.GroupByColumnsHiddenDefault;

			// copying bands
			this.bands = new BandsCollection();
			this.bands.Lo = this;
			for(int i = 0; i < passin.Bands.Count; i++)
			{
				Bands.Add(new UltraGridBand(this.IsTrackingViewState));
				Bands[i].CopyFrom( passin.Bands[i] );
			}

			// copy rows
			this.rows = new RowsCollection(this.IsTrackingViewState);
			// This indexes Bands[0], so the source layout must have at least one band or the copy
			// throws.
			this.rows.Band = Bands[0];
			for(int i = 0; i < passin.Rows.Count; i++)
			{
				Rows.Add(new UltraGridRow(this.IsTrackingViewState), true, false);
				Rows[i].CopyFrom(passin.Rows[i]);
			}

            //SelectedCells
            this.selectedCells = new SelectedCellsCollection();
            for (int i = 0; i < passin.SelectedCells.Count; i++)
            {
                // The selected cell's row is mapped to the new tree by position: first count its
                // depth, then fill an index path from the root down.
                int count = 1;
                UltraGridCell pcell = passin.SelectedCells[i];
                UltraGridRow prow = pcell.Row;
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    count++;
                }

                int[] parentIndices = new int[count];
                prow = pcell.Row;
                // The array is filled from the end so that parentIndices[0] is the top-level row's
                // index. For example, a row at index 2 under a top-level row at index 5 gives {5,
                // 2}.
                parentIndices[--count] = prow.Index;
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    parentIndices[--count] = prow.Index;
                }

                RowsCollection crows = this.Rows;
                for (int j = 0; j < parentIndices.Length; j++)
                {
                    prow = crows[parentIndices[j]];
                    crows = prow.Rows;
                }
                // The cell is picked by its position in the source SelectedCells collection, not
                // by its column index, so the copy relies on how that collection's index()
                // behaves.
                this.SelectedCells.Add(prow.Cells[passin.SelectedCells.index(pcell)]);
            }

            //SelectedColumns
            this.selectedColumns = new SelectedColsCollection();
            for (int i = 0; i < passin.SelectedColumns.Count; i++)
                this.SelectedColumns.Add(this.Bands[passin.SelectedColumns[i].Band.Index].Columns[passin.SelectedColumns[i].Index]);

            //SelectedRows
            this.selectedRows = new SelectedRowsCollection();
            for (int i = 0; i < passin.SelectedRows.Count; i++)
            {
                int count = 1;
                UltraGridRow prow = passin.SelectedRows[i];
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    count++;
                }

                int[] parentIndices = new int[count];
                prow = passin.SelectedRows[i];
                parentIndices[--count] = prow.Index;
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    parentIndices[--count] = prow.Index;
                }

                RowsCollection crows = this.Rows;
                for (int j = 0; j < parentIndices.Length; j++)
                {
                    prow = crows[parentIndices[j]];
                    crows = prow.Rows;
                }

                this.SelectedRows.Add(prow);
            }

            // setting some default items
            if (passin.ActiveCell != null)
            {
                int count = 1;
                UltraGridRow prow = passin.ActiveCell.Row;
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    count++;
                }

                int[] parentIndices = new int[count];
                prow = passin.ActiveCell.Row;
                parentIndices[--count] = prow.Index;
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    parentIndices[--count] = prow.Index;
                }

                RowsCollection crows = this.Rows;
                for (int j = 0; j < parentIndices.Length; j++)
                {
                    prow = crows[parentIndices[j]];
                    crows = prow.Rows;
                }

                // The active cell wins over the active row; the ActiveCell setter clears activeRow
                // anyway.
                this.ActiveCell = prow.Cells[passin.ActiveCell.Column.Index];
            }
            else if (passin.ActiveRow != null)
            {
                int count = 1;
                UltraGridRow prow = passin.ActiveRow;
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    count++;
                }

                int[] parentIndices = new int[count];
                prow = passin.ActiveRow;
                parentIndices[--count] = prow.Index;
                while (prow.ParentRow != null)
                {
                    prow = prow.ParentRow;
                    parentIndices[--count] = prow.Index;
                }

                RowsCollection crows = this.Rows;
                for (int j = 0; j < parentIndices.Length; j++)
                {
                    prow = crows[parentIndices[j]];
                    crows = prow.Rows;
                }

                this.ActiveRow = prow;
            }

			return this;
		}

		/// <summary>
		/// Restores the active row from its serialized position.
		/// </summary>
		internal void	RestoreActiveRow()
		{
			if( this.serActiveRowString.Length > 0 )
			{
                // The first character of the stored path is dropped before splitting, and the rest
                // holds row indices joined by "_".
                string activeRow = this.serActiveRowString.Substring(1);
				string [] path = activeRow.Split('_');
				UltraGridRow row = this.Rows[int.Parse( path[0] )];
				int j;
				// The walk stops at a row with no child rows, so a path deeper than the current
				// data settles on the deepest row that still exists.
				for( j = 1; j < path.Length && row != null; j++ )
				{
					if( !row.HasChildRows )
						break;
					row = row.Rows[ int.Parse( path[j] ) ];
				}

                if (row != null)
                    this.ActiveRow = row;
			}
		}
		/// <summary>
		/// Restores the active cell from its serialized position.
		/// </summary>
		internal void	RestoreActiveCell()
		{
			if(this.serActiveCellString.Length > 0)
			{
                string activeCell = this.serActiveCellString.Substring(1);
				string []path = activeCell.Split('_');
				UltraGridRow row = this.Rows[ int.Parse( path[0] ) ];
				int j;
				// The last path element is a column index, not a row index, so the row walk stops
				// one element early.
				for( j = 1; j < path.Length - 1 && row != null; j++ )
				{
					if( !row.HasChildRows )
						break;
					row = row.Rows[ int.Parse( path[j] ) ];
				}
                if (row != null)
                    this.ActiveCell = row.Cells[int.Parse(path[path.Length - 1])];
			}
		}
		
		/// <summary>
		/// Test to see if this is a mid level browser
		/// </summary>
		internal bool IsMiddleLevelBrowser()
		{
			if(this.Browser == BrowserTarget.IE5 || this.Browser == BrowserTarget.Net6)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Test to see of this is an uplevel netscape browser.
		/// </summary>
		internal bool IsNetscapeUpLevelBrowser()
		{
			if((this.Browser == BrowserTarget.FireFox) || (this.Browser == BrowserTarget.Net7))
				return true;
			else
				return false;
		}
		internal bool IsNetscape()
		{
			if(this.Browser == BrowserTarget.FireFox || this.Browser == BrowserTarget.Net6 || this.Browser == BrowserTarget.Net4 || this.Browser == BrowserTarget.Net7)
				return true;
			else
				return false;
		}
        /// <summary>
        /// Called internally by several of the properties.
        /// </summary>
		internal bool IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
			set
			{
				this.isTrackingViewState = value;
			}
		}

        /// <summary>
        /// Called internally by several of the properties.
        /// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected virtual StateBag ViewState
		{
			get
			{
				if(this._viewState == null)
				{
					// The state bag is case-insensitive and begins tracking at once if the layout
					// is already tracking.
					this._viewState = new StateBag(false);  //CaseSensitive default = false
					if(this.IsTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();
				}  
				return this._viewState;
			}
		}

        /// <summary>
        /// Called internally by ASP.NET, part of the state manager interface.
        /// </summary>
		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get
			{        
				return this.IsTrackingViewState;
			}
		}

        /// <summary>
        ///  Called internally by ASP.NET, part of the state manager interface.
        /// </summary>
		void System.Web.UI.IStateManager.LoadViewState(object savedState)
		{    
			object[] states = null;  
			if(savedState == null)
				return;  
			states = (object[])savedState;  
			// The saved array must have exactly 27 slots, matching SaveViewState; any other length
			// is rejected with an ArgumentException instead of being read with shifted indices.
			if(states.Length != expectedViewStateLength) 
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));
			if(states[0] != null)
				((IStateManager)this.ViewState).LoadViewState(states[0]);
			if(states[1] != null)
				((IStateManager)this.FrameStyle).LoadViewState(states[1]);
			if(states[2] != null)
				((IStateManager)this.RowAlternateStyleDefault).LoadViewState(states[2]);
			if(states[3] != null)
				((IStateManager)this.EditCellStyleDefault).LoadViewState(states[3]);
			if(states[4] != null)
				((IStateManager)this.FooterStyleDefault).LoadViewState(states[4]);
			if(states[5] != null)
				((IStateManager)this.HeaderStyleDefault).LoadViewState(states[5]);
			if(states[6] != null)
				((IStateManager)this.RowSelectorStyleDefault).LoadViewState(states[6]);
			if(states[7] != null)
				((IStateManager)this.SelectedHeaderStyleDefault).LoadViewState(states[7]);
			if(states[8] != null)
				((IStateManager)this.RowStyleDefault).LoadViewState(states[8]);
			if(states[9] != null)
				((IStateManager)this.GroupByRowStyleDefault).LoadViewState(states[9]);
			if(states[10] != null)
				((IStateManager)this.SelectedGroupByRowStyleDefault).LoadViewState(states[10]);
			if(states[11] != null)
				((IStateManager)this.SelectedRowStyleDefault).LoadViewState(states[11]);
			if(states[12] != null)
				((IStateManager)this.RowExpAreaStyleDefault).LoadViewState(states[12]);
			if(states[13] != null)
				((IStateManager)this.SelectedRows).LoadViewState(states[13]);
			if(states[14] != null)
				((IStateManager)this.SelectedCells).LoadViewState(states[14]);
			if(states[15] != null)
				((IStateManager)this.SelectedColumns).LoadViewState(states[15]);
			if(states[16] != null)
				((IStateManager)this.GroupByBox).LoadViewState(states[16]);
			if(states[17] != null)
				((IStateManager)this.AddNewBox).LoadViewState(states[17]);
			if(states[18] != null)
				((IStateManager)this.ActivationObject).LoadViewState(states[18]);
			if(states[19] != null)
				((IStateManager)this.Pager).LoadViewState(states[19]);
			if(states[20] != null)
				((IStateManager)this.Bands).LoadViewState(states[20]);
			if(states[21] != null)
				((IStateManager)this.Rows).LoadViewState(states[21]);
			if(states[22] != null)
				((IStateManager)this.ImageUrls).LoadViewState(states[22]);
			if(states[23] != null)
				((IStateManager)this.ClientSideEvents).LoadViewState(states[23]);
			if(states[24] != null)
				((IStateManager)this.Strings).LoadViewState(states[24]);
			if(states[25] != null)
				((IStateManager)this.FormulaErrorStyleDefault).LoadViewState(states[25]);
			if(states[26] != null)
				((IStateManager)this.AddNewRowDefault).LoadViewState(states[26]);
			if(_viewState["serActiveCellString"] != null)
				this.serActiveCellString = (string) _viewState["serActiveCellString"];
			if(_viewState["serActiveRowString"] != null)
				this.serActiveRowString = (string) _viewState["serActiveRowString"];

		}
		/// <summary>
		/// Slot count shared by SaveViewState and LoadViewState. Adding a persisted child means
		/// raising this and giving it the next index in both methods.
		/// </summary>
		private const int expectedViewStateLength = 27;
		/// <summary>
		/// Called internally by ASP.NET, part of the state manager interface.
		/// </summary>
		object System.Web.UI.IStateManager.SaveViewState()
		{ 
			// Grouping runs before state is captured so the rows and bands saved below already
			// reflect the pending group-by.
			if ( this.Grid.NeedPerformGroupRows )
				this.Grid.PerformGroupRows();
			object[] states = new object[expectedViewStateLength];  
            // The active cell is stored as the row's level path, then "_", then the column index,
            // which is the form RestoreActiveCell splits apart.
            if (this.ActiveCell != null && this.ActiveCell.Row != null && this.ActiveCell.Column != null)
                this.ViewState["serActiveCellString"] = GridRendererBase.concat(new StringBuilder(), new string[3] { this.ActiveCell.Row.GetRowLevel(true), "_" , this.ActiveCell.Column.Index.ToString()});
            else this.ViewState["serActiveCellString"] = null;

            if (this.ActiveRow != null)
                this.ViewState["serActiveRowString"] = this.ActiveRow.GetRowLevel(true);
            else this.ViewState["serActiveRowString"] = null;

			// Every slot is positional: states[i] here must be the same object that LoadViewState
			// feeds states[i] to.
			if(this._viewState != null)
				states[0] = ((IStateManager)this._viewState).SaveViewState();

			if(this.HasFrameStyle)
				states[1] = ((IStateManager)this.FrameStyle).SaveViewState();
			if(this.HasRowAlternateStyleDefault)
				states[2] = ((IStateManager)this.RowAlternateStyleDefault).SaveViewState();
			if(this.HasEditCellStyleDefault)
				states[3] = ((IStateManager)this.EditCellStyleDefault).SaveViewState();
			if(this.HasFooterStyleDefault)
				states[4] = ((IStateManager)this.FooterStyleDefault).SaveViewState();
			if(this.HasHeaderStyleDefault)
				states[5] = ((IStateManager)this.HeaderStyleDefault).SaveViewState();
			if(this.HasRowSelectorStyleDefault)
				states[6] = ((IStateManager)this.RowSelectorStyleDefault).SaveViewState();
			if(this.HasSelectedHeaderStyleDefault)
				states[7] = ((IStateManager)this.SelectedHeaderStyleDefault).SaveViewState();
			if(this.HasRowStyleDefault)
				states[8] = ((IStateManager)this.RowStyleDefault).SaveViewState();
			if(this.HasGroupByRowStyleDefault)
				states[9] = ((IStateManager)this.GroupByRowStyleDefault).SaveViewState();
			if(this.HasSelectedGroupByRowStyleDefault)
				states[10] = ((IStateManager)this.SelectedGroupByRowStyleDefault).SaveViewState();
			if(this.HasSelectedRowStyleDefault)
				states[11] = ((IStateManager)this.SelectedRowStyleDefault).SaveViewState();
			if(this.HasRowExpAreaStyleDefault)
				states[12] = ((IStateManager)this.RowExpAreaStyleDefault).SaveViewState();
			if(this.SelectedRows.Count > 0)
				states[13] = ((IStateManager)this.SelectedRows).SaveViewState();
			if(this.SelectedCells.Count > 0)
				states[14] = ((IStateManager)this.SelectedCells).SaveViewState();
			if(this.SelectedColumns.Count > 0)
				states[15] = ((IStateManager)this.SelectedColumns).SaveViewState();
			if(this.GroupByBox != null)
				states[16] = ((IStateManager)this.GroupByBox).SaveViewState();
			if(this.HasAddNewBox)
				states[17] = ((IStateManager)this.AddNewBox).SaveViewState();
			if(this.HasActivationObject)
				states[18] = ((IStateManager)this.ActivationObject).SaveViewState();
			if(this.Pager != null)
				states[19] = ((IStateManager)this.Pager).SaveViewState();
			if(this.Bands.Count > 0)
				states[20] = ((IStateManager)this.Bands).SaveViewState();
			// with Xml load on demand the visible rows are not known, so saving them would only enlarge the view state
			if(this.LoadOnDemand != LoadOnDemand.Xml && this.Rows.Count > 0)
				states[21] = ((IStateManager)this.Rows).SaveViewState();
			if(this.HasImageUrls)
				states[22] = ((IStateManager)this.ImageUrls).SaveViewState();
			if(this.HasClientSideEvents)
				states[23] = ((IStateManager)this.ClientSideEvents).SaveViewState();
			if(this.HasStrings)
				states[24] = ((IStateManager)this.Strings).SaveViewState();
			if(this.HasFormulaErrorStyleDefault)
				states[25] = ((IStateManager)this.FormulaErrorStyleDefault).SaveViewState();
			if(this.HasAddNewRow)
				states[26] = ((IStateManager)this.AddNewRowDefault).SaveViewState();

			// If every slot is null the method returns null, and LoadViewState then returns at
			// once without touching anything.
			for(int i = 0;i < states.Length;i++)
			{
				if(states[i] != null)
					return states; 
			}
			return null;
		}
		/// <summary>
		/// Called internally by ASP.NET, part of the state manager interface.
		/// </summary>
		void System.Web.UI.IStateManager.TrackViewState()
		{
			this.IsTrackingViewState = true;
			if(this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();

			if(this.HasFrameStyle)
				((IStateManager)this.FrameStyle).TrackViewState();
			if(this.HasRowAlternateStyleDefault)
				((IStateManager)this.RowAlternateStyleDefault).TrackViewState();
			if(this.HasEditCellStyleDefault)
				((IStateManager)this.EditCellStyleDefault).TrackViewState();
			if(this.HasFooterStyleDefault)
				((IStateManager)this.FooterStyleDefault).TrackViewState();
			if(this.HasHeaderStyleDefault)
				((IStateManager)this.HeaderStyleDefault).TrackViewState();
			if(this.HasRowSelectorStyleDefault)
				((IStateManager)this.RowSelectorStyleDefault).TrackViewState();
			if(this.HasSelectedHeaderStyleDefault)
				((IStateManager)this.SelectedHeaderStyleDefault).TrackViewState();
			if(this.HasRowStyleDefault)
				((IStateManager)this.RowStyleDefault).TrackViewState();
			if(this.HasGroupByRowStyleDefault)
				((IStateManager)this.GroupByRowStyleDefault).TrackViewState();
			if(this.HasSelectedGroupByRowStyleDefault)
				((IStateManager)this.SelectedGroupByRowStyleDefault).TrackViewState();
			if(this.HasSelectedRowStyleDefault)
				((IStateManager)this.SelectedRowStyleDefault).TrackViewState();
			if(this.HasRowExpAreaStyleDefault)
				((IStateManager)this.RowExpAreaStyleDefault).TrackViewState();
			if(this.SelectedRows != null)
				((IStateManager)this.SelectedRows).TrackViewState();
			if(this.SelectedCells != null)
				((IStateManager)this.SelectedCells).TrackViewState();
			if(this.SelectedColumns != null)
				((IStateManager)this.SelectedColumns).TrackViewState();
			if(this.GroupByBox != null)
				((IStateManager)this.GroupByBox).TrackViewState();
			if(this.HasAddNewBox)
				((IStateManager)this.AddNewBox).TrackViewState();
			if(this.HasActivationObject)
				((IStateManager)this.ActivationObject).TrackViewState();
			if(this.Pager != null)
				((IStateManager)this.Pager).TrackViewState();
			if(this.Bands != null)
				((IStateManager)this.Bands).TrackViewState();
			if(this.Rows != null)
				((IStateManager)this.Rows).TrackViewState();
			if(this.HasImageUrls)
				((IStateManager)this.ImageUrls).TrackViewState();
			if(this.HasClientSideEvents)
				((IStateManager)this.ClientSideEvents).TrackViewState();
			if(this.HasStrings)
				((IStateManager)this.Strings).TrackViewState();
			if(this.HasFormulaErrorStyleDefault)
				((IStateManager)this.FormulaErrorStyleDefault).TrackViewState();
			if(this.HasAddNewRow)
				((IStateManager)this.AddNewRowDefault).TrackViewState();

		}
		#endregion //UltraGridLayout Style Properties

		#region ISupportPresetSerialization Members
        /// <summary>
        /// Called by the grid.
        /// </summary>
		System.Xml.XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			get	{	return null;	}
		}
		#endregion

		#region Calc Framework
		internal GridReference CalcReference
		{
			get
			{
				if(calcReference == null)
					calcReference = new GridReference(this);
				return calcReference;
			}
		}

		internal bool HasCalcReference
		{
			get { return calcReference != null; }
		}

        /// <summary>
        /// Recreates the calc framework
        /// </summary>
		internal void RecreateCalcReference()
		{
			// When notifications are already suspended, the grid stays unregistered and no resume
			// happens here, so the outer suspend/resume pair keeps control.
			bool flag = this.CalcManagerNotificationsSuspended;

				
			if(!flag)
			{
				this.SuspendCalcManagerNotifications();
			}
			this.calcReference = null;


			// UnRegister all references.
			foreach(UltraGridBand band in this.Bands)
			{
				band.ResetCalcReference();
			}

			if(!flag)
			{
				this.ResumeCalcManagerNotifications();
			}
		}

        /// <summary>
        /// The calc manager representation from the grid.
        /// </summary>
		internal Infragistics.WebUI.CalcEngine.IUltraCalcManager CalcManager
		{
			get
			{
				if(this.grid == null)
					return null;
				return this.grid.CalcManager;
			}
		}

        /// <summary>
        /// Allows calc events to stop firing
        /// </summary>
		internal void SuspendCalcManagerNotifications()
		{
			bool flag = this.CalcManagerNotificationsSuspended;

            // Suspension is counted so nested calls pair up; only the first one unregisters the
            // grid.
            calcManagerNotificationsSuspended_Counter++;

			if(!flag && this.Grid != null)
			{
				this.Grid.UnRegisterFromCalcManager();
			}

		}

        /// <summary>
        /// Stops SUspending Calc events.
        /// </summary>
		internal void ResumeCalcManagerNotifications()
		{
			// A resume while not suspended does nothing, so extra calls do not drive the counter
			// below zero.
			if(this.CalcManagerNotificationsSuspended)
			{
                calcManagerNotificationsSuspended_Counter--;

				for(int i = 0, count = this.Grid.Bands.Count; i < count; i++)
				{
					UltraGridBand band = this.grid.Bands[i];
					
					// A band that had a key but now has none makes every band reference invalid.
					if(null != band.lastKey && 0 != band.lastKey.Length)
					{
						string currentKey =	band.Key;

						if(null == currentKey || 0 == currentKey.Length)
						{
							this.allBandRefsInvalid = true;
						}
					}
				}

				if(!this.CalcManagerNotificationsSuspended && this.Grid != null)
				{
                    this.grid.RegisterWithCalcManager();
				}

			}
		}

        /// <summary>
        /// True if we are suspending notifications
        /// </summary>
		internal bool CalcManagerNotificationsSuspended
		{
			get 
			{
                // A hidden grid never counts as suspended, whatever the counter holds.
                return (this.calcManagerNotificationsSuspended_Counter > 0) && ((Control)this.Grid).Visible;
			}
		}

        /// <summary>
        /// Reregisters with the calcmanager using a different instance
        /// </summary>
        /// <param name="oldCalcManager"></param>
        /// <remarks>This method re-adds the column and footer formulas to the calc network</remarks>
        internal void RehookWithCalcManager(IUltraCalcManager oldCalcManager)
        {
            // The counter is raised here without unregistering, and lowered in the finally block
            // even if re-adding a formula throws.
            calcManagerNotificationsSuspended_Counter++;
            try
            {
                BandsCollection bands = this.bands;
                if (bands == null)
                    return;

                foreach (UltraGridBand band in bands)
                {
                    if (band != null)
                    {
                        foreach (UltraGridColumn column in band.Columns)
                        {
                            if (column != null)
                            {
                                column.FormulaHolder.ReAddReferenceToCalcNetwork(oldCalcManager);

                                if (column.HasFooter)
                                {
                                    ColumnFooter footer = column.Footer;
                                    footer.FormulaHolder.ReAddReferenceToCalcNetwork(oldCalcManager);
                                }

                             }
                        }
                    }
                }
            }
            finally
            {
                calcManagerNotificationsSuspended_Counter--;
            }
        }

        #endregion //Calc Framework

        #region Formula Cell Styles

        /// <summary>
        /// Style to be applied to all cells with formula errors
        /// </summary>
        [
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyleDefault"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        ]
        public GridItemStyle FormulaErrorStyleDefault
        {
            get
            {
                if (this.formulaErrorStyle == null)
                    this.formulaErrorStyle = new GridItemStyle(this.IsTrackingViewState, this.Grid);
                return this.formulaErrorStyle;
            }
            set
            {
                this.formulaErrorStyle = value;
                if (value != null)
                    value.Grid = this.Grid;
            }
        }

        [
		Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public bool HasFormulaErrorStyleDefault
        {
            get { return this.formulaErrorStyle != null; }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public GridItemStyle FormulaErrorStyleDefaultResolved
        {
            get { return this.FormulaErrorStyleDefault; }
        }


        #endregion Formula Cell Styles

        #region GroupByColumn Methods
        /// <summary>
        /// Sorts grouped columns by band index first, then by their position in that band's
        /// SortedColumns.
        /// </summary>
        private class GroupByColumnComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                UltraGridColumn cx = x as UltraGridColumn;
                UltraGridColumn cy = y as UltraGridColumn;

                // Trivial
                if (cx == cy)
                    return 0;

                // If the bands are the same, then compare their positions in the sorted columns array.
                // Otherwise, compare their bands

                UltraGridBand cxBand = cx.Band;
                UltraGridBand cyBand = cy.Band;
                if (cyBand == cxBand)
                {
                    SortedColsCollection sca = cyBand.SortedColumns;
                    return sca.IndexOf(cx).CompareTo(sca.IndexOf(cy));
                }

                else if (cyBand.Index >= cxBand.Index)
                    return -1;
                else
                    return 1;
            }
        }

        private SortedList groupByColumns;
        internal System.Collections.IDictionary GroupByColumnRegistry
        {
            get
            {
                if (null == this.groupByColumns)
                {
                    // This is the first time.
                    // Instantiate and prepopulate.
                    this.groupByColumns = new SortedList(new GroupByColumnComparer());
                    PrePopulateGroupByColumns(this.Rows, 0);
                }
                return this.groupByColumns;
            }
        }

        /// <summary>
        /// Walks the whole row tree, descending into each row's children before moving to its next
        /// sibling; recursion depth grows with the depth of the row tree.
        /// </summary>
        private void PrePopulateGroupByColumns(RowsCollection rows, int i)
        {
            for (; i < rows.Count; i++)
            {
                if (rows[i] is GroupByRow)
                {
                    GroupByRow gbr = rows[i] as GroupByRow;
                    UltraGridColumn column = gbr.Column;
                    if (null != column && !this.groupByColumns.Contains(column))
                        RegisterGroupByColumn(column);
                }

                if (rows[i].HasChildRows)
                    PrePopulateGroupByColumns(rows[i].Rows, 0);
            }
        }

        internal UltraGridColumn NextGroupByColumn(UltraGridColumn currentGroupByColumn)
        {
            // These lookups use the field directly, so the registry must already have been built
            // through GroupByColumnRegistry.
            int i = this.groupByColumns.IndexOfKey(currentGroupByColumn) + 1;
            // A column that is not registered gives IndexOfKey -1, so i is 0 and the method
            // returns null.
            if (1 <= i && i < this.groupByColumns.Count)
                return this.groupByColumns.GetKeyList()[i] as UltraGridColumn;
            else
                return null;
        }

        internal UltraGridColumn FirstGroupByColumn(UltraGridBand currentBand)
        {
            UltraGridColumn column = null;
            int theSmallestRank = int.MaxValue;

            SortedList gbc = this.GroupByColumnRegistry as SortedList;
            foreach (UltraGridColumn col in currentBand.Columns)
            {
                int rank = gbc.IndexOfKey(col);
                if (-1 != rank && rank < theSmallestRank)
                {
                    theSmallestRank = rank;
                    column = col;
                }
            }

            return column;
        }

        internal UltraGridColumn LastGroupByColumn(UltraGridBand currentBand)
        {
            UltraGridColumn column = null;
            int theLargestRank = int.MinValue;

            SortedList gbc = this.GroupByColumnRegistry as SortedList;
            foreach (UltraGridColumn col in currentBand.Columns)
            {
                int rank = gbc.IndexOfKey(col);
                if (-1 != rank && rank > theLargestRank)
                {
                    theLargestRank = rank;
                    column = col;
                }
            }

            return column;
        }

        internal UltraGridColumn PrevGroupByColumn(UltraGridColumn currentGroupByColumn)
        {
            int i = this.groupByColumns.IndexOfKey(currentGroupByColumn) - 1;
            if (0 <= i)
                return this.groupByColumns.GetKeyList()[i] as UltraGridColumn;
            else
                return null;
        }

        internal bool IsGroupKnown(UltraGridColumn groupedColumn)
        {
            return this.GroupByColumnRegistry.Contains(groupedColumn);
        }

        internal void RegisterGroupByColumn(UltraGridColumn groupedColumn)
        {
            System.Collections.IDictionary registry = this.GroupByColumnRegistry;
            object refCount = registry[groupedColumn];
            // Counts how many times each column is registered; UnRegisterGroupByColumn removes the
            // entry once the count reaches zero.
            registry[groupedColumn] = null == refCount ? 1 : 1 + (int)refCount;
        }

        internal void UnRegisterGroupByColumn(UltraGridColumn ungroupedColumn)
        {
            System.Collections.IDictionary registry = this.GroupByColumnRegistry;
            object refCount = registry[ungroupedColumn];
            if (null != refCount)
            {
                int rc = (int)refCount - 1;
                if (rc > 0)
                    registry[ungroupedColumn] = rc;
                else
                    registry.Remove(ungroupedColumn);
            }
        }
        #endregion // GroupByColumn Methods
    }
}
