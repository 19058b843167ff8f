namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.CodeDom;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using System.Globalization;
	using System.Collections.Generic;

	/// <summary>
	///    Represents a single level (band) of the grid hierarchy.
	/// </summary>
	/// <remarks>
	///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/band/*'/>
	/// </remarks>
	public class UltraGridBand : KeyedObjectBase, IStateManager, ISupportRollback
	{
		private const int indentationDefault = 22;
		private const string groupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";
		private string nameOfCalcRef;
		private string cachedNormalizedCalcReferenceName;
		internal string lastKey;
		private SummariesCollection summaries;

		internal string sqlWhere = null;
		internal string _sortOrder = "";
		internal string columnsOrder = null;
		internal int rowToExpand = -1;
		internal bool renderHiddenHeader = false;
		private bool optSelectRow = true;
		private RowEditItem rowEditItem;
		private GridItemStyle rowStyle = null;
		private GridItemStyle rowStyleMerged = null;

		private GridItemStyle rowExpAreaStyle = null;
		private GridItemStyle rowExpAreaStyleMerged = null;
		internal GridItemStyle selectedRowStyle = null;
		private GridItemStyle selectedRowStyleMerged = null;
		internal GridItemStyle editCellStyle = null;
		private GridItemStyle editCellStyleMerged = null;
		internal GridItemStyle groupByRowStyle = null;
		private GridItemStyle groupByRowStyleMerged = null;
		internal GridItemStyle selectedGroupByRowStyle = null;
		private GridItemStyle selectedGroupByRowStyleMerged = null;
		internal GridItemStyle rowSelectorStyle = null;
		private GridItemStyle rowSelectorStyleMerged = null;
		private GridItemStyle rowAlternateStyle = null;
		private GridItemStyle rowAlternateStyleMerged = null;
		private ColumnsCollection columns = null;
		internal GridItemStyle headerStyle = null;
		private GridItemStyle headerStyleMerged = null;
		internal GridItemStyle selectedHeaderStyle = null;
		private GridItemStyle selectedHeaderStyleMerged = null;
		private SortedColsCollection sortedColumns = null;
		private UltraGridLayout lo = null;
		private long currentRowNumber = 0;
		internal AllowSizing allowColSizing = AllowSizing.NotSet;
		internal AllowSizing rowSizing = AllowSizing.NotSet;
		internal GridItemStyle footerStyle = null;
		private GridItemStyle footerStyleMerged = null;
		private Infragistics.WebUI.UltraWebGrid.UltraCalc.BandReference calcReference = null;
		private int columnsVersion = 0;
		private int groupByHierarchyVersion = 0;
		private GridItemStyle formulaErrorStyle = null;
		private GridItemStyle formulaErrorStyleMerged = null;
		private GetSummariesDelegate getSummaries = null;
		private PropertyDescriptor nextLevelPropDescriptor = null;
		private System.Web.UI.ITemplate rowEditTemplate = null;
		private ExpandEffects rowExpandEffects = null;
		internal GridItemStyle rowTemplateStyle = null;
		private GridItemStyle rowTemplateStyleMerged = null;
		internal GridItemStyle fixedCellStyle = null;
		private GridItemStyle fixedCellStyleMerged = null;
		internal GridItemStyle fixedHeaderStyle = null;
		private GridItemStyle fixedHeaderStyleMerged = null;
		internal GridItemStyle fixedFooterStyle = null;
		private GridItemStyle fixedFooterStyleMerged = null;
		private HeadersCollection headerLayout = null;
		private HeadersCollection footerLayout = null;
		private AddNewRow addNewRow = null;
		private string resolvedBandItemClassName = null;
		private string resolvedBandAltClassName = null;
		private string resolvedBandRowLabelClassName = null;
		private string resolvedBandRowExpAreaClassName = null;
		private string resolvedBandGroupClassName = null;
		internal UltraGridRow addedNewRow = null;
		private System.Web.UI.StateBag backupCopy;
		private bool isTrackingViewState;
		private StateBag _viewState = null;
		private const int viewStateSize = 18;

		internal string sortOrder
		{
			get
			{
				return _sortOrder;
			}
			set
			{
				_sortOrder = value;
			}
		}

		internal int RowToExpand
		{
			get
			{
				return rowToExpand;
			}
			set
			{
				rowToExpand = value;
			}
		}

		#region constructors

		/// <summary>
		/// Constructs a new UltraGridBand object
		/// </summary>
		public UltraGridBand()
		{
			columns = new ColumnsCollection();
			columns.setBand(this);
			getSummaries = new GetSummariesDelegate(this.CreateSummariesCollection);
		}

		/// <summary>
		/// Constructs a new UltraGridBand object
		/// </summary>
		/// <param name="bTrackViewState">Enables the ViewState property for the control and its children </param>
		public UltraGridBand(bool bTrackViewState) : this()
		{
			// Tracking starts right away, so every property set from here on is recorded as a
			// change.
			if (bTrackViewState) ((IStateManager)this).TrackViewState();
		}

		#endregion constructors	

		#region properties

		internal class SummariesCollection : KeyedObjectCollectionBase
		{
			/// <summary>
			/// Is the collection read-only.
			/// </summary>
			public override bool IsReadOnly { get { return false; } }

			/// <summary>
			/// Adds a Footr to the collection.
			/// </summary>
			/// <param name="footer">The Footer to add.</param>
			/// <returns>Returns the index of the added element.</returns>
			public int Add(ColumnFooter footer)
			{
				return base.InternalAdd(footer);
			}

			/// <summary>
			/// Removes a Footer from the collection.
			/// </summary>
			/// <param name="footer">The Column footer to remove from the collection</param>
			public void Remove(ColumnFooter footer)
			{
				base.InternalRemove(footer);
			}
		}

		private delegate SummariesCollection GetSummariesDelegate();

		private SummariesCollection GetSummariesCollection()
		{
			return this.summaries;
		}

		private SummariesCollection CreateSummariesCollection()
		{
			// The first call creates the collection and then re-points the delegate to a plain
			// getter. Later reads return the same instance without checking for null.
			this.summaries = new SummariesCollection();
			getSummaries = new GetSummariesDelegate(this.GetSummariesCollection);

			return this.summaries;
		}

		internal SummariesCollection Summaries
		{
			get
			{
				return getSummaries();
			}
		}


		internal bool OptSelectRow
		{
			get
			{
				// When the browser level is Xml, row select optimisation is always off, whatever
				// the setting.
				if (Layout != null && Layout.Grid.Browser == BrowserLevel.Xml) 
					return false;

				if(Layout != null)
					return (Layout.OptSelectRow && this.optSelectRow);
				
				return this.optSelectRow;
				
			}
			set
			{
				// Once rendering has begun, assignments are ignored. The merged-style getters
				// below can set this flag while they run, and this keeps them from changing it
				// mid-render.
				if (this.Grid != null && this.Grid.IsRendertime)
				{
					return;
				}

				optSelectRow = value;
			}
		}
		/// <summary>
		/// Gets/sets string that identifies UltraWebGrid band object
		/// </summary>
		/// <remarks>
		/// Banding is the process of building hierarchies off data sources. 
		///  Data-bindable properties such as DataSource, DataMember, 
		///  DataSourceID or DataKeyField do not work on its own band. 
		///  Data to band association can be specified by both the DataBand
		///  property and/or the label part of data source member, the string 
		///  expression that is composed of band Key and data source column name 
		///  connected by dot.On layout/band constructing stage band objects 
		///  default to Band0 status - as the source of hierarchy, but not a  
		///  root of tree. They are not bound by data party.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/Key/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_Key")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		public override string Key
		{
			get
			{
				object o = ViewState[ "Key" ];
				return( o != null ) ? ( (string) o ) : "";
			}	
			set
			{
				ViewState[ "Key" ] = value;
			}
		}		
        
		
		/// <summary>
		/// Gets/sets row formatting attributes
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_RowStyle")]
		[DefaultValue(null)]
		public GridItemStyle RowStyle
		{
			get
			{
				if (this.rowStyle == null)
				{
					this.rowStyle = new GridItemStyle(this.IsTrackingViewState);
				}

				return this.rowStyle;
			}
			set
			{
				this.rowStyle = value;
			}
		}

		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for a band including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle RowStyleMerged
		{
			get
			{
				if (this.rowStyleMerged == null)
				{
					this.rowStyleMerged = new GridItemStyle(this.Grid);

					if (this.HasRowStyle)
						rowStyleMerged.CopyFrom(this.RowStyle);

					if (Layout.MergeStyles)
					{                        
						rowStyleMerged.MergeWith(Layout.RowStyleMerged);
						rowStyleMerged.MergeWith(Layout.RowStyleMerged, "height");
					}

					// A CSS class on the merged row style turns the optimisation off. When the
					// band has no row style of its own, the band follows the layout's setting
					// instead.
					if (rowStyleMerged.CssClass.Length > 0)
					{
						OptSelectRow = false;
					}
					else if ((!HasRowStyle) && (OptSelectRow))
					{
						OptSelectRow = Layout.OptSelectRow;
					}
				}

				return this.rowStyleMerged;
			}
			set
			{                
				this.rowStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        


		/// <summary>
		/// Gets/sets row expand area style.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DefaultValue(null)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_RowExpAreaStyle")]
		public GridItemStyle RowExpAreaStyle
		{
			get
			{
				if (this.rowExpAreaStyle == null)
				{
					this.rowExpAreaStyle = new GridItemStyle(this.IsTrackingViewState);
				}

				return this.rowExpAreaStyle;
			}
			set	
			{
				this.rowExpAreaStyle = value;
			}
		}

		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for the RowExpandArea including inherited styles.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowExpAreaStyleMerged
		{
			get
			{
				if (this.rowExpAreaStyleMerged == null)
				{

					this.rowExpAreaStyleMerged = new GridItemStyle(this.Grid);

					if (this.HasRowExpAreaStyle)
						rowExpAreaStyleMerged.CopyFrom(this.RowExpAreaStyle);
					

					if (Layout.MergeStyles)
					{
						// Only the header's background and padding are inherited, and they are
						// inherited before the layout's own row expansion default.
						rowExpAreaStyleMerged.MergeWith(this.HeaderStyleMerged, "background;padding");
						rowExpAreaStyleMerged.MergeWith(Layout.RowExpAreaStyleDefault);
					}

					// if header definite border ,use it for  row expansion area
					if(this.HeaderStyleMerged.HasBorderDetails)
					{
						if(!this.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
						{
							if(rowExpAreaStyleMerged.Padding.Left.IsEmpty)
								rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderDetails.WidthLeft;
							else
								rowExpAreaStyleMerged.Padding.Left = (int)(rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderDetails.WidthLeft.Value);
						}
						else
						{
							if(!this.HeaderStyleMerged.BorderWidth.IsEmpty)
							{
								if(rowExpAreaStyleMerged.Padding.Left.IsEmpty)
									rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderWidth;
								else
									rowExpAreaStyleMerged.Padding.Left = (int)(rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderWidth.Value);
							}
						}
					}
					else
					{
						if(!this.HeaderStyleMerged.BorderWidth.IsEmpty)
						{
							if(rowExpAreaStyleMerged.Padding.Left.IsEmpty)
								rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderWidth;
							else
								rowExpAreaStyleMerged.Padding.Left = (int)(rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderWidth.Value);
						}
					}

					// if header definite border ,use it for  row expansion area
					if(this.HeaderStyleMerged.HasBorderDetails)
					{
						if(!this.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
						{
							if(rowExpAreaStyleMerged.Padding.Right.IsEmpty)
								rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderDetails.WidthRight;
							else
								rowExpAreaStyleMerged.Padding.Right = (int)(rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderDetails.WidthRight.Value);							
						}
						else
						{
							if(!this.HeaderStyleMerged.BorderWidth.IsEmpty)
							{
								if(rowExpAreaStyleMerged.Padding.Right.IsEmpty)
									rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderWidth;
								else
									rowExpAreaStyleMerged.Padding.Right = (int)(rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderWidth.Value);
							}
						}
					}
					else
					{
						if(!this.HeaderStyleMerged.BorderWidth.IsEmpty)
						{
							if(rowExpAreaStyleMerged.Padding.Right.IsEmpty)
								rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderWidth;
							else
								rowExpAreaStyleMerged.Padding.Right = (int)(rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderWidth.Value);
						}
					}
				}

				return this.rowExpAreaStyleMerged;
			}
			set
			{
				this.rowExpAreaStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}



		/// <summary>
		/// Gets/sets row formatting attributes for a selected row
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_SelectedRowStyle")]
		public GridItemStyle SelectedRowStyle
		{
			get
			{
				if (this.selectedRowStyle == null)
				{
					this.selectedRowStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.selectedRowStyle;
			}
			set
			{
				this.selectedRowStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for a band's selected rows including inherited styles.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedRowStyleMerged
		{
			get
			{
				if (this.selectedRowStyleMerged == null)
				{
					this.selectedRowStyleMerged = new GridItemStyle(Grid);

					if (this.HasSelectedRowStyle)
						this.selectedRowStyleMerged.CopyFrom(this.SelectedRowStyle);

					if (lo.MergeStyles)
					{
						this.selectedRowStyleMerged.MergeWith(lo.SelectedRowStyleMerged);
					}

					// The same rule is applied for the selected row style.
					if(this.selectedRowStyleMerged.CssClass.Length > 0)
						OptSelectRow = false;
					else if(!this.HasSelectedRowStyle && OptSelectRow)
						OptSelectRow = Layout.OptSelectRow;

				}

				return this.selectedRowStyleMerged;
			}
			set
			{
				this.selectedRowStyleMerged = value;

				if( value != null ) value.Grid = this.Grid;
			}
		}
		
		/// <summary>
		/// Gets/sets cell formatting attributes.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_EditCellStyle")]
		public GridItemStyle EditCellStyle
		{
			get
			{
				if (this.editCellStyle == null)
				{
					this.editCellStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.editCellStyle;
			}
			set
			{
				this.editCellStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		/// Gets/sets a GridItemStyle object that represents the default style values for a Cell, including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle EditCellStyleMerged
		{
			get
			{
				if (this.editCellStyleMerged == null)
				{
					this.editCellStyleMerged = new GridItemStyle(this.Grid);

					if (this.HasEditCellStyle)
						editCellStyleMerged.CopyFrom(this.EditCellStyle);

					if (Layout.MergeStyles)
						editCellStyleMerged.MergeWith(Layout.EditCellStyleDefault);

				}

				return this.editCellStyleMerged;
			}
			set
			{
				this.editCellStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
        
		}
                
		/// <summary>
		/// Gets/sets a string that is used for ID rendering.
		/// </summary>
		/// <remarks>
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/GridID/*' />
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string GridID
		{
			get
			{
				string s = string.Empty;

				// With no layout or grid, the result is an empty string.
				try
				{
					s = lo.Grid.ID;
				}
				catch( System.NullReferenceException )
				{}
				return s;
			}
		}
        
		/// <summary>
		/// Gets/sets cell formatting attributes.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_GroupByRowStyle")]
		public GridItemStyle GroupByRowStyle
		{
			get
			{
				if (this.groupByRowStyle == null)
				{
					this.groupByRowStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.groupByRowStyle;
			}
			set
			{
				this.groupByRowStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		/// Gets/sets a GridItemStyle object that represents the default style values for GroupByRow, including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle GroupByRowStyleMerged
		{
			get
			{
				if (this.groupByRowStyleMerged == null)
				{
					this.groupByRowStyleMerged = new GridItemStyle(Grid);

					if (this.HasGroupByRowStyle)
						this.groupByRowStyleMerged.CopyFrom(this.GroupByRowStyle);

					if (Layout.MergeStyles)
					{
						this.groupByRowStyleMerged.MergeWith(Layout.GroupByRowStyleMerged);
					}
				}

				return this.groupByRowStyleMerged;
			}
			set
			{
				this.groupByRowStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		/// Gets/sets row formatting attributes for a selected row
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_SelectedGroupByRowStyle")]
		public GridItemStyle SelectedGroupByRowStyle
		{
			get
			{
				if (this.selectedGroupByRowStyle == null)
				{
					this.selectedGroupByRowStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.selectedGroupByRowStyle;
			}
			set
			{
				this.selectedGroupByRowStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		/// Gets/sets a GridItemStyle object that represents the default style values for a Cell, including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle SelectedGroupByRowStyleMerged
		{
			get
			{
				if (this.selectedGroupByRowStyleMerged == null)
				{
					this.selectedGroupByRowStyleMerged = new GridItemStyle(Grid);

					if (this.HasSelectedGroupByRowStyle)
						selectedGroupByRowStyleMerged.CopyFrom(this.SelectedGroupByRowStyle);

					if (lo.MergeStyles)
					{
						// from the lowest priority
						selectedGroupByRowStyleMerged.MergeWith(this.SelectedRowStyleMerged);
						selectedGroupByRowStyleMerged.MergeWith(this.GroupByRowStyleMerged);
					}

				}

				return this.selectedGroupByRowStyleMerged;
			}
			set
			{
				this.selectedGroupByRowStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
        
		}

		/// <summary> 
		/// Gets/sets the distinct set of row selectors to be displayed on the browser.
		/// </summary>
		/// <remarks>Row selectors are the enumerated properties that specify the elements
		/// which make up the row selector cell area,any combination of which may be
		/// displayed or hidden by the developer at render time.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/RowSelectors/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_RowSelectors")]
		[DefaultValue(RowSelectors.NotSet)]
		public RowSelectors RowSelectors
		{
			get
			{
				object o = ViewState[ "RowSelectors" ];

				return( o != null ) ? ( (RowSelectors) o ) : RowSelectors.NotSet;
			}
			set
			{
				ViewState[ "RowSelectors" ] = value;
			}
		}
        
		/// <summary>
		/// Gets a resolved RowSelectors setting for the Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RowSelectors RowSelectorsResolved
		{
			get
			{
				if( this.RowSelectors == RowSelectors.NotSet )
				{
					return lo.RowSelectorsDefault;
				}

				return this.RowSelectors;
			}
		}
        
		/// <summary>
		/// Gets/sets formatting attributes for the row selector cells.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_RowSelectorStyle")]
		public GridItemStyle RowSelectorStyle
		{
			get
			{
				if (this.rowSelectorStyle == null)
				{
					this.rowSelectorStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.rowSelectorStyle;
			}
			set
			{
				this.rowSelectorStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		///  Gets a Merged RowSelectorStyle for the Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get
			{
				if (this.rowSelectorStyleMerged == null)
				{
					this.rowSelectorStyleMerged = new GridItemStyle(Grid);

					if (this.HasRowSelectorStyle)
						rowSelectorStyleMerged.CopyFrom(this.RowSelectorStyle);

					if (Layout.MergeStyles)
					{
						if (this.Layout.HasRowSelectorStyleDefault)
							rowSelectorStyleMerged.MergeWith(Layout.RowSelectorStyleDefault);

						rowSelectorStyleMerged.MergeWith(Layout.RowSelectorStyleMerged, "width");
						// Only the listed visual attributes are taken from the header style, so
						// the row selector looks like the header without inheriting its width or
						// font.
						rowSelectorStyleMerged.MergeWith(HeaderStyleMerged, "background;border-color;border-left-color;border-top-color;border-right-color;border-bottom-color;border-style;border-width;border-left-width;border-top-width;border-right-width;border-bottom-width;color;cursor;background-image;text-align;vertical-align;white-space;text-overflow;padding;");
					}
					
				}

				return this.rowSelectorStyleMerged;
			}
			set
			{
				this.rowSelectorStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		internal string GetRowSelectorWidthString()
		{
			// An empty width falls back to "22px", the same value as the default indentation.
			if(RowSelectorStyleMerged.Width.IsEmpty)
			{
				return "22px";
			}
			else
				return RowSelectorStyleMerged.Width.ToString();
		}
		/// <summary>
		/// Gets/sets the name of the field in the data structure that uniquely identifies each row in the band.
		/// </summary>
		/// <remarks>
		/// The data source property for the DataKeyField value is a property of the grid and
		/// must, like the DataMember property, be set prior to the binding of the grid group
		/// and the triggering of its data binder.  When the grid's DataKeyField property is
		/// set, the DataKeyField value must be persisted in order for updates to be possible
		/// using the assembled keys.  Depending on the data source member used to bind the
		/// grid group to a source, the column holding a primary key for a child band will have
		/// association with at least one field in the parent band.  In such association, one
		/// band is the respective parent of the other.  Row key uniquely identifies data records.
		/// This key defines a criteria for hierarchy association.  Since the DataKeyField must
		/// be a string, it is important that the underlying integer value for an association
		/// criteria be cast as a string prior to performing the binding.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/DataKeyField/*' />
		/// </remarks>
		[NotifyParentProperty(true)]
		[Editor(typeof(DataKeyFieldEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraGridBand_P_DataKeyField")]
		[DefaultValue( "" )]
		public string DataKeyField
		{
			get
			{
				object o = ViewState[ "DataKeyField" ];
				return( o != null ) ? ( (string) o ) : string.Empty;
			}
			set
			{
				if( this.DataKeyField != value)
				{
					ViewState[ "DataKeyField" ] = value;
				}
			}
		}

		/// <summary>
		/// Gets/sets alternate row formatting attributes that are used for every other row.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_RowAlternateStyle")]
		[DefaultValue( null )]
		public GridItemStyle RowAlternateStyle
		{
			get
			{
				if (this.rowAlternateStyle == null)
				{
					this.rowAlternateStyle = new GridItemStyle(this.IsTrackingViewState);
				}

				return this.rowAlternateStyle;
			}
			set
			{
				this.rowAlternateStyle = value;
			}
		}
        
		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for a band including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle RowAlternateStyleMerged
		{
			get
			{
				if (this.rowAlternateStyleMerged == null)
				{
					this.rowAlternateStyleMerged = new GridItemStyle(Grid);

					if (this.HasRowStyle)
						rowAlternateStyleMerged.CopyFrom(this.RowStyle);

					if (this.HasRowAlternateStyle)
						rowAlternateStyleMerged.CopyFrom(this.RowAlternateStyle);

					if (Layout.MergeStyles)
					{                        
						rowAlternateStyleMerged.MergeWith(Layout.RowAlternateStyleMerged);
						rowAlternateStyleMerged.MergeWith(Layout.RowAlternateStyleMerged, "height");
					}

					// The same rule is applied for the alternate row style. The band's own
					// RowStyle is copied first, so the alternate style overrides it.
					if (rowAlternateStyleMerged.CssClass.Length > 0)
					{
						OptSelectRow = false;
					}
					else if ((!HasRowAlternateStyle) && (OptSelectRow))
					{
						OptSelectRow = Layout.OptSelectRow;
					}
				}

				return this.rowAlternateStyleMerged;
			}
			set
			{                
				this.rowAlternateStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		/// Gets/sets the collection of UltraGridColumn objects which comprise the band level's structural schema
		/// </summary>
		/// <remarks>
		/// Column(s) hold data fetched from a specific field in the data source.
		/// The unique value the column is populated with is identified by a Key property.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/Columns/*'/>
		/// </remarks>
		[Editor(typeof(ColumnsEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraGridBand_P_Columns")]
		public ColumnsCollection Columns
		{
			get
			{
				if (this.columns == null)
				{
					this.columns = new ColumnsCollection();
					this.columns.setBand(this);
				}

				return this.columns;
			}
		}

		/// <summary>
		/// Determines whether the Columns collection property needs to be persisted.
		/// </summary>
		/// <returns>True if the collection needs to be persisted.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeColumns()
		{
			return (this.columns != null) && (this.columns.Count > 0);
		}

		/// <summary>
		/// Resets the collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumns()
		{
			if ( !this.ShouldSerializeColumns() )
			{
				return;
			}

			this.columns.Clear( );

			if ( this.lo == null )
				return;

			UltraWebGrid ultraGrid = this.lo.Grid;
			if ( ultraGrid == null || !ultraGrid.IsDesign )
				return;

			Infragistics.WebUI.Shared.Style.UpdateDesigner( ultraGrid, "Columns" );
			Infragistics.WebUI.Shared.Style.UpdateDesigner( ultraGrid, "Bands" );
		}

		internal void setColumns(ColumnsCollection columns)
		{
			if (this.columns != null)
			{
				this.columns.Clear();
			}
			this.columns = columns;

			// Each header is appended to HeaderLayout and each footer to FooterLayout, and its
			// OriginX is set to the position it received there.
			for (int i = 0; i < columns.Count; i++) 
			{
				// Headers and footers go to separate collections, so each gets its own position.
				int n = HeaderLayout.Add(columns[i].Header);
				columns[i].Header.RowLayoutColumnInfo.OriginX = n;
				n = FooterLayout.Add(columns[i].Footer);
				columns[i].Footer.RowLayoutColumnInfo.OriginX = n;
			}
		}
        
		/// <summary>
		/// Gets/sets the default width for a column.
		/// </summary>
		/// <remarks>Once set, this property will cause every column in the
		/// band to default to this width which can be overridden on the
		/// column level.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/DefaultColWidth/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_DefaultColWidth")]
		[DefaultValue( typeof( Unit ), "" )]
		public Unit DefaultColWidth
		{
			get
			{
				object o = ViewState[ "DefaultColWidth" ];

				return( o != null ) ? ( (Unit) o ) : Unit.Empty;
			}
			set
			{
				ViewState[ "DefaultColWidth" ] = value;
			}
		}

		/// <summary>
		/// Gets/sets the height for every row.
		/// </summary>
		/// <remarks>Relative and absolute measures are accepted, all of
		/// which are overridden by row level specifications.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/DefaultRowHeight/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_DefaultRowHeight")]
		[DefaultValue( typeof( Unit ), "" )]
		public Unit DefaultRowHeight
		{
			get
			{
				object o = ViewState[ "DefaultRowHeight" ];
				return( o != null ) ? ( (Unit) o ) : Unit.Empty;
			}
			set
			{
				ViewState[ "DefaultRowHeight" ] = value;
			}
		}

		/// <summary>
		/// Returns the resolved RowHeight for a Row, which is either the Band level RowHeight, or the default RowHeight from the Layout if the DefaultRowHeight has not been set.
		/// </summary>
		internal Unit RowHeightResolved
		{
			get
			{
				//Change RowHeight in Band object to the inherited value only if not set in the band
				if ( this.DefaultRowHeight.IsEmpty )
				{
					return this.lo.RowHeightDefault;
				}
				return this.DefaultRowHeight;
			}
		}
        
		/// <summary>
		/// Gets/sets the amount of space between the border of the UltraWebGrid and the left-most
		/// header.
		/// </summary>
		/// <remarks>This property expression is used in rendering of the grid's band level
		/// hierarchy.  It may be expressed as either an absolute or relative measure.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/IndentationType/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_IndentationType")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(IndentationType.NotSet)]
		public IndentationType IndentationType
		{
			get
			{
				object o = ViewState[ "IndentationType" ];
				return( o != null ) ? ( (IndentationType) o ) : IndentationType.NotSet;
			}
			set
			{
				ViewState[ "IndentationType" ] = value;
			}
		}

		/// <summary>
		/// Gets the resolved Indentation for a Band, which is either the Bands level Indentation, or the default Indentation from the Layout if the Indentation has not been set.
		/// </summary>
		internal IndentationType IndentationTypeResolved
		{
			get
			{
				if ( this.IndentationType == IndentationType.NotSet )
				{
					return this.lo.IndentationTypeDefault;
				}
				return this.IndentationType;
			}
		}

		/// <summary>
		/// Gets/sets whether rows are expanded by default
		/// </summary>
		/// <remarks>
		/// When the UltraWebGrid is displayed on the browser, by default rows are 
		/// not expanded; i.e., the data in the children bands are not displayed
		/// unless the expand image is clicked.  Changing the Expanded value to true
		/// overrides this behavior and displays data from the children bands also when
		/// the page is first rendered.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/Expandable/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_Expandable")]
		[DefaultValue(Expandable.NotSet)]
		public Expandable Expandable
		{
			get
			{
				object o = ViewState[ "Expandable" ];
				return( o != null ) ? ( (Expandable) o ) : Expandable.NotSet;
			}
			set
			{
				ViewState[ "Expandable" ] = value;
			}
		}

		/// <summary>
		/// Gets the resolved Expandable for a Band, which is either the Bands level Expandable, or the default Expandable from the Layout if the Expandable has not been set.
		/// </summary>
		internal Expandable ExpandableResolved
		{
			get
			{
				if (this.Expandable == Expandable.NotSet)
				{
					return this.lo.ExpandableDefault;
				}
				return this.Expandable;
			}
		}

		/// <summary>
		/// Gets the index of the band in the Bands collection
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		[LocalizedDescription("LD_UltraGridBand_P_Index")]

		public int Index
		{
			get
			{
				// A band not yet added to a bands collection reports index -1.
				if (this.PrimaryCollection == null)
					return -1;

				BandsCollection bands = (BandsCollection)this.PrimaryCollection;
				int n = bands.IndexOf(this);

				return n;
			}
		}

		/// <summary>
		/// Sets the primary collection for the band.
		/// </summary>
		/// <param name="bands">The bands collection.</param>
		internal void setPrimaryCollection(BandsCollection bands)
		{
			PrimaryCollection = bands;
		}

		/// <summary>
		/// Gets/sets an Object for programmer to store any extra information bound with the band
		/// </summary>
		/// <remarks>Interpretation of this value is outside the scope of the grid object itself.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/Tag/*'/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Object Tag
		{
			get
			{
				object o = ViewState[ "Tag" ];
				if(o != null)
					return o;
				return null;
			}
			set
			{
				ViewState[ "Tag" ] = value;
			}
		}

		/// <summary>
		/// Gets/sets a caption that appears on the Add button provided when the AllowAdd property is set to
		/// <see cref="Infragistics.WebUI.UltraWebGrid.AllowAddNew.Yes"/>.
		/// </summary>
		/// <remarks>If an Add button is clicked, a row is added immediately.  To implement some custom database
		/// operations on new row, handle the <see cref="UltraWebGrid.InitializeRow"/> event.</remarks>
		[LocalizedDescription("LD_UltraGridBand_P_AddButtonCaption")]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string AddButtonCaption
		{
			get
			{
				object o = ViewState[ "AddButtonCaption" ];
				return( o != null ) ? ( (string) o ) : string.Empty;
			}
			set
			{
				ViewState[ "AddButtonCaption" ] = value;
			}
		}

		/// <summary>
		/// Gets/sets a tooltip text to be displayed on the Add button provided when the AllowAdd property is set to
		/// <see cref="Infragistics.WebUI.UltraWebGrid.AllowAddNew.Yes"/>.
		/// </summary>
		/// <remarks>If an Add button is clicked, a row is added immediatelly.  To implement some custom database
		/// operations on new row, handle the <see cref="UltraWebGrid.InitializeRow"/> event.</remarks>
		[LocalizedDescription("LD_UltraGridBand_P_AddButtonToolTipText")]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string AddButtonToolTipText
		{
			get
			{
				object o = ViewState[ "AddButtonToolTipText" ];
				return( o != null ) ? ( (string) o ) : string.Empty;
			}
			set
			{
				ViewState[ "AddButtonToolTipText" ] = value;
			}
		}
        
		/// <summary>
		/// Whether new rows can be added to this band.
		/// </summary>
		/// <remarks>
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/AllowAdd/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_AllowAdd")]
		[NotifyParentProperty( true )]
		[DefaultValue( AllowAddNew.NotSet )]
		public AllowAddNew AllowAdd
		{
			get
			{
				object o = ViewState[ "AllowAdd" ];
				return( o != null ) ? ( (AllowAddNew) o ) : AllowAddNew.NotSet;
			}
			set
			{
				ViewState[ "AllowAdd" ] = value;
			}
		}

		/// <summary>
		/// Gets a resolved AllowAdd setting for the Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowAddNew AllowAddResolved
		{
			get
			{
				if(this.AllowAdd != AllowAddNew.NotSet)
				{
					return this.AllowAdd;
				}
				else
				{
					return lo.AllowAddNewDefault;
				}
			}
		}

		/// <summary>
		/// Whether the current band allows rows to be deleted.
		/// </summary>
		/// <remarks>
		/// Allows command to delete rows from the datasource
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/AllowDelete/*'/>
		/// </remarks> 
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_AllowDelete")]
		[DefaultValue(AllowDelete.NotSet)]
		public AllowDelete AllowDelete
		{
			get
			{
				object o = ViewState[ "AllowDelete" ];
				return( o != null ) ? ( (AllowDelete) o ) : AllowDelete.NotSet;
			}
			set
			{
				ViewState[ "AllowDelete" ] = value;
			}
		}
		/// <summary>
		/// Gets a resolved AllowDelete setting for the Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowDelete AllowDeleteResolved
		{
			get
			{
				if(this.AllowDelete != AllowDelete.NotSet)
				{
					return this.AllowDelete;
				}
				else
				{            
					return lo.AllowDeleteDefault;
				}
			}
		}

		/// <summary>
		/// Describes behavior of clicking the header. Possible values are SelectOnly and SortByColumn.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_HeaderClickAction")]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( HeaderClickAction ), "NotSet" )]
		public HeaderClickAction HeaderClickAction
		{
			get
			{
				object o = ViewState[ "HeaderClickAction" ];
				return( o != null ) ? ( (HeaderClickAction) o ) : HeaderClickAction.NotSet;
			}
			set
			{
				ViewState[ "HeaderClickAction" ] = value;
			}
		}

		#region default header settings
        
        
		/// <summary>
		/// Formatting attributes for column headers.
		/// </summary>
		/// <remarks>
		/// ApplyStyle method can be used for applying a rule set of attributes to any particular UltraWebGrid object.
		/// Usage of this method explains particular methods of including single taken property values as well
		/// as their groups grouped into predefined (predefinable) style object for multiple usage.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/HeaderStyle/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_HeaderStyle")]
		public GridItemStyle HeaderStyle
		{
			get
			{
				if (this.headerStyle == null)
				{
					this.headerStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.headerStyle;
			}
			set
			{
				this.headerStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for a band including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle HeaderStyleMerged
		{
			get
			{
				if (this.headerStyleMerged == null)
				{
					this.headerStyleMerged = new GridItemStyle(Grid);

					if (this.HasHeaderStyle)
						headerStyleMerged.CopyFrom(this.HeaderStyle);

					if (Layout.MergeStyles)
					{
						headerStyleMerged.MergeWith(Layout.HeaderStyleMerged);

						headerStyleMerged.MergeWith(Layout.HeaderStyleMerged, "height");
					}
				}

				return this.headerStyleMerged;
			}
			set
			{
				this.headerStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
        
		}

		/// <summary>
		/// Allows formatting attributes for a selected column header cell.
		/// </summary>
		/// <remarks>
		///<include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/SelectedHeaderStyle/*'/>
		/// </remarks>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_SelectedHeaderStyle")]
		public GridItemStyle SelectedHeaderStyle
		{
			get
			{
				if (this.selectedHeaderStyle == null)
				{
					this.selectedHeaderStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.selectedHeaderStyle;
			}
			set
			{
				this.selectedHeaderStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for a band's selected headers including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get
			{
				if (this.selectedHeaderStyleMerged == null)
				{
					this.selectedHeaderStyleMerged = new GridItemStyle(Grid);

					if (this.HasSelectedHeaderStyle)
						this.selectedHeaderStyleMerged.CopyFrom(this.SelectedHeaderStyle);

					if (lo.MergeStyles)
					{
						// from the lowest priority
						this.selectedHeaderStyleMerged.MergeWith(SelectedRowStyleMerged);
						this.selectedHeaderStyleMerged.MergeWith(HeaderStyleMerged);
					}
				}

				return this.selectedHeaderStyleMerged;
			}
			set
			{
				this.selectedHeaderStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		#endregion default header settings
        

		/// <summary>
		/// Boolean expression to determine whether UltraGridBand is visible or not
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Hidden")]
		[NotifyParentProperty( true )]
		[DefaultValue( false )]
		public bool Hidden
		{
			get
			{
				object o = ViewState[ "Hidden" ];
				return( o != null ) && ( (bool) o );
			}
			set
			{
				ViewState[ "Hidden" ] = value;
			}
		}

		/// <summary>
		/// Gets/sets the amount of space between the left-most column and the next auto-generated child band.
		/// </summary>
		/// <remarks>
		/// Default value of this parameter is 22px.  You may use either px, %, pi or em
		/// unit as the measure of the indentation.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/Indentation/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_Indentation")]
		[NotifyParentProperty( true )]
		[DefaultValue( indentationDefault )]
		public int Indentation
		{
			get
			{
				object o = ViewState[ "Indentation" ];

				return( o != null ) ? ( (int) o ) : indentationDefault;
			}
			set
			{
				ViewState[ "Indentation" ] = value;                
			}
		}

		/// <summary>
		/// Returns the resolved Indentation for a Band, which is either the Bands level Indentation, or the default Indentation from the Layout if the Indentation has not been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int IndentationResolved
		{
			get
			{
				// An Indentation equal to the built-in default of 22 counts as not set, so the
				// layout default is used even when 22 was assigned on purpose.
				int indentLocal = Layout.IndentationDefault;
				if(this.Indentation != indentationDefault) 
					indentLocal = this.Indentation;

				return indentLocal;
			}
		}

		internal string GetIndentationString(bool forceCalc)
		{
			return this.IndentationResolved.ToString()  + "px";
		}
	#endregion properties

		/// <summary>
		/// Gets a flag value whether this band has SortedColumns
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSortedColumns
		{
			get
			{
				if (sortedColumns != null)
				{
					return (this.sortedColumns.Count != 0);
				}
				else
					return false;
			}
		}

		/// <summary>
		/// Gets/sets a collection of sorted columns. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SortedColsCollection SortedColumns
		{
			get
			{
				if (sortedColumns == null)
				{
					this.sortedColumns = new SortedColsCollection();
					this.sortedColumns.setBand(this);
				}

				return this.sortedColumns;
			}
		}
   
		/// <summary>
		/// Gets/sets visibility state of the column footers. 
		/// </summary>
		/// <remarks>
		/// Column footers is the new feature used to get summary of a rows collection in scope on
		/// any particular column.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/ColFootersVisible/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_ColFootersVisible")]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( ShowMarginInfo ), "NotSet" )]
		public ShowMarginInfo ColFootersVisible
		{
			get
			{
				object o = ViewState[ "ColFootersVisible" ];

				return( o != null ) ? ( (ShowMarginInfo) o ) : ShowMarginInfo.NotSet;
			}
			set
			{
				ViewState[ "ColFootersVisible" ] = value;
			}
		}

		/// <summary>
		/// Gets/sets visibility state of the column footers.  
		/// </summary>
		/// <remarks>
		/// Column footers is the new feature used from version 2 to get summary of a rows
		/// collection in scope on any particular column.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/ColFootersVisible/*'/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ShowMarginInfo ColFootersVisibleResolved
		{
			get
			{
				if(this.ColFootersVisible == ShowMarginInfo.NotSet)
				{
					return lo.ColFootersVisibleDefault;
				}
				else
				{
					return this.ColFootersVisible;
				}
			}
		}
        

		/// <summary>
		/// Gets/sets visibility state of the column headers.
		/// </summary>
		/// <remarks>
		/// Column header visibility shall not be set if name tagging is used for columns.  
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/ColHeadersVisible/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_ColHeadersVisible")]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( ShowMarginInfo ), "NotSet" )]
		public ShowMarginInfo ColHeadersVisible
		{
			get
			{
				object o = ViewState[ "ColHeadersVisible" ];

				return( o != null ) ? ( (ShowMarginInfo) o ) : ShowMarginInfo.NotSet;
			}
			set
			{
				ViewState[ "ColHeadersVisible" ] = value;
			}
		}

		/// <summary>
		/// Gets/sets visibility state of the column headers.
		/// </summary>
		/// <remarks>
		/// Column header visibility shall not be set if name tagging is used for columns.  
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/ColHeadersVisible/*'/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ShowMarginInfo ColHeadersVisibleResolved
		{
			get
			{
				if(this.ColHeadersVisible == ShowMarginInfo.NotSet)
				{
					return lo.ColHeadersVisibleDefault;
				}
				else
				{
					return this.ColHeadersVisible;
				}
			}
		}

		/// <summary>
		/// Gets/sets the current row image.
		/// </summary>
		/// <remarks>
		/// Current rows are indicated using the default triangle image as a row selector (if displayed on the data 
		/// plum).  To redefine default image, disable it with inline inheritance (by setting 'none'), or modify the 
		/// existing one, with a different row pointer that is to be shown alongside the current row.  Current row 
		/// is a flag indicating that row pointer is associated with the last row user has clicked on or used the keyboard 
		/// to get to.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/CurrentRowImage/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_CurrentRowImage")]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string CurrentRowImage
		{
			get
			{
				object o = ViewState[ "CurrentRowImage" ];

				return( o != null ) ? ( (string) o ) : "";
			}
			set
			{
				string tmp = value;
				// Backslashes become forward slashes so that the path can be used as a URL. The
				// same applies to the other image paths. A null value throws here.
				tmp = tmp.Replace('\\', '/' );
				ViewState[ "CurrentRowImage" ] = tmp;
			}
		}

		/// <summary>
		/// Gets the resolved CurrentRowImage for a Band, which is either the Bands level CurrentRowImage, or the default CurrentRowImage from the Layout if the CurrentRowImage has not been set.
		/// </summary>
		internal string CurrentRowImageResolved
		{
			get
			{
				if (CurrentRowImage == "")
					return lo.ImageUrls.CurrentRowImageResolved;
				else
					return this.LocalImgPath(CurrentRowImage, "ig_tblTri.gif");
			}
		}

		#region CurrentEditRowImage Property
		/// <summary>
		/// Gets/sets image to display in a row selector of variously edited row.
		/// </summary>
		/// <remarks>
		/// Use CurrentEditRowImage to customize the default image that is displayed when a row 
		/// is selected and edited (e.g., when the row is in edit mode).
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/CurrentEditRowImage/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_CurrentEditRowImage")]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string CurrentEditRowImage
		{
			get
			{
				object o = ViewState[ "CurrentEditRowImage" ];

				return( o != null ) ? ( (string) o ) : "";
			}
			set
			{
				string tmp = value;
				tmp = tmp.Replace('\\', '/' );
				ViewState[ "CurrentEditRowImage" ] = tmp;
			}
		}

		/// <summary>
		/// Gets the resolved CurrentEditRowImage for a Band, which is either the Bands level CurrentEditRowImage, or the default CurrentEditRowImage from the Layout if the CurrentEditRowImage has not been set.
		/// </summary>
		internal string CurrentEditRowImageResolved
		{
			get
			{
				if (CurrentEditRowImage == "")
					return lo.ImageUrls.CurrentEditRowImageResolved;
				else
					return this.LocalImgPath(CurrentEditRowImage, "ig_tblTriEdit.gif");
			}
		}
		#endregion CurrentEditRowImage Property
		/// <summary>
		/// Gets/sets an expanded row image (collapse icon on the browser).
		/// </summary>
		/// <remarks>Customize the row collapse image by setting this field to another URL from which to obtain the image.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/CollapseImage/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_CollapseImage")]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string CollapseImage
		{
			get
			{
				object o = ViewState[ "CollapseImage" ];
				return( o != null ) ? ( (string) o ) : "";
			}
			set
			{
				string tmp = value;
				tmp = tmp.Replace('\\', '/' );
				ViewState[ "CollapseImage" ] = tmp;
			}
		}

		/// <summary>
		/// Returns a preprocessed path of given image file if file path is local one. Otherwise returns img.
		/// </summary>
		/// <param name="img">The image file.</param>
		/// <param name="defImg">The image file to display if parameter img is wventually null or empty string.</param>
		/// <returns>Returns a preprocessed image file path if it is a local file path, or simply img.</returns>
		private string LocalImgPath(string img, string defImg)
		{
			if (img != null)
			{
				// Rooted and relative paths are resolved against the application. Any other name
				// is placed under the layout's image directory, and an empty name uses defImg.
				if( img.StartsWith("/") || 
					img.StartsWith("./") || 
					img.StartsWith("../") ||
					img.StartsWith("~" ) )
				{
					//DO NOT USE Shared.Util.FileUtil.ResolveUrlToHttpPath(string url) because it has no HTmlPage support
					return Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl( img, lo.Grid );
				}
			}

			if (img == null || img == "") img = defImg;
			// The layout's image directory is set to an empty string if it is null, so that the
			// concatenation below works.
			if (lo.ImageUrls.ImageDirectory == null) lo.ImageUrls.ImageDirectory = "";
			return
				Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory( lo.ImageUrls.ImageDirectory, lo.Grid ) +
				img;			
		}

		/// <summary>
		/// Gets the resolved CollapseImage for a Band, which is either the Bands level CollapseImage, or the default CollapseImage from the Layout if the CollapseImage has not been set.
		/// </summary>
		internal string CollapseImageResolved
		{
			get
			{
				if(CollapseImage == "")
					return lo.ImageUrls.CollapseImageResolved;
				else
					return this.LocalImgPath(CollapseImage, "ig_tblMinus.gif");
			}
		}

		/// <summary>
		/// Gets/sets an Expanded row image (expand icon on the browser).
		/// </summary>
		/// <remarks>Customize the row expand image by setting this field to another URL from which to obtain the image.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/ExpandImage/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_ExpandImage")]
		[DefaultValue("")]
		public string ExpandImage
		{
			get
			{
				object o = ViewState[ "ExpandImage" ];
				return( o != null ) ? ( (string) o ) : "";
			}
			set
			{
				string tmp = value;
				tmp = tmp.Replace('\\', '/' );
				ViewState[ "ExpandImage" ] = tmp;
			}
		}

		/// <summary>
		/// Gets the resolved ExpandImage for a Band, which is either the Bands level ExpandImage, or the default ExpandImage from the Layout if the ExpandImage has not been set.
		/// </summary>
		internal string ExpandImageResolved
		{
			get
			{
				if(ExpandImage == "")
					return lo.ImageUrls.ExpandImageResolved;
				else
					return this.LocalImgPath(ExpandImage, "ig_tblPlus.gif");
			}
		}

		/// <summary>
		/// Gets a reference to the UltraWebGrid object that this band belongs to.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraWebGrid Grid
		{
			get
			{
				if (this.lo != null)
				{
					return this.lo.Grid;
				}

				return null;
			}
		}
        
		/// <summary>
		/// Gets the layout object that this band belongs to.
		/// </summary>
		[DefaultValue(null)]
		internal UltraGridLayout Layout
		{
			get
			{
				return this.lo;
			}
			set
			{
				this.lo = value;
			}
		}

		/// <summary>
		/// Cell select type flag.
		/// </summary>
		/// <remarks>
		/// Selection of a cell is possible depending on the user selection method provided selection is set on
		/// at the Layout level. This attribute at the band level animates override of the select 
		/// on/off state from Layout and probably from grid level. The valid values are "Default",
		/// "Single", "Multiple", "Extended", and "None". Selection of a row resets the selected cell
		/// to the active cell, across all of the rows in the group.
		/// Default setting means following behaviour. Multiple mouse clicks are treated as shortcut for 
		/// multiple selection. Shift key used with up-arrow and down-arrow resets selection. Ctrl key 
		/// used with up-arrow and down-arrow moves selection indicaton without changing the selection state.
		///include file='UltraWebGrid.xml' path='//Members[@name="UltraGridBand"]/SelectTypeCell/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_SelectTypeCell")]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( SelectType ), "NotSet" )]
		public SelectType SelectTypeCell
		{
			get
			{
				object o = ViewState[ "SelectTypeCell" ];
				return( o != null ) ? ( (SelectType) o ) : SelectType.NotSet;
			}
			set
			{
				ViewState[ "SelectTypeCell" ] = value;
			}
		}

		/// <summary>
		/// Row select type flag.
		/// </summary>
		/// <remarks>
		/// Selection of a cell is possible depending on the user selection method provided selection is set on
		/// at the Layout level. This attribute at the band level animates override of the select 
		/// on/off state from Layout and probably from grid level. The valid values are "Default",
		/// "Single", "Multiple", "Extended", and "None".
		///include file='UltraWebGrid.xml' path='//Members[@name="UltraGridBand"]/SelectTypeRow/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_SelectTypeRow")]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( SelectType ), "NotSet" )]
		public SelectType SelectTypeRow
		{
			get
			{
				object o = ViewState[ "SelectTypeRow" ];
				return( o != null ) ? ( (SelectType) o ) : SelectType.NotSet;
			}
			set
			{
				ViewState[ "SelectTypeRow" ] = value;
			}
		}
		/// <summary>
		/// Flag column select type.
		/// </summary>
		/// <remarks>
		/// Selection of a cell is possible depending on the user selection method provided selection is set on
		/// at the Layout level. This attribute at the band level animates override of the select 
		/// on/off state from Layout and probably from grid level. The valid values are "Default",
		/// "Single", "Multiple", "Extended", and "None".
		///include file='UltraWebGrid.xml' path='//Members[@name="UltraGridBand"]/SelectTypeCol/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_SelectTypeCol")]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( SelectType ), "NotSet" )]
		public SelectType SelectTypeCol
		{
			get
			{
				object o = ViewState[ "SelectTypeCol" ];
				return( o != null ) ? ( (SelectType) o ) : SelectType.NotSet;
			}
			set
			{
				ViewState[ "SelectTypeCol" ] = value;
			}
		}

		/// <summary>
		/// Describes behavior of clicking a cell in a row or a column. Possible values are SelectOnly and Activate.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CellClickAction")]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( CellClickAction ), "NotSet" )]
		public CellClickAction CellClickAction
		{
			get
			{
				object o = ViewState[ "CellClickAction" ];
				return( o != null ) ? ( (CellClickAction) o ) : CellClickAction.NotSet;
			}
			set
			{
				ViewState[ "CellClickAction" ] = value;
			}
		}

		/// <summary>
		/// Gets/sets the spacing between a cell's edge invisible line and its content.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		[LocalizedDescription("LD_UltraGridBand_P_CellPadding")]
		public int CellPadding
		{
			get
			{
				object o = ViewState[ "CellPadding" ];
				return( o != null ) ? ( (int) o ) : 0;
			}
			set
			{
				ViewState[ "CellPadding" ] = value;
			}
		}

		/// <summary>
		/// Gets the resolved CellPadding for a Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int CellPaddingResolved
		{
			get
			{
				// A value of 0 counts as not set, so a band cannot force zero padding when the
				// layout default is not zero. The same holds for CellSpacing below.
				if (CellPadding != 0)
					return CellPadding;
				else
					return lo.CellPaddingDefault;
			}
		}

		/// <summary>
		/// Gets/sets the spacing between cells.
		/// </summary>
		[DefaultValue(0)]
		[LocalizedDescription("LD_UltraGridBand_P_CellSpacing")]
		[NotifyParentProperty(true)]
		public int CellSpacing
		{
			get
			{
				object o = ViewState[ "CellSpacing" ];
				return( o != null ) ? ( (int) o ) : 0;
			}
			set
			{
				ViewState[ "CellSpacing" ] = value;
			}
		}

		/// <summary>
		/// Gets the resolved CellSpacing for a Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int CellSpacingResolved
		{
			get
			{
				if (CellSpacing != 0)
				{
					return CellSpacing;
				}
				else
				{
					return lo.CellSpacingDefault;
				}
			}
		}
        


		/// <summary>
		/// Generates and inserts numbering into first column.
		/// </summary>
		/// <remarks>
		/// If set to yes, RowNumber in the first column will replace the first constituent part of the 
		///  first column that is normally used for dispaying content of the underlying datasource cell. 
		/// When AllowRowNumbering is set to Yes for a band, the feature is displayed as row numbering
		/// prepending row caption text. Alternatively, if AllowRowNumbering property is set to RowIndex,
		/// the actual index of the row is displayed.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/AllowRowNumbering/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_AllowRowNumbering")]
		[NotifyParentProperty( true )]
		[DefaultValue( RowNumbering.NotSet )]
		public RowNumbering AllowRowNumbering
		{
			get
			{
				object o = ViewState[ "AllowRowNumbering" ];
				return( o != null ) ? ( (RowNumbering) o ) : RowNumbering.NotSet;
			}
			set
			{
				ViewState[ "AllowRowNumbering" ] = value;
			}
		}

		/// <summary>
		/// Determines whether row numbering is allowed for the band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RowNumbering AllowRowNumberingResolved
		{
			get
			{
				if (AllowRowNumbering != RowNumbering.NotSet)
					return AllowRowNumbering;

				// When both the band and the layout are NotSet, numbering resolves to None.
				if (this.lo.AllowRowNumberingDefault != RowNumbering.NotSet)
					return this.lo.AllowRowNumberingDefault;

				return RowNumbering.None; 
			}
		}
		#region CurrentRowNumber Property
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal long CurrentRowNumber
		{
			get
			{
				return currentRowNumber;
			}
			set
			{
				currentRowNumber = value;
			}
		}
		#endregion CurrentRowNumber Property

		/// <summary>
		/// Whether the AllowUpdate is Yes
		/// </summary>
		/// <remarks>
		/// Allows command to be added to the grid where end-user can process updates
		/// to fields contained in band section.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/AllowUpdate/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_AllowUpdate")]
		[NotifyParentProperty( true )]
		[DefaultValue( AllowUpdate.NotSet )]
		public AllowUpdate AllowUpdate
		{
			get
			{
				object o = ViewState[ "AllowUpdate" ];
				return( o != null ) ? ( (AllowUpdate) o ) : AllowUpdate.NotSet;
			}
			set
			{
				// While the layout has a ReadOnly setting, an attempt to allow updating (Yes or
				// RowTemplateOnly) is dropped and the stored value stays as it was.
				if((lo != null && lo.ReadOnly != ReadOnly.NotSet) && (value == AllowUpdate.Yes || value == AllowUpdate.RowTemplateOnly))
				{
					// do not set property if defalt is readonly and we want to override it to true
				}
				else
				{
					ViewState[ "AllowUpdate" ] = value;
				}
			}
		}

		/// <summary>
		/// Determines whether update allowed in band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowUpdate AllowUpdateResolved
		{
			get
			{
				if(this.AllowUpdate != AllowUpdate.NotSet)
				{
					return this.AllowUpdate;
				}
				else
				{
					return lo.AllowUpdateDefault;
				}
			}
		}

		/// <summary>
		/// Whether the current band allows sorting.
		/// </summary>
		/// <remarks>
		/// Band determines, based on value of this property, whether it will be processed
		/// in order of access, in DHTML format sortable, or will respond to certain events.
		/// It may be set to 'yes' value alone, or in combination with OnClick element
		/// of HeaderClickAction (in this case grid determines which header generates a sorting 
		/// event).
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/AllowSorting/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_AllowSorting")]
		[DefaultValue(AllowSorting.NotSet)]
		public AllowSorting AllowSorting
		{
			get
			{
				object o = ViewState[ "AllowSorting" ];
				return( o != null ) ? ( (AllowSorting) o ) : AllowSorting.NotSet;
			}
			set
			{
				ViewState[ "AllowSorting" ] = value;
			}
		}

		/// <summary>
		/// Gets a resolved AllowSorting setting for the Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowSorting AllowSortingResolved
		{
			get
			{
				if(this.AllowSorting != AllowSorting.NotSet)
				{
					return this.AllowSorting;
				}
				else
				{
					return lo.AllowSortingDefault;
				}
			}
		}
        
		/// <summary>
		/// Determines whether column resizing is allowed on a band level. 
		/// </summary>
		/// <remarks>
		/// When set to Yes, most modern browsers allow user interactive resizing of the columns in the same context;
		/// setting is ignored for older versions (Netscape 4, older IE), and Macintosh OS platforms.
		/// Some older browsers or Netscape may show unsized columns on each rendering. This value
		/// will override the Layout AllowColSizing property
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/AllowColSizing/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_AllowColSizing")]
		[NotifyParentProperty( true )]
		[DefaultValue( AllowSizing.NotSet )]
		public AllowSizing AllowColSizing
		{
			get
			{
				object o = ViewState[ "AllowColSizing" ];

				return( o != null ) ? ( (AllowSizing) o ) : AllowSizing.NotSet;
			}
			set
			{
				ViewState[ "AllowColSizing" ] = value;
			}
		}

		/// <summary>
		/// Determines whether band allows column sizing.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowSizing AllowColSizingResolved
		{
			get
			{
				if (this.AllowColSizing != AllowSizing.NotSet)
					return this.AllowColSizing;

				return this.lo.AllowColSizingDefault;
			}
		}

		/// <summary>
		/// Determines whether row resizing is allowed on a band level. 
		/// </summary>
		/// <remarks>
		/// When set to Yes, modern browsers allow user interactive resizing of the rows in the same context.
		/// Setting is ignored for older browsers and Macintosh OS platforms.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/RowSizing/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_RowSizing")]
		[NotifyParentProperty( true )]
		[DefaultValue( AllowSizing.NotSet )]
		public AllowSizing RowSizing
		{
			get
			{
				object o = ViewState[ "RowSizing" ];

				return( o != null ) ? ( (AllowSizing) o ) : AllowSizing.NotSet;
			}
			set
			{
				ViewState[ "RowSizing" ] = value;
			}
		}

		/// <summary>
		/// Gets a resolved row sizing setting for the Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowSizing RowSizingResolved
		{
			get
			{
				if (this.RowSizing != AllowSizing.NotSet)
					return this.RowSizing;

				return this.Layout.RowSizingDefault;
			}
		}

		#region default footer settings
		/// <summary>
		/// Gets/sets settings used by column footers on this band.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_FooterStyle")]
		public GridItemStyle FooterStyle
		{
			get
			{
				if (this.footerStyle == null)
				{
					this.footerStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.footerStyle;
			}
			set
			{
				this.footerStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Returns a GridItemStyle that represents the default style values for a band's footer including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle FooterStyleMerged
		{
			get
			{
				if (this.footerStyleMerged == null)
				{
					this.footerStyleMerged = new GridItemStyle(Grid);

					if(this.HasFooterStyle)
						footerStyleMerged.CopyFrom(this.FooterStyle);				

					if (Layout.MergeStyles)
					{
						if (this.HasHeaderStyle)
						{
							footerStyleMerged.MergeWith(HeaderStyle);
							footerStyleMerged.MergeWith(HeaderStyle, "height");
						}
	
						footerStyleMerged.MergeWith(Layout.FooterStyleMerged);

						footerStyleMerged.MergeWith(Layout.FooterStyleMerged, "height");
						footerStyleMerged.MergeWith(Layout.HeaderStyleDefault, "height");                        
					}
				}

				return this.footerStyleMerged;
			}
			set
			{
				this.footerStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		#endregion default footer settings

		/// <summary>
		/// Flag checking for the significance of styles applied to a grid band footer.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFooterStyle
		{
			get
			{
				return (this.footerStyle != null);
			}
		}
		/// <summary>
		/// Checks whether this band lies below the specified band in the hierarchy.
		/// </summary>
		/// <param name="band">The band to compare this band with.</param>
		/// <returns>True if this band's index is greater than the index of the specified band.</returns>
		internal bool IsDescendantOfBand(UltraGridBand band)
		{
			// Descent is decided purely by band index, which matches the single-chain ordering
			// used by ParentBand.
			return (this.Index > band.Index);
		}

		/// <summary>
		/// Checks if this band is a descendant of the specified band.
		/// </summary>
		/// <param name="band">The band to check against this band.</param>
		/// <returns>True if this bands chain is a descendant.</returns>
		internal bool IsTrivialDescendantOf(UltraGridBand band)
		{
			return (this.Index >= band.Index);
		}

		/// <summary>
		/// Checks whether this band is outlook grouped.
		/// </summary>
		/// <returns>True if it is grouped.</returns>
		internal bool IsGrouped()
		{
			// A band is grouped only in OutlookGroupBy view, and only when its first sorted column
			// is a group-by column.
			return  this.Layout.ViewType == ViewType.OutlookGroupBy && 
				this.SortedColumns.Count > 0 && 
				this.SortedColumns[0].IsGroupByColumn; 
		}

		/// <summary>
		/// Gets/sets the grid lines to be displayed on the UltraGrid.
		/// </summary>
		/// <remarks>
		/// Customize grid lines by assigning a UltraGridLines enum value.
		/// <br/>The valid values to assign are:<br/>
		/// <UL>
		///     <LI>None
		///     <LI>Horizontal
		///     <LI>Vertical
		///     <LI>Both
		/// </UL>
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/GridLines/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_GridLines")]
		[NotifyParentProperty( true )]
		[DefaultValue( UltraGridLines.NotSet )]
		public UltraGridLines GridLines
		{
			get
			{
				object o = ViewState[ "GridLines" ];
				return( o != null ) ? ( (UltraGridLines) o ) : UltraGridLines.NotSet;
			}
			set
			{
				ViewState[ "GridLines" ] = value;
			}
		}

		/// <summary>
		/// Gets a resolved gridlines value for the band.
		/// </summary>
		/// <returns>The resolved value.</returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridLines GridLinesResolved
		{
			get
			{
				if (this.GridLines == UltraGridLines.NotSet)
					return lo.GridLinesDefault;
				return GridLines;
			}
		}
        


		/// <summary>
		/// Gets/sets group by row description mask.
		/// </summary>
		/// <remarks>
		/// Depending on band's position in ordered rendering branch, each band supplies a
		/// mask that describes rows to sequentially follow the header (in complex db 
		/// relations model in DB terms). For a root band to define formatted header text for each
		/// group, it must consist of a predefined sequence of three optional tags. Performing 
		/// in a scenario in the above  example they will render the Last name, while count will 
		/// equal all of the names that start with the letter. The header text or a header 
		/// for a sequential band is built around a joint data relations field --  primary 
		/// key to foreign key. Usually sording is always applicable on these types of bands 
		/// since there is a natural sorting order in primary keys. Bands that do not render 
		/// headers may be collaped using the mouse, but will not feature the (-)/(+)
		/// text-collapsing control typical of listing-based preceeding band tables. An
		/// optional formerly presented (+)/(-) icons display will exist preceeding a band
		/// header, regardless of whether any of the tags are present or not.
		/// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraWebGrid.TableLayout"/>
		/// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraGridBand.SortedColumns"/>
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/GroupByRowDescriptionMask/*'/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_GroupByRowDescriptionMask")]
		[NotifyParentProperty( true )]
		[DefaultValue( groupByRowDescriptionMaskDefault )]
		public string GroupByRowDescriptionMask
		{
			get
			{
				object o = ViewState[ "GroupByRowDescriptionMask" ];

				return( o != null ) ? ( (string) o ) : groupByRowDescriptionMaskDefault;
			}
			set
			{
				ViewState[ "GroupByRowDescriptionMask" ] = value;
			}
		}

		/// <summary>
		/// Gets the resolved group by row description mask for the band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string GroupByRowDescriptionMaskResolved
		{
			get
			{
				// A mask equal to the built-in default counts as not set and is replaced by the
				// layout's mask.
				if (this.GroupByRowDescriptionMask.Equals(groupByRowDescriptionMaskDefault))
					return lo.GroupByRowDescriptionMaskDefault;

				return GroupByRowDescriptionMask;
			}
		}

		/// <summary>
		/// Gets/sets a string used to replace the standard database null.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_NullText")]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string NullText
		{
			get
			{
				object o = ViewState[ "NullText" ];
				return( o != null ) ? ( (string) o ) : "";
			}
			set
			{
				ViewState[ "NullText" ] = value;
			}
		}

		/// <summary>
		/// Gets the NullText for a Band
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string NullTextResolved
		{
			get
			{
				string nullTextResolved = Layout.NullTextDefault;

				// An empty NullText falls back to the layout's text, so an empty string cannot be
				// forced at band level.
				if (NullText != null && NullText.Length > 0)
					nullTextResolved = NullText;
                
				return nullTextResolved;
			}
		}

		/// <summary>
		/// Gets the parent Band for a Band
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand ParentBand
		{
			get
			{
				// The parent is taken to be the band before this one in the layout, so the
				// hierarchy is a single chain of bands ordered by index.
				if (Index == 0)
					return null;
				else
					return Layout.Bands[Index - 1];
			}
		}

		/// <summary>
		/// Gets/sets the BaseTableName for a Band, which is the name of the table that the Band's dataset is bound to
		/// </summary>
		[ReadOnly(true)]
		[LocalizedDescription("LD_UltraGridBand_P_BaseTableName")]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string BaseTableName
		{
			get
			{
				object o = ViewState[ "BaseTableName" ];
				return( o != null ) ? ( (string) o ) : string.Empty;
			}
			set
			{
				ViewState[ "BaseTableName" ] = value;
			}
		}
        
		/// <summary>
		/// Indicates whether the band has row style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowStyle
		{
			get
			{
				return (this.rowStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has row expand area style setting.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowExpAreaStyle
		{
			get
			{
				return (this.rowExpAreaStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has selected rows style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSelectedRowStyle
		{
			get
			{
				return (this.selectedRowStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has edit cell style setting.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditCellStyle
		{
			get
			{
				return (this.editCellStyle != null);
			}
		}


		/// <summary>
		/// Indicates whether the band has group by rows style setting.
		/// </summary>
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasGroupByRowStyle
		{
			get
			{
				return (this.groupByRowStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has selected group by rows style setting.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedGroupByRowStyle
		{
			get
			{
				return (this.selectedGroupByRowStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has row selector style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowSelectorStyle
		{
			get
			{
				return (this.rowSelectorStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has row alternate styleetting.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowAlternateStyle
		{
			get
			{
				return (this.rowAlternateStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has header style setting.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderStyle
		{
			get
			{
				return (this.headerStyle != null);
			}
		}

		/// <summary>
		/// Indicates whether the band has selected headers style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSelectedHeaderStyle
		{
			get
			{
				return (this.selectedHeaderStyle != null);
			}
		}

		/// <summary>
		/// Gets/sets child band column key.
		/// </summary>
		/// <remarks>
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/ChildBandColumn/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraGridBand_P_ChildBandColumn")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		public string ChildBandColumn
		{
			get
			{
				object o = ViewState[ "ChildBandColumn" ];
				return( o != null ) ? ( (string) o ) : string.Empty;
			}
			set
			{
				ViewState[ "ChildBandColumn" ] = value;
			}
		}

		internal int ColumnsVersion
		{
			get
			{
				return this.columnsVersion;
			}
		}

		internal void BumpColumnsVersion()
		{
			this.columnsVersion++;
		}

		internal int GroupByHierarchyVersion
		{
			get
			{
				return this.groupByHierarchyVersion;
			}
		}

		internal void BumpGroupByHierarchyVersion()
		{
			this.groupByHierarchyVersion++;
		}

		private void EnsureCalcReferenceNameInitialized()
		{
			// Key and lastKey are compared by reference, not by value. Assigning Key a new string
			// object, even one equal to the old key, rebuilds the cached name.
			if (this.cachedNormalizedCalcReferenceName == null || (object)this.lastKey != (object)this.Key)
			{
				nameOfCalcRef = Key;
				// A band without a Key gets the name "_Band_{index}". For example, the third band
				// gets "_Band_2".
				if (nameOfCalcRef == null || nameOfCalcRef.Length == 0)
				{
					int index = Index;
					// The index used here is the band's position in its collection. It is -1 when
					// the band is in no collection.
					nameOfCalcRef = String.Format("_Band_{0}", index);

					// If another band in the collection already uses that generated name as its
					// Key, the two names would collide in formulas, so a DuplicateNameException is
					// thrown.
					if (this.PrimaryCollection != null)
					{
						int i = this.PrimaryCollection.IndexOf(nameOfCalcRef);
						if (-1 != i)
						{
							string resourceKey = "LE_BandKeyContainsReservedTag";
							object[] values = new object[2];
							values[0] = i;
							values[1] = index;
							throw new System.Data.DuplicateNameException(SR.GetString(resourceKey, values));
						}
					}
				}

				// The normalized form is escaped for the reference parser and lowercased with the
				// calc culture. It is what formula lookups compare against.
				nameOfCalcRef = Infragistics.WebUI.CalcEngine.RefParser.EscapeString(nameOfCalcRef, false);
                cachedNormalizedCalcReferenceName = nameOfCalcRef.ToLower( Infragistics.WebUI.UltraWebGrid.UltraCalc.RefUtils.UltraCalcCulture );
				this.lastKey = this.Key;
			}
		}

		internal Infragistics.WebUI.UltraWebGrid.UltraCalc.BandReference CalcReference
		{
			get
			{
				// The reference is created only once the band has a layout. Before that, null is
				// returned.
				if (calcReference == null && Layout != null)
				{
					calcReference = new Infragistics.WebUI.UltraWebGrid.UltraCalc.BandReference(this);
				}
				return calcReference;
			}
		}

		internal bool HasCalcReference
		{
			get
			{
				return null != calcReference;
			}
		}

		/// <summary>
		/// Resets a cached link to the block reference.
		/// </summary>
		internal void ResetCalcReference()
		{
			if ( this.columns != null )
			{
				for ( int i = 0, count = columns.Count; i < count; i++ )
				{
					UltraGridColumn column = columns[ i ];
					if ( column != null )
					{
						if ( column.HasCalcReference )
						{
							column.ResetCalcReference( );
						}

						if ( column.HasFooter )
						{
							ColumnFooter footer = column.Footer;
							if ( footer.HasCalcReference )
							{
								footer.ResetCalcReference( );
							}
						}
					}
				}
			}

			// The cached name is cleared together with the reference, so the next access rebuilds
			// both from the current Key and Index.
			calcReference            = null;
            cachedNormalizedCalcReferenceName = null;
			this.lastKey = null;
		}

		/// <summary>
		/// Gets/sets the style applied to cells whose formula could not be evaluated.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyle")]
		[DefaultValue( null )]
		public GridItemStyle FormulaErrorStyle
		{
			get
			{
				if (this.formulaErrorStyle == null)
				{
					this.formulaErrorStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.formulaErrorStyle;
			}
			set
			{
				this.formulaErrorStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}


		
		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for a band's 
		/// FormulaErrorRow style.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle FormulaErrorStyleMerged
		{
			get
			{
				if (this.formulaErrorStyleMerged == null)
				{
					this.formulaErrorStyleMerged = new GridItemStyle(Grid);

					if (HasFormulaErrorStyle)
						formulaErrorStyleMerged.CopyFrom(FormulaErrorStyle);

					if (Layout.MergeStyles)
					{
						formulaErrorStyleMerged.MergeWith(Layout.FormulaErrorStyleDefault);
						formulaErrorStyleMerged.MergeWith(Layout.FormulaErrorStyleDefault, "height");
					}
				}

				return this.formulaErrorStyleMerged;
			}
			set
			{
				this.formulaErrorStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Indicates whether the band has FormulaError style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFormulaErrorStyle
		{
			get
			{
				return (this.formulaErrorStyle != null);
			}
		}

		/// <summary>
		/// Returns the resolved formula error style.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GridItemStyle FormulaErrorStyleResolved
		{
			get 
			{
				if (HasFormulaErrorStyle)
					return FormulaErrorStyle;
				else
					return Layout.FormulaErrorStyleDefault;
			}
		}
		internal string CalcReferenceName
		{
			get
			{
				this.EnsureCalcReferenceNameInitialized();
				return this.nameOfCalcRef;
			}
		}

		internal FormulaRowIndexSource FormulaRowIndexSourceResolved
		{
			get 
			{
				return FormulaRowIndexSource.RowIndex;
			}
		}

		internal string NormalizedCalcReferenceName
		{
			get 
			{
				EnsureCalcReferenceNameInitialized();
                return cachedNormalizedCalcReferenceName;
			}
		}

		internal PropertyDescriptor NextLevelPropDescriptor
		{
			get
			{
				return this.nextLevelPropDescriptor;
			}
			set
			{
				this.nextLevelPropDescriptor = value;
			}
		}

		internal bool HasStationaryHeader
		{
			get
			{
				// A stationary header applies only to the first band, only on the listed browsers,
				// and only when the headers are visible. It is also excluded in a grouped view
				// unless the layout allows stationary margins there.
				if (Index == 0 &&
					(Layout.Browser == BrowserTarget.IE6 || Layout.Browser == BrowserTarget.IE5 || Layout.IsNetscapeUpLevelBrowser()) &&
					(!IsGrouped() || Layout.StationaryMarginsOutlookGroupBy) &&
					ColHeadersVisibleResolved != ShowMarginInfo.No)
				{
					return Layout.StationaryMargins == StationaryMargins.Header || Layout.StationaryMargins == StationaryMargins.HeaderAndFooter;
				}

				return false;
			}
		}

		internal bool HasStationaryFooter
		{
			get
			{
				// Footers must be explicitly Yes, whereas for headers anything but No is enough.
				if (Index == 0 &&
					(Layout.Browser == BrowserTarget.IE6 || Layout.Browser == BrowserTarget.IE5 || Layout.IsNetscapeUpLevelBrowser()) &&
					(!IsGrouped() || Layout.StationaryMarginsOutlookGroupBy) &&
					ColFootersVisibleResolved == ShowMarginInfo.Yes)
				{
					return Layout.StationaryMargins == StationaryMargins.Footer || Layout.StationaryMargins == StationaryMargins.HeaderAndFooter;
				}

				return false;
			}
		}

		/// <summary>
		/// Allows the applying of a RowTemplate (UltraGridRow in particular) style.
		/// </summary>
		/// <remarks>
		/// Uses the UltraGridRow to provide an alternate Style for all rows in the band. 
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/RowEditTemplate/*'/>
		/// </remarks>
		[TemplateContainer(typeof(RowEditItem))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable( false )]
		public System.Web.UI.ITemplate RowEditTemplate
		{
			get
			{
				return this.rowEditTemplate;
			}
			set
			{
				// Setting a template also creates the RowEditItem container it needs, if there is
				// none yet.
				if( this.RowEditItem == null )
				{
					this.RowEditItem = new RowEditItem( this );
				}

				this.rowEditTemplate = value;
			}
		}

		/// <summary>
		/// Gets/sets the UltraGridRow used to render the style of the cells in the UltraGrid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RowEditItem RowEditItem
		{
			get
			{
				return this.rowEditItem;
			}
			set
			{
				this.rowEditItem = value;
			}
		}

		/// <summary>
		/// Gets/sets the effects for expanding the row.
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridBand_P_RowExpandEffects")]
		public ExpandEffects RowExpandEffects
		{
			get
			{
				if(this.rowExpandEffects == null)
				{
					this.rowExpandEffects = new ExpandEffects();
				}

				return this.rowExpandEffects;
			}
			set
			{
				this.rowExpandEffects = value;
			}
		}

		/// <summary>
		/// Indicates if there is row expand effects.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowExpandEffects
		{
			get
			{
				return (this.rowExpandEffects != null);
			}
		}


		/// <summary>
		/// Gets/sets template row style.
		/// </summary>
		/// <remarks>
		/// Together with property RowTemplate, property RowTemplateStyle allows definition of the
		/// additional operational characteristic that the row confers to the band. Each element in 
		/// the row template property is a configuration element as defined in the UltraGridColumn 
		/// object model. This style is merged with row style to appear under this mode.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/RowTemplate/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraGridBand_P_RowTemplateStyle")]
		[LocalizedCategory("LC_Styles")]
		public GridItemStyle RowTemplateStyle
		{
			get
			{
				if (this.rowTemplateStyle == null)
				{
					this.rowTemplateStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}
				return this.rowTemplateStyle;
			}
			set
			{
				this.rowTemplateStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Returns a GridItemStyle class that represents the default style values for a band including inherited styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle RowTemplateStyleMerged
		{
			get
			{
				if (this.rowTemplateStyleMerged == null)
				{
					this.rowTemplateStyleMerged = new GridItemStyle(Grid);

					if(HasRowTemplateStyle)
						rowTemplateStyleMerged.CopyFrom(RowTemplateStyle);

					if (Layout.MergeStyles)
					{
						rowTemplateStyleMerged.MergeWith(RowStyleMerged);                       
					}

				}
				return this.rowTemplateStyleMerged;
			}
			set
			{
				this.rowTemplateStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
        
		/// <summary>
		/// Property to check if grid has RowTemplateStyle
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowTemplateStyle
		{
			get
			{
				return (rowTemplateStyle != null);
			}
		}

		/// <summary>
		/// Gets/sets the border collapse mode used by the band.
		/// </summary>
		/// <remarks>
		/// The setting is ignored when the layout uses fixed headers.
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/BorderCollapse/*'/>
		/// </remarks>
		[NotifyParentProperty(true)]
		[DefaultValue(BorderCollapse.NotSet)]
		[LocalizedDescription("LD_UltraGridBand_P_BorderCollapse")]
		public BorderCollapse BorderCollapse
		{
			get
			{
				object o = ViewState[ "BorderCollapse" ];
				return( o != null ) ? ( (BorderCollapse) o ) : BorderCollapse.NotSet;
			}
			set
			{
				// When the layout uses fixed headers, any stored value is removed, so the resolved
				// value falls back to the layout default.
				if(this.Layout != null && this.Layout.UseFixedHeaders)
				{
					this.ViewState.Remove("BorderCollapse");
				}
				else
				{
					ViewState[ "BorderCollapse" ] = value;  
				}				
			}
		}

		/// <summary>
		/// Gets a resolved BorderCollapse setting for the Layout.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BorderCollapse BorderCollapseResolved
		{
			get
			{
				if (this.BorderCollapse == BorderCollapse.NotSet)
					return lo.BorderCollapseDefault;
				return this.BorderCollapse;
			}
		}

		/// <summary>
		/// Gets/sets whether to allow the user to move columns with drag & drop.
		/// </summary>
		[DefaultValue(AllowColumnMoving.NotSet)]
		[LocalizedDescription("LD_UltraGridBand_P_AllowColumnMoving")]
		[NotifyParentProperty(true)]
		public AllowColumnMoving AllowColumnMoving
		{
			get
			{
				object o = this.ViewState[ "AllowColumnMoving" ];
				return( o != null ) ? ( (AllowColumnMoving) o ) : AllowColumnMoving.NotSet;
			}
			set
			{
				// OnClient is stored only when there is no grid or its browser level is Xml. In
				// every other case the assignment is ignored.
				if (value == AllowColumnMoving.OnClient && Grid != null && Grid.Browser != BrowserLevel.Xml)
					return;
				this.ViewState[ "AllowColumnMoving" ] = value;
			}
		}

		/// <summary>
		/// Gets a resolved AllowColumnMoving setting for the band.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowColumnMoving AllowColumnMovingResolved
		{
			get
			{
				if (this.AllowColumnMoving == AllowColumnMoving.NotSet)
					return this.lo.AllowColumnMovingDefault;
				return this.AllowColumnMoving;
			}
		}

		/// <summary>
		/// Gets/sets the indicator location for the fixed header columns.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_FixedHeaderIndicator")]
		[DefaultValue(typeof(FixedHeaderIndicator), "NotSet")]
		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get
			{
				object o = ViewState[ "FixedHeaderIndicator" ];
				return( o != null ) ? ( (FixedHeaderIndicator) o ) : FixedHeaderIndicator.NotSet;
			}
			set
			{
				ViewState[ "FixedHeaderIndicator" ] = value;
			}
		}
		/// <summary>
		/// Gets a resolved FixedHeaderIndicator setting for the Band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public FixedHeaderIndicator FixedHeaderIndicatorResolved
		{
			get
			{
				FixedHeaderIndicator fixedHeaderIndicator = lo.FixedHeaderIndicatorDefault;
				if (this.FixedHeaderIndicator != FixedHeaderIndicator.NotSet)
					fixedHeaderIndicator = this.FixedHeaderIndicator;
				return fixedHeaderIndicator;
			}
		}
		/// <summary>
		/// Gets/sets the cell formatting attributes for fixed header columns.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraGridBand_P_FixedCellStyle")]
		[LocalizedCategory("LC_Styles")]
		public GridItemStyle FixedCellStyle
		{
			get
			{
				if (this.fixedCellStyle == null)
				{
					this.fixedCellStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.fixedCellStyle;
			}
			set
			{
				this.fixedCellStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
		/// <summary>
		/// Gets/sets the cell formatting attributes for fixed header columns.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedCellStyleMerged
		{
			get
			{
				if (this.fixedCellStyleMerged == null)
				{
					this.fixedCellStyleMerged = new GridItemStyle(Grid);

					if (HasFixedCellStyle)
						fixedCellStyleMerged.CopyFrom(FixedCellStyle);

					if (Layout.MergeStyles)
					{
						fixedCellStyleMerged.MergeWith(Layout.FixedCellStyleMerged);
					}
				}

				return this.fixedCellStyleMerged;
			}
			set
			{
				this.fixedCellStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
		/// <summary>
		/// Gets/sets the formatting attributes for column headers.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraGridBand_P_FixedHeaderStyle")]
		[LocalizedCategory("LC_Styles")]
		public GridItemStyle FixedHeaderStyle
		{
			get
			{
				if (this.fixedHeaderStyle == null)
				{
					this.fixedHeaderStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.fixedHeaderStyle;
			}
			set
			{
				this.fixedHeaderStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
		/// <summary>
		/// Gets/sets the formatting attributes for column headers.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedHeaderStyleMerged
		{
			get
			{
				if (this.fixedHeaderStyleMerged == null)
				{
					this.fixedHeaderStyleMerged = new GridItemStyle(Grid);

					if (HasFixedHeaderStyle)
						fixedHeaderStyleMerged.CopyFrom(FixedHeaderStyle);

					if (Layout.MergeStyles)
					{
						fixedHeaderStyleMerged.MergeWith(Layout.FixedHeaderStyleMerged);
					}
				}

				return this.fixedHeaderStyleMerged;
			}
			set
			{
				this.fixedHeaderStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
		/// <summary>
		/// Gets/sets the cell formatting attributes for fixed footer columns.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraGridBand_P_FixedFooterStyle")]
		[LocalizedCategory("LC_Styles")]
		public GridItemStyle FixedFooterStyle
		{
			get
			{
				if (this.fixedFooterStyle == null)
				{
					this.fixedFooterStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
				}

				return this.fixedFooterStyle;
			}
			set
			{
				this.fixedFooterStyle = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}
		/// <summary>
		/// Gets/sets the cell formatting attributes for fixed footer columns.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedFooterStyleMerged
		{
			get
			{
				if (this.fixedFooterStyleMerged == null)
				{
					this.fixedFooterStyleMerged = new GridItemStyle(Grid);

					if (HasFixedFooterStyle)
						fixedFooterStyleMerged.CopyFrom(FixedFooterStyle);

					if (Layout.MergeStyles)
					{
						fixedFooterStyleMerged.MergeWith(FixedHeaderStyleMerged);
						fixedFooterStyleMerged.MergeWith(FixedHeaderStyleMerged, "height");
						fixedFooterStyleMerged.MergeWith(Layout.FixedFooterStyleMerged);
						fixedFooterStyleMerged.MergeWith(Layout.FixedFooterStyleMerged, "height");
					}
				}

				return this.fixedFooterStyleMerged;
			}
			set
			{
				this.fixedFooterStyleMerged = value;
				if( value != null ) value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Indicates whether the band has the Fixed Cell style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFixedCellStyle
		{
			get
			{
				return (this.fixedCellStyle != null);
			}
		}
		/// <summary>
		/// Indicates whether the band has the Fixed Header style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFixedHeaderStyle
		{
			get
			{
				return (this.fixedHeaderStyle != null);
			}
		}
		/// <summary>
		/// Indicates whether the band has the Fixed Footer style setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFixedFooterStyle
		{
			get
			{
				return (this.fixedFooterStyle != null);
			}
		}
		/// <summary>
		/// Gets/sets the layout for header rows (for exporting multi-row layouts).
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_HeaderLayout")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public HeadersCollection HeaderLayout
		{
			get
			{
				if (this.headerLayout == null)
				{
					this.headerLayout = new HeadersCollection();
					this.headerLayout.Band = this;
				}
				return this.headerLayout;
			}
			set
			{
				this.headerLayout = value;
			}
		}
		/// <summary>
		/// Indicates whether the band has the HeaderLayout setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHeaderLayout
		{
			get
			{
				return (this.headerLayout != null && !this.HeaderLayout.IsDefault());
			}
		}
		/// <summary>
		/// Gets/sets the layout for footer rows (for exporting multi-row layouts).
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_FooterLayout")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public HeadersCollection FooterLayout
		{
			get
			{
				if (this.footerLayout == null)
				{
					this.footerLayout = new HeadersCollection();
					this.footerLayout.Band = this;
				}
				return this.footerLayout;
			}
			set
			{
				this.footerLayout = value;
			}
		}
		/// <summary>
		/// Indicates whether the band has the FooterLayout setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFooterLayout
		{
			get
			{
				return (this.footerLayout != null && !this.FooterLayout.IsDefault());
			}
		}
		/// <summary>
		/// Gets/sets the display of group by columns in each displayed band.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_GroupByColumnsHidden")]
		[DefaultValue(typeof(GroupByColumnsHidden), "NotSet")]
		public GroupByColumnsHidden GroupByColumnsHidden
		{
			get
			{
				object o = ViewState[ "GroupByColumnsHidden" ];
				return( o != null ) ? ( (GroupByColumnsHidden) o ) : GroupByColumnsHidden.NotSet;
			}
			set
			{
				ViewState[ "GroupByColumnsHidden" ] = value;
			}
		}

		/// <summary>
		/// Gets a resolved GroupByColumnsHidden setting for the band.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GroupByColumnsHidden GroupByColumnsHiddenResolved
		{
			get
			{
				// Don't display group by columns if header layout is set explicitly. Headers
				// cannot have group by labels inside of them.
				//
				if ( this.HasHeaderLayout || this.HasFooterLayout )
					return GroupByColumnsHidden.No;

				if (this.GroupByColumnsHidden == GroupByColumnsHidden.NotSet)
				{
					return this.lo.GroupByColumnsHiddenDefault;
				}
				return this.GroupByColumnsHidden;
			}
		}
		/// <summary>
		/// Describes settings for the AddNewRow.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridBand_P_AddNewRow")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AddNewRow AddNewRow
		{
			get
			{
				if (this.addNewRow == null)
				{
					this.addNewRow = new AddNewRow( );
					this.addNewRow.Band = this;
					// A row settings object created after tracking has started must begin tracking
					// at once, or its changes would be left out of view state.
					if (this.IsTrackingViewState)
						((IStateManager)this.addNewRow).TrackViewState();

				}
				return this.addNewRow;
			}
		}
		/// <summary>
		/// Indicates whether the band has an AddNewRow setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAddNewRow
		{
			get
			{
				return (this.addNewRow != null);
			}
		}
		internal int FirstNonFixedIndex
		{
			get
			{
				// With fixed headers, this returns the count of leading columns whose header is
				// fixed, which is also the index of the first scrolling column. Without fixed
				// headers it returns -1.
				if( this.lo.UseFixedHeaders )
				{
					int i = 0;
					while( i < this.Columns.Count && this.Columns[ i ].Header.Fixed )
					{
						i++;
					}
					return i;
				}
				return -1;
			}
		}

		internal string ResolvedBandItemClassName
		{
			get
			{
				return this.resolvedBandItemClassName;
			}
			set
			{
				this.resolvedBandItemClassName = value;
			}
		}
		internal string ResolvedBandAltClassName
		{
			get
			{
				return this.resolvedBandAltClassName;
			}
			set
			{
				this.resolvedBandAltClassName = value;
			}
		}
		internal string ResolvedBandRowLabelClassName
		{
			get
			{
				return this.resolvedBandRowLabelClassName;
			}
			set
			{
				this.resolvedBandRowLabelClassName = value;
			}
		}
		internal string ResolvedBandRowExpAreaClassName
		{
			get
			{
				return this.resolvedBandRowExpAreaClassName;
			}
			set
			{
				this.resolvedBandRowExpAreaClassName = value;
			}
		}
		internal string ResolvedBandGroupClassName
		{
			get
			{
				return this.resolvedBandGroupClassName;
			}
			set
			{
				this.resolvedBandGroupClassName = value;
			}
		}
		/// <summary>
		/// Returns a string representation of this band.
		/// </summary>
		/// <returns>Band name.</returns>
		public override string ToString()
		{
			if (this.Key == null || this.Key.Length == 0)
			{
				string position = this.Index.ToString();				
				return SR.GetString( "Band" ) + " (" + position + ")";
			}

			return this.Key;
		}

		internal UltraGridRow AddNewInternal()
		{
			// The target rows are found from the active cell's row if there is one, otherwise from
			// the active row.
			UltraGridRow currActiveRow = lo.ActiveRow;

			RowsCollection rows = null;
			if (lo.ActiveCell != null)
				currActiveRow = lo.ActiveCell.Row;

			if (currActiveRow != null)
			{
				rows = currActiveRow.ParentCollection;
				// If the active row belongs to another band, the row is placed in one of three
				// ways. When that band is the parent, the row goes into the active row's children.
				// When that band is deeper, the code climbs to the ancestor collection of this
				// band. When it is any shallower band, no row is added.
				if (currActiveRow.Band != this)
				{
					if (currActiveRow.Band.Index == Index - 1)
                        rows = currActiveRow.Rows;
					else if (currActiveRow.Band.Index > Index)
					{
						while (rows != null && rows.Band.Index != Index)
							rows = ((UltraGridRow)rows.Owner).ParentCollection;
					}
					else
						return null;
				}
				// No row is added into a grouped band, because its rows collection holds group
				// rows rather than data rows.
				if (rows == null || rows.Band.IsGrouped())
					return null;
			}
			else
			{
				// With no active row, only the first band can receive a new row, and it goes to
				// the layout's top-level rows.
				if (Index > 0)
					return null;
				rows = lo.Rows;
			}
			
			addedNewRow = new UltraGridRow();
			rows.Add(addedNewRow);
			addedNewRow.setParentCollection(rows);

			// Only columns whose DefaultValue is not null get a value copied. All other cells keep
			// whatever the new row starts with.
			for (int i = 0; i < Columns.Count; i++)
			{
				UltraGridCell cell = addedNewRow.Cells[i];
				if (Columns[i].DefaultValue != null)
					cell.Value = Columns[i].DefaultValue;
			}
			addedNewRow.Activate();
			// Only top-level rows affect paging, so the page count is recalculated only for band
			// 0.
			if (Index == 0)
				Layout.Grid.CalculatePageCount();
			Layout.Grid.OnInitializeRow(addedNewRow);
			return addedNewRow;
		}

		/// <summary>
		/// Adds a new row with default values to UltraGrid and begins editing.
		/// </summary>
		/// <returns>A reference to the new row</returns>
		public UltraGridRow AddNew()
		{
			// Either the band or the layout default must be exactly Yes. Any other band value,
			// including NotSet, still allows the add when the layout says Yes.
			if (this.AllowAdd != AllowAddNew.Yes && this.Layout.AllowAddNewDefault != AllowAddNew.Yes)
				return null;

			return this.AddNewInternal();
		}

		/// <summary>
		/// Resets the band's settings and styles to their defaults.
		/// </summary>
		/// <remarks>
		///include file='UltraWebGrid.xml' path='//Members[@name="ULTRAGRIDBAND"]/Reset/*'/>
		/// </remarks>
		public void Reset()
		{
			// Dropping the StateBag clears every simple property back to its default. The styles
			// are then reset one by one, and each stays allocated.
			this._viewState = null;

			if (this.HasEditCellStyle)
				this.EditCellStyle.Reset();

			if (this.HasFooterStyle)
				this.FooterStyle.Reset();

			if (this.HasGroupByRowStyle)
				this.GroupByRowStyle.Reset();

			if (this.HasRowTemplateStyle)
				this.RowTemplateStyle.Reset();

			if (this.HasHeaderStyle)
				this.HeaderStyle.Reset();

			if (this.HasRowAlternateStyle)
				this.RowAlternateStyle.Reset();

			if (this.HasRowSelectorStyle)
				this.RowSelectorStyle.Reset();

			if (this.HasRowStyle)
				this.RowStyle.Reset();

			if (this.HasRowExpAreaStyle)
				this.RowExpAreaStyle.Reset();

			if (this.HasSelectedGroupByRowStyle)
				this.SelectedGroupByRowStyle.Reset();

			if (this.HasSelectedHeaderStyle)
				this.SelectedHeaderStyle.Reset();

			if (this.HasSelectedRowStyle)
				this.SelectedRowStyle.Reset();

			if (this.HasRowExpandEffects)
				this.RowExpandEffects.Reset();

			if (this.HasFixedCellStyle)
				this.FixedCellStyle.Reset();

			if (this.HasFixedHeaderStyle)
				this.FixedHeaderStyle.Reset();

			if (this.HasFixedFooterStyle)
				this.FixedFooterStyle.Reset();

			if (this.HasAddNewRow)
				this.AddNewRow.Reset();
		}

		/// <summary>
		/// Gets the quantity of grouped columns
		/// </summary>
		/// <returns></returns>
		internal int GrouppedColumnsCount()
		{
			int count = 0;
			foreach (UltraGridColumn c in Columns)
				if (c.IsGroupByColumn) count++;
			return count;
		}
		/// <summary>
		/// Replaces the mask with text depending on group value, etc.
		/// </summary>
		/// <param name="caption">The caption.</param>
		/// <param name="value">The value.</param>
		/// <param name="count">The count.</param>
		/// <param name="rows">The rows collection.</param>
		/// <returns>string.</returns>
		internal string GroupByFormat(string caption, string value, int count, RowsCollection rows) 
		{
			// The tags are applied in a fixed order: caption, value and count first, then the
			// aggregates, then the "[count,...]" list. A caption or value whose text contains a
			// later tag is therefore expanded too.
			string pat = "";
			pat = this.GroupByRowDescriptionMaskResolved;
			if (pat.IndexOf("[caption]") >= 0) {
				pat = pat.Replace("[caption]", caption);
			}
			if (pat.IndexOf("[value]") >= 0) {
				pat = pat.Replace("[value]", value);
			}
			if (pat.IndexOf("[count]") >= 0) {
				pat = pat.Replace("[count]", count.ToString());
			}
			// The aggregate tags are only filled in when the rows belong to a GroupByRow. In any
			// other rows collection, "[sum]", "[avg]" and the like stay in the text as written.
			if (rows.Owner is GroupByRow) 
			{
				if (pat.IndexOf("[sum]") >= 0) {
					pat = pat.Replace("[sum]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Sum));
				}
				// "[sum:Key]" sums the column whose key is Key within this group. r is the number
				// of characters after the closing bracket. Because of that, the next search starts
				// right after the text just inserted, whatever its length. For example, with
				// "[sum:Price] x", r is 2.
				int i = pat.IndexOf("[sum:");
				while(i >= 0) 
				{
					i += 5;
					int j = pat.IndexOf("]", i);
					if (j < 0) j = pat.Length;
					int r = pat.Length - j;
					// An unknown key leaves the tag in the text unchanged, and the scan moves past
					// it rather than looping on it.
					UltraGridColumn c = rows.Band.Columns.FromKey(pat.Substring(i, j - i));
					if (c != null) pat = pat.Replace(pat.Substring(i - 5, j - i + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, c, SummaryInfo.Sum));
					i = pat.IndexOf("[sum:", pat.Length - r + 1);
				}

				if (pat.IndexOf("[avg]") >= 0) {
					pat = pat.Replace("[avg]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Avg));
				}
				i = pat.IndexOf("[avg:");
				while(i >= 0) 
				{
					i += 5;
					int j = pat.IndexOf("]", i);
					if (j < 0) j = pat.Length;
					int r = pat.Length - j;
					UltraGridColumn c = rows.Band.Columns.FromKey(pat.Substring(i, j - i));
					if (c != null) pat = pat.Replace(pat.Substring(i - 5, j - i + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, c, SummaryInfo.Avg));
					i = pat.IndexOf("[avg:", pat.Length - r + 1);
				}

				if (pat.IndexOf("[min]") >= 0) {
					pat = pat.Replace("[min]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Min));
				}
				i = pat.IndexOf("[min:");
				while(i >= 0) 
				{
					i += 5;
					int j = pat.IndexOf("]", i);
					if (j < 0) j = pat.Length;
					int r = pat.Length - j;
					UltraGridColumn c = rows.Band.Columns.FromKey(pat.Substring(i, j - i));
					if (c != null) pat = pat.Replace(pat.Substring(i - 5, j - i + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, c, SummaryInfo.Min));
					i = pat.IndexOf("[min:", pat.Length - r + 1);
				}

				if (pat.IndexOf("[max]") >= 0) {
					pat = pat.Replace("[max]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Max));
				}
				i = pat.IndexOf("[max:");
				while(i >= 0) 
				{
					i += 5;
					int j = pat.IndexOf("]", i);
					if (j < 0) j = pat.Length;
					int r = pat.Length - j;
					UltraGridColumn c = rows.Band.Columns.FromKey(pat.Substring(i, j - i));
					if (c != null) pat = pat.Replace(pat.Substring(i - 5, j - i + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, c, SummaryInfo.Max));
					i = pat.IndexOf("[max:", pat.Length - r + 1);
				}
			}
			{
				// This block handles a mask of the form "[count,a,b,c]", where the text picked is
				// the entry at position count. Plain "[count]" has already been replaced above, so
				// it never reaches this code. For "[count,no rows,one row]", a count of 1 gives
				// "one row". A count of 5 runs past the list, leaves sepCount empty and falls back
				// to "5".
				int i = 0;
				int k = i = pat.IndexOf("[count", i); 
				if (i >= 0) 
				{
					string sepCount = "";
					i = pat.IndexOf(",", i);
					// The loop stops either after count + 1 steps or when no further "," or "]" is
					// found. When that second case sets i to -1, sepCount is also left empty.
					for (int n = 0; n <= count && i > 0; n++) 
					{
						int j = pat.IndexOf(",", i+1);
						if (j == -1) j = pat.IndexOf("]", i+1);
						if (j != -1)
							sepCount = pat.Substring(i + 1, j - i - 1);
						else sepCount = "";
						i = j;
					}
					// The tag is cut out from its "[" up to the first "]" after it, and the chosen
					// text or the count goes in its place.
					i = pat.IndexOf("]", k);
					string patt = pat.Substring(0, k);
					string textAfterTag = pat.Substring(i + 1, pat.Length - i - 1);
					pat = patt + (sepCount.Length == 0 ? count.ToString() : sepCount) + textAfterTag;
				}
			}

			return pat;
		}

		/// <summary>
		/// Copies the properties of a UltraGridBand into this one, possibly overriding existing values.
		/// </summary>
		public UltraGridBand CopyFrom(UltraGridBand source)
		{
			// Copying a band onto itself does nothing and returns the same band.
			if( source == this )
				return this;

			this.Key = source.Key;

			if(this.HasEditCellStyle)
				this.EditCellStyle.Reset();
			if(source.HasEditCellStyle)
				this.EditCellStyle.CopyFrom(source.EditCellStyle);

			//
			// RowStyle
			//
			if(this.HasRowStyle)
				this.RowStyle.Reset();
			if(source.HasRowStyle)
				this.RowStyle.CopyFrom(source.RowStyle);

			//
			// RowExpAreaStyle
			//
			if(this.HasRowExpAreaStyle)
				this.RowExpAreaStyle.Reset();
			if(source.HasRowExpAreaStyle)
				this.RowExpAreaStyle.CopyFrom(source.RowExpAreaStyle);

			//
			// RowTemplateStyle
			//
			if(this.HasRowTemplateStyle)
				this.RowTemplateStyle.Reset();
			if(source.HasRowTemplateStyle)
				this.RowTemplateStyle.CopyFrom(source.RowTemplateStyle);

			//
			// SelectedRowStyle
			//
			if(this.HasSelectedRowStyle)
				this.SelectedRowStyle.Reset();
			if(source.HasSelectedRowStyle)
				this.SelectedRowStyle.CopyFrom(source.SelectedRowStyle);

			//
			// RowAlternateStyle
			//
			if(this.HasRowAlternateStyle)
				this.RowAlternateStyle.Reset();
			if(source.HasRowAlternateStyle)
				this.RowAlternateStyle.CopyFrom(source.RowAlternateStyle);

			//
			// GroupByRowStyle
			//
			if(this.HasGroupByRowStyle)
				this.GroupByRowStyle.Reset();
			if(source.HasGroupByRowStyle)
				this.GroupByRowStyle.CopyFrom(source.GroupByRowStyle);

			//
			// SelectedGroupByRowStyle
			//
			if(this.HasSelectedGroupByRowStyle)
				this.SelectedGroupByRowStyle.Reset();
			if(source.HasSelectedGroupByRowStyle)
				this.SelectedGroupByRowStyle.CopyFrom(source.SelectedGroupByRowStyle);

			//
			// HeaderStyle
			//
			if(this.HasHeaderStyle)
				this.HeaderStyle.Reset();
			if(source.HasHeaderStyle)
				this.HeaderStyle.CopyFrom(source.HeaderStyle);

			if(this.HasSelectedHeaderStyle)
				this.SelectedHeaderStyle.Reset();
			if(source.HasSelectedHeaderStyle)
				this.SelectedHeaderStyle.CopyFrom(source.SelectedHeaderStyle);

			// Layout is set before the columns are copied, so the copied columns can reach the
			// grid through this band.
			this.Layout = source.Layout;

			this.Columns.Clear();
			for (int i = 0; i < source.Columns.Count; i++)
			{
				//TemplatedColumn handling
				UltraGridColumn column;

				// The column type is preserved so that a templated column stays templated in the
				// copy.
				if ( source.Columns[ i ] is TemplatedColumn )
				{
					column = new TemplatedColumn( this.IsTrackingViewState );
				}
				else
				{
					column = new UltraGridColumn( this.IsTrackingViewState );
				}
				
				Columns.Add(column);
				column.CopyFrom(source.Columns[i]);
			}

			this.ChildBandColumn = source.ChildBandColumn;
			this.BaseTableName = source.BaseTableName;
			this.DataKeyField = source.DataKeyField;

			this.DefaultColWidth = source.DefaultColWidth;
			this.DefaultRowHeight = source.DefaultRowHeight;
			this.Expandable = source.Expandable;
			this.GroupByRowDescriptionMask = source.GroupByRowDescriptionMask;
			this.GridLines = source.GridLines;
			this.Tag = source.Tag;
			this.AddButtonCaption = source.AddButtonCaption;
			this.AddButtonToolTipText = source.AddButtonToolTipText;
			this.AllowAdd = source.AllowAdd;
			this.AllowDelete = source.AllowDelete;
			this.HeaderClickAction = source.HeaderClickAction;
			this.Hidden = source.Hidden;
			this.Indentation = source.Indentation;
			this.NullText = source.NullText;

			this.SortedColumns.Clear();
			for (int i = 0; i < source.SortedColumns.Count; i++)
			{
				// Sorted columns are matched by their position in the source column list, so they
				// point at this band's copies rather than at the source's columns.
				this.SortedColumns.Add(Columns[source.Columns.IndexOf((IKeyedObject)source.SortedColumns[i])]);
				Columns[source.Columns.IndexOf((IKeyedObject)source.SortedColumns[i])].setPrimaryCollection(Columns);
			}

			this.ColFootersVisible = source.ColFootersVisible;
			this.ColHeadersVisible = source.ColHeadersVisible;

			this.CurrentRowImage = source.CurrentRowImage;
			this.CollapseImage = source.CollapseImage;
			this.ExpandImage = source.ExpandImage;

			this.SelectTypeCell = source.SelectTypeCell;
			this.SelectTypeRow = source.SelectTypeRow;
			this.SelectTypeCol = source.SelectTypeCol;
			this.CellClickAction = source.CellClickAction;
			this.AllowUpdate = source.AllowUpdate;
			this.AllowSorting = source.AllowSorting;
			this.AllowColSizing = source.AllowColSizing;
			this.RowSizing = source.RowSizing;
			this.CellPadding = source.CellPadding;
			this.CellSpacing = source.CellSpacing;
            
			//
			// Footer Style
			//
			if(this.HasFooterStyle)
				this.FooterStyle.Reset();
			if(source.HasFooterStyle)
				this.FooterStyle.CopyFrom(source.FooterStyle);

			//
			// Row Selector Style
			//
			if(this.HasRowSelectorStyle)
				this.RowSelectorStyle.Reset();
			if(source.HasRowSelectorStyle)
				this.RowSelectorStyle.CopyFrom(source.RowSelectorStyle);
            
			this.RowSelectors = source.RowSelectors;

			//RowExpandEffects
			if(this.HasRowExpandEffects)
				this.RowExpandEffects.Reset();
			if(source.HasRowExpandEffects)
				this.RowExpandEffects.CopyFrom(source.RowExpandEffects);
            
			this.BorderCollapse = source.BorderCollapse;

			this.AllowColumnMoving = source.AllowColumnMoving;

			if ( source.RowEditTemplate != null )
			{
				this.RowEditTemplate = source.RowEditTemplate;
			}

			if ( source.RowEditItem != null )
			{
				this.RowEditItem = source.RowEditItem;
			}

			//
			// FixedCellStyle
			//
			if(this.HasFixedCellStyle)
				this.FixedCellStyle.Reset();
			if(source.HasFixedCellStyle)
				this.FixedCellStyle.CopyFrom(source.FixedCellStyle);

			//
			// FixedHeaderStyle
			//
			if(this.HasFixedHeaderStyle)
				this.FixedHeaderStyle.Reset();
			if(source.HasFixedHeaderStyle)
				this.FixedHeaderStyle.CopyFrom(source.FixedHeaderStyle);

			//
			// FixedFooterStyle
			//
			if(this.HasFixedFooterStyle)
				this.FixedFooterStyle.Reset();
			if(source.HasFixedFooterStyle)
				this.FixedFooterStyle.CopyFrom(source.FixedFooterStyle);

			this.FixedHeaderIndicator = source.FixedHeaderIndicator;

			//
			// HeaderLayout
			//
			if(this.HasHeaderLayout)
				this.HeaderLayout.Reset();
			if(source.HasHeaderLayout)
				this.HeaderLayout.CopyFrom(source.HeaderLayout);
			//
			// FooterLayout
			//
			if(this.HasFooterLayout)
				this.FooterLayout.Reset();
			if(source.HasFooterLayout)
				this.FooterLayout.CopyFrom(source.FooterLayout);

			this.GroupByColumnsHidden= source.GroupByColumnsHidden;

			//
			// AddNewRow
			//
			if(this.HasAddNewRow)
				this.AddNewRow.Reset();
			if(source.HasAddNewRow)
				this.AddNewRow.CopyFrom(source.AddNewRow);

			this.IndentationType = source.IndentationType;
			return this;
		}

		/// <summary>
		/// Get the row enumerator for rows that have been changed.
		/// </summary>
		/// <returns>Returns the reference to <see cref="UltraGridRowsEnumerator"/>  object.</returns>
		public UltraGridRowsEnumerator GetBatchUpdates()
		{
			return new UltraGridRowsEnumerator(this, RowsEnumMode.ChangedRows);
		}
        
		/// <summary>
		/// Gets an IEnumerator object to enumerate the rows in this band (without' nested children)
		/// </summary>
		/// <returns>Returns the reference to UltraGridRowsEnumerator  object.</returns>
		public UltraGridRowsEnumerator GetRowsEnumerator()
		{
			return new UltraGridRowsEnumerator(this);
		}

		/// <summary>
		/// Expands all rows
		/// </summary>
		public void ExpandAll()
		{
			Layout.Grid.ExpandRows(this, Layout.Grid.Rows, true);
		}

		/// <summary>
		/// Expands or hides rows.
		/// </summary>
		/// <param name="expand">If true rows will be expanded.</param>
		public void ExpandAll(bool expand)
		{
			Layout.Grid.ExpandRows(this, Layout.Grid.Rows, expand);
		}

		#region Find
		/// <summary>
		/// Finds first cell in the band with text
		/// </summary>
		/// <param name="lookingString">Text to find in cells</param>
		/// <param name="backward">Search backward mode</param>
		/// <param name="findExact">Exact match flag</param>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell Find(string lookingString, bool backward, bool findExact)
		{
			UltraWebGrid grid = Layout.Grid;
			// The search text is kept lowercased in the current culture on the grid. Later Find
			// and FindNext calls without text reuse it.
			if (lookingString != null)
				grid.lookingString = lookingString.ToLower(System.Globalization.CultureInfo.CurrentCulture);
			if (grid.lookingString == null) return null;
			grid.lastSearchedCell = null;

			grid.backwardSearch = backward;
			grid.findExact = findExact;
			UltraGridRow row = null;
			if (!grid.backwardSearch)
			{
				UltraGridRowsEnumerator rowsEnum = this.GetRowsEnumerator();
				rowsEnum.MoveNext();
				row = rowsEnum.Current;
				// Hidden rows are skipped. The search ends at the first row that reports a match,
				// and that match sits in grid.lastSearchedCell.
				while (row != null && (row.Hidden || row.Find() == null))
				{
					rowsEnum.MoveNext();
					row = rowsEnum.Current;
				}
			}
			else
			{
				UltraGridRowsEnumerator rowsEnum = this.GetRowsEnumerator();
				this.FindRowsBck(rowsEnum);
			}
			return grid.lastSearchedCell;
		}

		/// <summary>
		/// Finds first cell in the band with text
		/// </summary>
		/// <param name="lookingString">Text to find in cells</param>
		/// <param name="backward">Search backward mode</param>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell Find(string lookingString, bool backward)
		{
			return Find(lookingString, backward, Layout.Grid.findExact);
		}
		/// <summary>
		/// Finds first cell in the band with text
		/// </summary>
		/// <param name="lookingString">Text to find in cells</param>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell Find(string lookingString)
		{
			return Find(lookingString, Layout.Grid.backwardSearch);
		}
		/// <summary>
		/// Finds next cell in the band with text previously passed as an argument of any version of Find method
		/// </summary>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell Find()
		{
			return Find(Layout.Grid.lookingString, Layout.Grid.backwardSearch);
		}
		/// <summary>
		/// Finds next cell in the band with text previously passed as an argument of any version of Find method
		/// </summary>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell FindNext()
		{
			UltraWebGrid grid = Layout.Grid;

			// When there is no earlier hit in this band, FindNext becomes a fresh Find with the
			// stored search settings.
			if (grid.lastSearchedCell == null || grid.lastSearchedCell.Row.Band != this)
				return Find(grid.lookingString, grid.backwardSearch, grid.findExact);

			if (grid.lookingString == null) return null;

			UltraGridRow row = null;
			if (!grid.backwardSearch)
			{
				UltraGridRowsEnumerator rowsEnum = this.GetRowsEnumerator();
				rowsEnum.MoveNext();
				row = rowsEnum.Current;
				// The enumerator is moved forward to the row of the previous hit, so the search
				// resumes inside that row through FindNext.
				while (row != null && row != grid.lastSearchedCell.Row)
				{
					rowsEnum.MoveNext();
					row = rowsEnum.Current;
				}
				if (row == null)
					return Find(grid.lookingString, grid.backwardSearch, grid.findExact);
				while (row != null && (row.Hidden || row.FindNext() == null))
				{
					rowsEnum.MoveNext();
					row = rowsEnum.Current;
				}
			}
			else
			{
				UltraGridRowsEnumerator rowsEnum = this.GetRowsEnumerator();
				FindRowsBck(rowsEnum);
			}
			return grid.lastSearchedCell;
		}
		/// <summary>
		/// Finds next cell in the band with text
		/// </summary>
		/// <param name="lookingString">Text to find in cells</param>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell FindNext(string lookingString)
		{
			Layout.Grid.lookingString = lookingString;
			return FindNext();
		}
		/// <summary>
		/// Finds next cell in the band with text
		/// </summary>
		/// <param name="lookingString">Text to find in cells</param>
		/// <param name="backward">Search backward mode</param>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell FindNext(string lookingString, bool backward)
		{
			Layout.Grid.lookingString = lookingString;
			Layout.Grid.backwardSearch = backward;
			return FindNext();
		}
		/// <summary>
		/// Finds next cell in the band with text
		/// </summary>
		/// <param name="lookingString">Text to find in cells</param>
		/// <param name="backward">Search backward mode</param>
		/// <param name="findExact">Exact match flag</param>
		/// <returns>Reference to the UltraGridCell object, null if no cell is found</returns>
		public UltraGridCell FindNext(string lookingString, bool backward, bool findExact)
		{
			Layout.Grid.lookingString = lookingString;
			Layout.Grid.backwardSearch = backward;
			Layout.Grid.findExact = findExact;
			return FindNext();
		}
		/// <summary>
		/// The rows are walked by recursion down to the end, or down to the last searched row, and
		/// tested while unwinding. That makes the rows nearest the end, or nearest before the last
		/// hit, the first ones searched. Deep bands recurse once per row.
		/// </summary>
		private bool FindRowsBck(UltraGridRowsEnumerator rowsEnum)
		{
			UltraGridRow row = null;
			bool retFindNext = false;
			if (Layout.Grid.lastSearchedCell == null || Layout.Grid.lastSearchedCell.Band != this) 
			{
				rowsEnum.MoveNext();
				if (rowsEnum.Current == null)
				{
					Layout.Grid.lastSearchedCell = null;
					return false;
				}
				row = rowsEnum.Current; retFindNext = this.FindRowsBck(rowsEnum);
			}
			else if (rowsEnum.Current != Layout.Grid.lastSearchedCell.Row)
			{
				rowsEnum.MoveNext();
				row = rowsEnum.Current;
				if (row == null)
				{
					Layout.Grid.lastSearchedCell = null;
					return false;
				}
				if (rowsEnum.Current != Layout.Grid.lastSearchedCell.Row)
					retFindNext = FindRowsBck(rowsEnum);
			}
			// A row is tested only when every later row in the walk has found nothing.
			if (!retFindNext)
				return row != null && row.FindNext() != null;
			else
				return retFindNext;
		}
		#endregion Find
		/// <summary>
		/// Makes source's layout looks like dest's layout. Layout is defined by RowLayoutColumnInfos, based on origin and locality of headers.
		/// Original layout is preserved, that means that if source's layout only column headers fit dest, then all rowlayoutcolumninfos's specified fields in hidden 
		/// headers are preserved too. If source's layout has more columns in SourceSpan then dest's layout, but RowSpan is smaller, layout will be modified as 
		/// necessary.
		/// </summary>
		/// <param name="source">Soure (Columns, Group, Header or Footer) Layout collection to modify</param>
		/// <param name="dest">Target layout collection (may be of different type then source)</param>
		/// <returns></returns>
		public bool SyncLayouts(HeadersCollection source, HeadersCollection dest)
		{
			// Both collections must belong to this band, otherwise nothing is changed and false is
			// returned.
			if (source.Band != this || dest.Band != this) return false;
			HeaderBase[] heDest = new HeaderBase[dest.Count];
			dest.CopyTo(heDest, 0);
			dest.Clear();
			// The entries of dest are rebuilt in the order of source. A header already in dest for
			// the same column is reused and keeps its own identity. Column-bound entries with no
			// match in dest are dropped. Unbound source entries become new HeaderBase objects that
			// copy caption and title.
			for (int i = 0;  i < source.Count;  i++) 
			{
				int n = 0;
				for (; n < heDest.Length; n++) 
					if (source[i].Column != null && source[i].Column == heDest[n].Column) 
						break;
				HeaderBase h = null;
				if (n < heDest.Length) h = heDest[n];
				else 
				{
					if (source[i].Column != null) continue;
					h = new HeaderBase();
					h.Caption = source[i].Caption;
					h.Title = source[i].Title;
				}
				dest.Add(h);
				// Only the RowLayoutColumnInfo is copied across. Every other setting of a reused
				// header stays as it was.
				h.RowLayoutColumnInfo.CopyFrom(source[i].RowLayoutColumnInfo);
			}
			return true;
		}

		#region ISupportRollback Members

		/// <summary>
		/// Flag to determine whether the target should be backed up or committed
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool HasChanges
		{
			get
			{
				// A band counts as changed when any ViewState entry is dirty. Nested styles and
				// columns are not consulted here.
				foreach (string s in ViewState.Keys)
				{
					if (ViewState.IsItemDirty( s )) 
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Called to create a backup of the necessary components, should be overridden by child class
		/// should be called by overridden function
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateBackup()
		{
			// The current entries are first copied into a fresh StateBag. The swap below then
			// makes the copy the live ViewState and keeps the original bag in backupCopy. Edits
			// made after this point land only in the copy.
			this.backupCopy = new StateBag();
			foreach (string s in ViewState.Keys) 
			{
				backupCopy[s] = ViewState[s];
			}
			StateBag tempCopy = ViewState;
			this._viewState = backupCopy;
			backupCopy = tempCopy;

			if (this.HasRowStyle)
				((ISupportRollback)this.RowStyle).CreateBackup();
			if (this.HasRowExpAreaStyle)
				((ISupportRollback)this.RowExpAreaStyle).CreateBackup();
			if (this.HasSelectedRowStyle)
				((ISupportRollback)this.SelectedRowStyle).CreateBackup();
			if (this.HasEditCellStyle)
				((ISupportRollback)this.EditCellStyle).CreateBackup();
			if (this.HasGroupByRowStyle)
				((ISupportRollback)this.GroupByRowStyle).CreateBackup();
			if (this.HasSelectedGroupByRowStyle)
				((ISupportRollback)this.SelectedGroupByRowStyle).CreateBackup();
			if (this.HasRowSelectorStyle)
				((ISupportRollback)this.RowSelectorStyle).CreateBackup();
			if (this.HasRowAlternateStyle)
				((ISupportRollback)this.RowAlternateStyle).CreateBackup();
			if (this.HasHeaderStyle)
				((ISupportRollback)this.HeaderStyle).CreateBackup();
			if (this.HasSelectedHeaderStyle)
				((ISupportRollback)this.SelectedHeaderStyle).CreateBackup();
			if (this.HasRowTemplateStyle)
				((ISupportRollback)this.RowTemplateStyle).CreateBackup();
			if (this.HasFooterStyle)
				((ISupportRollback)this.FooterStyle).CreateBackup();
			if (this.Columns != null)
				((ISupportRollback)this.Columns).CreateBackup();
			if (this.HasRowExpandEffects)
				((ISupportRollback)this.RowExpandEffects).CreateBackup();
			if (this.HasAddNewRow)
				((ISupportRollback)this.AddNewRow).CreateBackup();
			((IStateManager)this.ViewState).TrackViewState();
		}

		/// <summary>
		/// Called to commit modifications, should be overridden by a child class, but be called by child class
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void Commit()
		{
			// Commit puts the original bag back as the live ViewState. It then loads into it the
			// saved state of the edited copy, which holds only the items dirtied since
			// CreateBackup. The result is the original entries with the edits applied on top.
			StateBag tempState = ViewState;
			_viewState = backupCopy;
			if (HasRowStyle)
				((ISupportRollback)RowStyle).Commit();
			if (HasRowExpAreaStyle)
				((ISupportRollback)RowExpAreaStyle).Commit();
			if (HasSelectedRowStyle)
				((ISupportRollback)SelectedRowStyle).Commit();
			if (HasEditCellStyle)
				((ISupportRollback)EditCellStyle).Commit();
			if (this.HasGroupByRowStyle)
				((ISupportRollback)this.GroupByRowStyle).Commit();
			if (this.HasSelectedGroupByRowStyle)
				((ISupportRollback)this.SelectedGroupByRowStyle).Commit();
			if (this.HasRowSelectorStyle)
				((ISupportRollback)this.RowSelectorStyle).Commit();
			if (this.HasRowAlternateStyle)
				((ISupportRollback)this.RowAlternateStyle).Commit();
			if (this.HasHeaderStyle)
				((ISupportRollback)this.HeaderStyle).Commit();
			if (this.HasSelectedHeaderStyle)
				((ISupportRollback)this.SelectedHeaderStyle).Commit();
			if (this.HasRowTemplateStyle)
				((ISupportRollback)this.RowTemplateStyle).Commit();
			if (this.HasFooterStyle)
				((ISupportRollback)this.FooterStyle).Commit();
			if (this.Columns != null)
				((ISupportRollback)this.Columns).Commit();
			if (this.HasRowExpandEffects)
				((ISupportRollback)this.RowExpandEffects).Commit();
			if (this.HasAddNewRow)
				((ISupportRollback)this.AddNewRow).Commit();
									
			((IStateManager)this.ViewState).LoadViewState( ( (IStateManager) tempState ).SaveViewState() );
		}

		/// <summary>
		/// Called to discard modifications
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void Rollback()
		{
			// Rollback puts the original bag back and drops the edited copy, so every change made
			// since CreateBackup is discarded.
			this._viewState = backupCopy;
			backupCopy = null;
			if (HasRowStyle)
				((ISupportRollback)RowStyle).Rollback();
			if (HasRowExpAreaStyle)
				((ISupportRollback)RowExpAreaStyle).Rollback();
			if (HasSelectedRowStyle)
				((ISupportRollback)SelectedRowStyle).Rollback();
			if (HasEditCellStyle)
				((ISupportRollback)EditCellStyle).Rollback();
			if (this.HasGroupByRowStyle)
				((ISupportRollback)this.GroupByRowStyle).Rollback();
			if (this.HasSelectedGroupByRowStyle)
				((ISupportRollback)this.SelectedGroupByRowStyle).Rollback();
			if (this.HasRowSelectorStyle)
				((ISupportRollback)this.RowSelectorStyle).Rollback();
			if (this.HasRowAlternateStyle)
				((ISupportRollback)this.RowAlternateStyle).Rollback();
			if (this.HasHeaderStyle)
				((ISupportRollback)this.HeaderStyle).Rollback();
			if (this.HasSelectedHeaderStyle)
				((ISupportRollback)this.SelectedHeaderStyle).Rollback();
			if (this.HasRowTemplateStyle)
				((ISupportRollback)this.RowTemplateStyle).Rollback();
			if (this.HasFooterStyle)
				((ISupportRollback)this.FooterStyle).Rollback();
			if (this.Columns != null)
				((ISupportRollback)this.Columns).Rollback();
			if (this.HasRowExpandEffects)
				((ISupportRollback)this.RowExpandEffects).Rollback();
			if (this.HasAddNewRow)
				((ISupportRollback)this.AddNewRow).Rollback();
		}

		#endregion

		#region IStateManager
		/// <summary>
		/// Whether or not the object is tracking viewstate changes.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
			set
			{
				isTrackingViewState = value;
			}
		}

		/// <summary>
		/// Gets the StateBag for this object.  Allows children to have the same viewstate dictionary.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
                    // The bag is created lazily and starts tracking only if the band already
                    // tracks, so values set before tracking count as defaults rather than changes.
                    _viewState = new StateBag(false);
					if (this.IsTrackingViewState)
					{
						((IStateManager)_viewState).TrackViewState();
					}
				}
                
				return this._viewState;
			}
		}

		/// <summary>
		/// Marking every key dirty forces all current values into the next saved view state.
		/// </summary>
		internal void SetDirty()
		{
			if (_viewState != null)
			{
				ICollection keys = _viewState.Keys;
				foreach (string key in keys)
				{
					_viewState.SetItemDirty(key, true);
				}
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}
		
		void IStateManager.LoadViewState(object savedState)
		{
			object[] eachState = null;
			
			if (savedState == null)
				return;
	
			eachState = ((object[])savedState);

			// LoadViewState requires exactly viewStateSize (18) slots, one per entry that
			// SaveViewState writes. Any other length is rejected as invalid view state instead of
			// being loaded into the wrong objects.
			if (eachState.Length != viewStateSize)
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));

			if (eachState[0] != null)
				((IStateManager)this.ViewState).LoadViewState(eachState[0]);
			if (eachState[1] != null)
				((IStateManager)this.RowStyle).LoadViewState(eachState[1]);
			if (eachState[2] != null)
				((IStateManager)this.RowExpAreaStyle).LoadViewState(eachState[2]);
			if (eachState[3] != null)
				((IStateManager)this.SelectedRowStyle).LoadViewState(eachState[3]);
			if (eachState[4] != null)
				((IStateManager)this.EditCellStyle).LoadViewState(eachState[4]);
			if (eachState[5] != null)
				((IStateManager)this.GroupByRowStyle).LoadViewState(eachState[5]);
			if (eachState[6] != null)
				((IStateManager)this.SelectedGroupByRowStyle).LoadViewState(eachState[6]);
			if (eachState[7] != null)
				((IStateManager)this.RowSelectorStyle).LoadViewState(eachState[7]);
			if (eachState[8] != null)
				((IStateManager)this.RowAlternateStyle).LoadViewState(eachState[8]);
			if (eachState[9] != null)
				((IStateManager)this.HeaderStyle).LoadViewState(eachState[9]);
			if (eachState[10] != null)
				((IStateManager)this.SelectedHeaderStyle).LoadViewState(eachState[10]);
			if (eachState[11] != null)
				((IStateManager)this.RowTemplateStyle).LoadViewState(eachState[11]);
			if (eachState[12] != null)
				((IStateManager)this.FooterStyle).LoadViewState(eachState[12]);
			if (eachState[13] != null)
				((IStateManager)this.Columns).LoadViewState(eachState[13]);
			if (eachState[14] != null)
				((IStateManager)this.SortedColumns).LoadViewState(eachState[14]);
			if (eachState[15] != null)
				((IStateManager)this.RowExpandEffects).LoadViewState(eachState[15]);
			if (eachState[16] != null)
				((IStateManager)this.FormulaErrorStyle).LoadViewState(eachState[16]);
			if (eachState[17] != null)
				((IStateManager)this.AddNewRow).LoadViewState(eachState[17]);
			
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			// The slot order here must match LoadViewState exactly: 0 is the band's own StateBag,
			// 1 to 12 are the styles, 13 columns, 14 sorted columns, 15 expand effects, 16 formula
			// error style and 17 AddNewRow. Adding a slot means changing both methods and
			// viewStateSize together.
			object[] allStates = new object[viewStateSize];

			if (_viewState != null)
				allStates[0] = ((IStateManager)_viewState).SaveViewState();

			if (HasRowStyle)
				allStates[1] = ((IStateManager)RowStyle).SaveViewState();
			if (HasRowExpAreaStyle)
				allStates[2] = ((IStateManager)RowExpAreaStyle).SaveViewState();
			if (HasSelectedRowStyle)
				allStates[3] = ((IStateManager)SelectedRowStyle).SaveViewState();
			if (HasEditCellStyle)
				allStates[4] = ((IStateManager)EditCellStyle).SaveViewState();
			if (HasGroupByRowStyle)
				allStates[5] = ((IStateManager)GroupByRowStyle).SaveViewState();
			if (HasSelectedGroupByRowStyle)
				allStates[6] = ((IStateManager)SelectedGroupByRowStyle).SaveViewState();
			if (HasRowSelectorStyle)
				allStates[7] = ((IStateManager)RowSelectorStyle).SaveViewState();
			if (HasRowAlternateStyle)
				allStates[8] = ((IStateManager)RowAlternateStyle).SaveViewState();
			if (HasHeaderStyle)
				allStates[9] = ((IStateManager)HeaderStyle).SaveViewState();
			if (HasSelectedHeaderStyle)
				allStates[10] = ((IStateManager)SelectedHeaderStyle).SaveViewState();
			if (HasRowTemplateStyle)
				allStates[11] = ((IStateManager)RowTemplateStyle).SaveViewState();
			if (HasFooterStyle)
				allStates[12] = ((IStateManager)FooterStyle).SaveViewState();
			if (this.Columns.Count > 0)
				allStates[13] = ((IStateManager)Columns).SaveViewState();
			if (HasSortedColumns)
				allStates[14] = ((IStateManager)SortedColumns).SaveViewState();

			if (HasRowExpandEffects)
				allStates[15] = ((IStateManager)RowExpandEffects).SaveViewState();
            
			if (HasFormulaErrorStyle)
				allStates[16] = ((IStateManager)FormulaErrorStyle).SaveViewState();

			// Unlike the other slots, this one is not guarded by HasAddNewRow. Reading AddNewRow
			// creates the object on first access.
			allStates[17] = ((IStateManager)this.AddNewRow).SaveViewState();

			// Null is returned only when every slot is null, so a band with nothing to persist
			// adds nothing to the page's view state.
			for (int i = 0; i < allStates.Length; i++)
			{
				if (allStates[i] != null)
					return allStates;
			}
	
			return null;
		}

		void IStateManager.TrackViewState()
		{
			IsTrackingViewState = true;

			if (this._viewState != null)
				((IStateManager)_viewState).TrackViewState();

			if (HasRowStyle)
				((IStateManager)RowStyle).TrackViewState();
			if (HasRowExpAreaStyle)
				((IStateManager)RowExpAreaStyle).TrackViewState();
			if (HasSelectedRowStyle)
				((IStateManager)SelectedRowStyle).TrackViewState();
			if (HasEditCellStyle)
				((IStateManager)EditCellStyle).TrackViewState();
			if (HasGroupByRowStyle)
				((IStateManager)GroupByRowStyle).TrackViewState();
			if (HasSelectedGroupByRowStyle)
				((IStateManager)SelectedGroupByRowStyle).TrackViewState();
			if (HasRowSelectorStyle)
				((IStateManager)RowSelectorStyle).TrackViewState();
			if (HasRowAlternateStyle)
				((IStateManager)RowAlternateStyle).TrackViewState();
			if (HasHeaderStyle)
				((IStateManager)HeaderStyle).TrackViewState();
			if (HasSelectedHeaderStyle)
				((IStateManager)SelectedHeaderStyle).TrackViewState();
			if (HasRowTemplateStyle)
				((IStateManager)RowTemplateStyle).TrackViewState();
			if (HasFooterStyle)
				((IStateManager)FooterStyle).TrackViewState();
			if (this.Columns != null)
				((IStateManager)Columns).TrackViewState();
			if (HasSortedColumns)
				((IStateManager)SortedColumns).TrackViewState();

			if (HasRowExpandEffects)
				((IStateManager)RowExpandEffects).TrackViewState();
            
			if (HasFormulaErrorStyle)
				((IStateManager)FormulaErrorStyle).TrackViewState();
			if (HasAddNewRow)
				((IStateManager)this.AddNewRow).TrackViewState();
		}
		#endregion IStateManager
	}
}
