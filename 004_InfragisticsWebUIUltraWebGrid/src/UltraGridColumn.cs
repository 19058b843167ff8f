namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Data;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Text;
	using System.Globalization;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.CalcEngine;
	using Infragistics.WebUI.UltraWebGrid.UltraCalc;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	/// A class that holds functionality related to <see cref="UltraWebGrid.Columns"/> and provides all the properties needed.
	/// </summary>
	public class UltraGridColumn : KeyedObjectBase, System.Web.UI.IStateManager, IFormulaProvider
	{
		#region Private variables...

		//Holder for propertyDescriptor if column is bound
		internal PropertyDescriptor propertyDescriptor;  
		private StateBag backupCopy  = null;
		private bool _isTrackingViewState = false;
		private StateBag _viewState  = null;

		// a flag to check whether the object has been added to the collection & Initialized
		internal bool		isInitialized = false;
		// holder of the deferred formula (one that we could not calculate until the grid is initialized)
		private string      deferredFormula;
		
		#endregion
		#region Private Properties...
		internal GridItemStyle cellButtonStyle				= null;
		private ValueList valueList							= null;
		private GridItemStyle cellStyle						= null;
		private GridItemStyle cellStyleMerged				= null;
		private GridItemStyle selectedCellStyle				= null;
		private GridItemStyle selectedCellStyleMerged		= null;
		private ValidatorItemsCollection validators			= null;
		internal IProvidesEmbeddableEditor editorControl	= null;
		private ColumnHeader header							= null;
		private ColumnFooter footer							= null;
		// flag to make sure we prevent recursion when calling GetText()
		private bool       isInsideGetText     = false;
		//holder of the formula error value (for calculations with Infragistics.WebUI.CalcEngine.CalculationErrorCode equal 
		//to Infragistics.WebUI.CalcEngine.CalculationErrorCode.UserDefined)
		private object      formulaErrorValue   = null;
		//this calcEngine reference is not directly visible to the user.
		//we don't want her to have it access to it, because she does not know about it.
		//so we hide this implementation from her by using an object model that is familiar to her
		//(for example, dropping an UltraCalcManager control on the page would let her
		//view and use the calcEngine member
		private ColumnReference calcReference   =  null;
		//this is the listener for Layout.GroupByHierarchyVersion; used when group-by is applied
		private int     groupByHierarchyVersion = 0;

		// FormulaHolder that implements reference count and designable properties.
		private FormulaHolder formulaHolder     = null;
		private GridItemStyle       formulaErrorStyle       = null;
		private GridItemStyle       formulaErrorStyleMerged = null;
        
		#endregion

		#region Constructors
		/// <summary>
		/// Constrcutor for UltraGridColumn
		/// </summary>
		public UltraGridColumn()			
		{
		}

		/// <summary>
		/// Constrcutor for UltraGridColumn
		/// </summary>
		/// <param name="bTrackViewState">Boolean value to Track state</param>
		public UltraGridColumn(bool bTrackViewState)
		{
			// With tracking on from the start, every value set later counts as a change and is
			// saved to view state.
			if (bTrackViewState) 
				TrackViewState();
			// set the initialized and the deferred initialization to true
			this.isInitialized = true;
		}

		/// <summary>
		/// Constrcutor for UltraGridColumn
		/// </summary>
		/// <param name="key">Key to be set for the column</param>
		/// <param name="columnHeaderText">Column header text</param>
		/// <param name="colType">Column type<seealso cref="UltraWebGrid.ColumnType"/></param>
		/// <param name="defaultValue">Default value of the column</param>
		public UltraGridColumn(string key, string columnHeaderText, ColumnType colType, object defaultValue)	
		{
			// The properties are set before isInitialized, and none of these setters look at it.
			this.Key				= key;
			this.HeaderText			= columnHeaderText;
			this.Type				= colType;
			this.DefaultValue		= defaultValue;
			// set the initialized and the deferred initialization to true
			this.isInitialized = true;
		}
		#endregion
		#region Private properties
		private UltraGridLayout Layout 
		{
			get
			{
				UltraGridBand band = this.Band;
				// A column outside a band has no layout. Callers must handle null.
				return null == band ? null : band.Layout;
			}
		}
		#endregion
		
		#region Public..non-designer properties
		#region Key
		/// <summary>
		///  The text key that an individual column will be referenced.
		/// </summary>
		[DefaultValue("")]
        [NotifyParentProperty(true)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraGridColumn_P_Key")]
		public override string Key
		{
			get
			{
				object oValue = this.ViewState["Key"];
				if (oValue != null)
					return (string)oValue;
				return "";
			}
			set 
			{
				this.ViewState["Key"] = value;
			}
		}
		#endregion

		#region IsBound
		/// <summary>
		///  Specifies whether the column will have its values bound to a datasource or not.
		/// </summary>
        [DefaultValue(false)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraGridColumn_P_IsBound")]
		public bool IsBound 
		{
			get
			{
				object oValue = this.ViewState["IsBound"];
				if (oValue != null)
					return (bool)oValue;
				return false;
			}
			set 
			{
				this.ViewState["IsBound"] = value;
			}
		}
		#endregion

		#region DataType
		internal Type internalDataType 
		{
			get
			{
				string s = (this.ViewState["DataType"] != null) ? (string)this.ViewState["DataType"] : null;
				// Type.GetType finds only types in mscorlib or the calling assembly from a bare
				// name. Other types need an assembly-qualified name or this returns null.
				return (s == null) ? typeof(System.String) : System.Type.GetType(s);
			}
			set
			{
				// A missing DataType counts as "System.String". Once a type is stored,
				// System.Object never replaces it, so a weaker binding cannot overwrite a known
				// type.
				string curType = "System.String";
				if (this.ViewState["DataType"] != null)
				{
					curType = (string)this.ViewState["DataType"];
					if (curType != null && value.ToString() == "System.Object")
						return;
				}
				// The value is written only when it changes, so rebinding the same type leaves the
				// ViewState item clean.
				if (value.ToString() != curType)
					this.ViewState["DataType"] = value.ToString();
			}
		}
		/// <summary>
		///  Specifies the datatype for a column.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_M_DataType")]
		[DefaultValue("System.String")]
		[Editor(typeof(DataTypeEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Data")]
		public string DataType 
		{
			get
			{
				object oValue = this.ViewState["DataType"];
				if (oValue != null)
					return (string)oValue;
				else
					return "System.String";
			}
			set
			{
				this.ViewState["DataType"] = value;
			}
		}
		#endregion

		#region Tag
		/// <summary>
		///  An object available programmatically to store additional information.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag 
		{
			get
			{
				return this.ViewState["Tag"];
			}
			set
			{
				this.ViewState["Tag"] = value;
			}
		}
		#endregion

		#region Band
		/// <summary>
		/// Returns a reference to the containing band.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand Band
		{
			get
			{
				// Band is null until the column is in a ColumnsCollection.
				if (this.PrimaryCollection != null)
					return ((ColumnsCollection)this.PrimaryCollection).Band;
				return null;
			}
		}
		#endregion

		#region CellMultiline
		/// <summary>
		/// Determines whether sentence wrapping will be enabled.
		/// </summary>
		[DefaultValue(typeof(CellMultiline), "NotSet")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_CellMultiline")]
        [NotifyParentProperty(true)]
		public CellMultiline CellMultiline 
		{
			get
			{
				object oValue = this.ViewState["CellMultiline"];

				if (oValue != null)
					return(CellMultiline)oValue;
                
				return CellMultiline.NotSet;
			}

			set 
			{
				this.ViewState["CellMultiline"] = value;
			}
		}

		#endregion
		#region AllowGroupBy
		/// <summary>
		///	Specifies whether the groupby feature is enabled on a column.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowGroupBy")]
		[DefaultValue(typeof(AllowGroupBy), "Yes")]
		[LocalizedCategory("LC_Behavior")]
		public AllowGroupBy AllowGroupBy 
		{
			get
			{
				object oValue = this.ViewState["AllowGroupBy"];
				if (oValue != null)
					return (AllowGroupBy)oValue;
				return AllowGroupBy.Yes;
			}
			set
			{
				this.ViewState["AllowGroupBy"] = value;
			}
		}
		#endregion

		#region DefaultValue
		/// <summary>
		///  Denotes the default value of a column. If AllowNull is set to false and a value for a cell in the column was not specified, then DefaultValue is assigned as the restore value for the cell. 
		/// </summary>
        [NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		[LocalizedDescription("LD_UltraGridColumn_P_DefaultValue")]
		[LocalizedCategory("LC_Behavior")]
		public object DefaultValue 
		{
			get
			{
				return this.ViewState["DefaultValue"];
			}
			set
			{
				this.ViewState["DefaultValue"] = value;
			}
		}
		#endregion

		#region AllowResize
		/// <summary>
		/// Denotes if resizing of individual columns is enabled. Allows nullable <see cref="UltraWebGrid.AllowSizing"/> values.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowResize")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(AllowSizing), "NotSet")]
		public AllowSizing AllowResize
		{
			get
			{
				object oValue = this.ViewState["AllowResize"];

				if (oValue != null)
					return(AllowSizing)oValue;
				
				return AllowSizing.NotSet;
			}
			set 
			{
				this.ViewState["AllowResize"] = value;
			}
		}

		/// <summary>
		/// Denotes the resolved value of the AllowResize property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowSizing AllowResizeResolved
		{
			get
			{
				// Resolution runs column, band, layout default. A column with no band throws once
				// the first step falls through.
				if ( this.AllowResize != AllowSizing.NotSet )
					return this.AllowResize;

				if ( this.Band.AllowColSizing != AllowSizing.NotSet )
					return this.Band.AllowColSizing;

				return this.Band.Layout.AllowColSizingDefault;
			}
		}
		#endregion

		#region HeaderClickAction

		/// <summary>
		/// Specifies whether clicking on header will sort grid on the column, select the rows 
		/// on that column, or have no result. Allows nullable values - set to NotSet to unset.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_HeaderClickAction")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(HeaderClickAction), "NotSet")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public HeaderClickAction HeaderClickAction
		{
			get
			{
				return this.Header.ClickAction;
			}
			set 
			{
				this.Header.ClickAction = value;
			}
		}

		/// <summary>
		/// Denotes the resolved value of the ClickAction property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderClickAction HeaderClickActionResolved
		{
			get
			{				
				return this.Header.ClickActionResolved;
			}
		}

		#endregion
		#region Case
		/// <summary>
		/// Specifies how a cell will be displayed in terms of case.
		/// </summary> 
        [NotifyParentProperty(true)]
		[DefaultValue(typeof(Case), "Unchanged")]
		[LocalizedDescription("LD_UltraGridColumn_P_Case")]
		[LocalizedCategory("LC_Behavior")]
		public Case Case 
		{
			get
			{
				object oValue = this.ViewState["Case"];
				if (oValue != null)
					return(Case)oValue;
                
				return Case.Unchanged;
			}
			set 
			{
				this.ViewState["Case"] = value;
			}
		}
		#endregion

		#region Type
		/// <summary>
		/// Specifies how cells in the column will be displayed. Allows nullable <see cref="UltraWebGrid.ColumnType"/> values.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_Type")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(ColumnType), "NotSet")]
		public ColumnType Type
		{
			get
			{
				object oValue = this.ViewState["ColumnType"];
				if (oValue != null)
					return (ColumnType)oValue;
                
				return ColumnType.NotSet;
			}
			set
			{
				// if the valueList has a WebCombo set, then the ColumnType must always be set to custom
				if (this.HasValueList && this.ValueList.WebCombo != null && value !=  ColumnType.Custom )
				{
					this.ViewState["ColumnType"] = ColumnType.Custom;
				} 
				else
				{
					this.ViewState["ColumnType"] = value;
				}
			}
		}
		#endregion

		#region BaseColumnName
		/// <summary>
		/// String representing the name of the backend column (used when updating the datasource).
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_UltraGridColumn_P_BaseColumnName")]
		[LocalizedCategory("LC_Data")]
		public string BaseColumnName 
		{
			get
			{
				object oValue = this.ViewState["BaseColumnName"];
				if (oValue != null)
					return (string)oValue;
                
				return String.Empty;
			}
			set 
			{
				this.ViewState["BaseColumnName"] = value;
			}
		}
		#endregion

		#region FieldLen
		/// <summary>
		/// The length of a cell.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_FieldLen")]
		[DefaultValue(0)]
		[LocalizedCategory("LC_Data")]
		public int FieldLen 
		{
			get
			{
				object oValue = this.ViewState["FieldLen"];
				if (oValue != null)
					return (int)oValue;
                
				return 0;
			}
			set 
			{
				this.ViewState["FieldLen"] = value;
			}
		}
		#endregion
		#region FooterStyle
		/// <summary>
		/// Object that determines the appearance of the footer belonging to the given column.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
		[DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory( "LC_Headers and Footers" )]
		public GridItemStyle FooterStyle
		{
			set 
			{
				this.Footer.Style = value;
			}
			get 
			{
				return this.Footer.Style;
			}
		}
		/// <summary>
		/// Denotes the resolved value of the FooterStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FooterStyleMerged
		{
			get
			{
				return this.Footer.StyleMerged;
			}
			set 
			{
				this.Footer.StyleMerged = value;
			}
		}

		/// <summary>
		/// Denotes whether the column has had a FooterStyle object specified or not.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasFooterStyle
		{
			get
			{
				return this.Footer.HasStyle;
			}
		}

		/// <summary>
		/// Denotes the resolved value of the FooterStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridItemStyle FooterStyleResolved
		{
			get
			{
				// Resolution runs column, band, layout default, the same pattern as the other
				// Resolved properties.
				if (this.HasFooterStyle)
					return this.FooterStyle;

				if (this.Band.HasFooterStyle)
					return this.Band.FooterStyle;
				
				return this.Band.Layout.FooterStyleDefault;
			}
		}

		#endregion

		#region FooterText
		/// <summary>
		/// Text to be displayed in the footers belonging to this column. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_Headers and Footers")]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraGridColumn_P_FooterText")]
        [NotifyParentProperty(true)]
		[DefaultValue(null)]
		[Localizable(true)]
        public string FooterText 
		{
			get
			{
				return this.Footer.Caption;
			}
			set 
			{
				this.Footer.Caption = value;
			}
		}

		#endregion

		#region FooterTotal
		/// <summary>
		/// Summary information to be displayed in the footers of this column. Default is SummaryInfo.Text.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_Headers and Footers")]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraGridColumn_P_FooterTotal")]
        [NotifyParentProperty(true)]
		[DefaultValue(SummaryInfo.Text)]
        public SummaryInfo FooterTotal 
		{
			get
			{
				return this.Footer.Total;
			}
			set 
			{
				this.Footer.Total = value;
			}
		}

		#endregion

		#region CellButtonDisplay
		/// <summary>
		/// Denotes how the cell button will be displayed.Allows nullable <see cref="UltraWebGrid.CellButtonDisplay"/> values. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_CellButtonDisplay")]
        [DefaultValue(CellButtonDisplay.OnMouseEnter)]
        [NotifyParentProperty(true)]
		public CellButtonDisplay CellButtonDisplay 
		{
			get
			{
				object oValue = this.ViewState["CellButtonDisplay"];
				if (oValue != null)
					return(CellButtonDisplay)oValue;
                
				return CellButtonDisplay.OnMouseEnter;
			}

			set 
			{
				this.ViewState["CellButtonDisplay"] = value;
			}
		}
		#endregion

		#region CellButtonStyle

		/// <summary>
		/// Object that determines the appearance of the cell button of this column.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridColumn_P_CellButtonStyle")]
        [NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public GridItemStyle CellButtonStyle 
		{
			get 
			{
				if(this.cellButtonStyle == null)
				{
					this.cellButtonStyle = new GridItemStyle(this.IsTrackingViewState);
				}
				return this.cellButtonStyle;
			}
			set 
			{
				this.cellButtonStyle= value;
			}
		}

		#endregion

		#region HeaderStyle
		/// <summary>
		/// Object that determines the appearance of a column's header when it is not selected or moused-over.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
		[DefaultValue(null)]
		[LocalizedCategory( "LC_Headers and Footers" )]
		public GridItemStyle HeaderStyle
		{
			set 
			{
				this.Header.Style = value;
			}
			get 
			{
				return this.Header.Style;
			}
		}

		/// <summary>
		/// Denotes the resolved value of the HeaderStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle HeaderStyleMerged
		{
			set 
			{
				this.Header.StyleMerged = value;
			}
			get 
			{
				return this.Header.StyleMerged;
			}
		}

		#endregion

        #region SelectedHeaderStyle
        /// <summary>
        /// Object that determines the appearance of a column's header when it is selected or moused-over.
        /// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[LocalizedCategory( "LC_Appearance" )]
        [NotifyParentProperty(true)]
		[DefaultValue(null)]
        public GridItemStyle SelectedHeaderStyle
        {
            set 
            {
				this.Header.SelectedStyle = value;
            }
            get 
            {
                return this.Header.SelectedStyle;
            }
        }

		/// <summary>
		/// Denotes the resolved value of the SelectedHeaderStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			set 
			{
				this.Header.SelectedStyleMerged = value;
			}
			get 
			{
				return this.Header.SelectedStyleMerged;
			}
		}
        #endregion

        #region HeaderText
		/// <summary>
		/// Set or Get text that will be displayed in a column's header.
		/// </summary>
        [NotifyParentProperty(true)]
		[Localizable(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(null)]
		[LocalizedCategory( "LC_Headers and Footers" )]
		[LocalizedDescription("LD_UltraGridColumn_P_HeaderText")]
		public string HeaderText 
		{
			get
			{
				return this.Header.Caption;
			}
			set 
			{
				this.Header.Caption = value;
			}
		}

		/// <summary>
		/// Indicates that a form's designer should serialize <see cref="UltraGridColumn.HeaderText"/> property. 
		/// </summary>
		/// <returns>Always returns false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerializeHeaderText()
		{
			// Header text is saved through the Header object, so it is never written a second time
			// here.
			return false;
		}
		#endregion

		#region Hidden
		/// <summary>
		/// Specifies whether a column will be hidden. Hidded columns cannot be shown at run-time.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
        [NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraGridColumn_P_Hidden")]
		public bool Hidden 
		{
			get
			{
				object oValue = this.ViewState["Hidden"];
				if (oValue != null)
					return (bool)oValue;
                
				return false;
			}
			set 
			{
				// The value is stored only as null (visible) or true. A repeated assignment
				// returns before touching the header and footer layouts, so the header is never
				// inserted or removed twice.
				if ( ( value == false && this.ViewState["Hidden"] == null ) ||
					( this.ViewState["Hidden"] != null && value == true ) )
					return;

				if ( false == value )
				{
					this.ViewState["Hidden"] = null;
				}
				else
				{
					this.ViewState["Hidden"] = value;
				}

				// A hidden column cannot stay grouped.
				if ( value && this.IsGroupByColumn )
					this.IsGroupByColumn = false;

				// update header and footer layouts
				if (this.Band != null && ( this.Band.HasHeaderLayout || this.Band.HasFooterLayout))
				{
					if (value)
					{
						this.Band.HeaderLayout.Remove(this.Header);
						this.Band.FooterLayout.Remove(this.Footer);
					} 
					else
					{
						// find the index to insert the hidden column
						int index = 0;
						// insert into header layout
						for (index = 0; index < this.Band.HeaderLayout.Count; index ++)
							if (this.Band.HeaderLayout[index].Column != null && this.Band.HeaderLayout[index].Column.Index > this.Index)
								break;
						this.Band.HeaderLayout.Insert(index, this.Header);
						// insert into footer layout 
						for (index = 0; index < this.Band.FooterLayout.Count; index ++)
							if (this.Band.FooterLayout[index].Column != null && this.Band.FooterLayout[index].Column.Index > this.Index)
								break;
						this.Band.FooterLayout.Insert(index, this.Footer);
					}
				}
			}
		}
		/// <summary>
		/// Specifies whether a column will only be present when the grid executes on the server. 
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_ServerOnly")]
		public bool ServerOnly
		{
			get
			{
				object oValue = this.ViewState["ServerOnly"];
				if (oValue != null)
					return (bool)oValue;
                
				return false;
			}
			set 
			{
				// This follows the same null-or-true storage and layout sync as Hidden. A
				// ServerOnly column has no header or footer in the client layouts.
				if ( ( value == false && this.ViewState["ServerOnly"] == null ) ||
					( this.ViewState["ServerOnly"] != null && value == true ) )
					return;

				if ( false == value )
				{
					this.ViewState["ServerOnly"] = null;
				}
				else
				{
					this.ViewState["ServerOnly"] = value;
				}

				// update header and footer layouts
				if (this.Band != null && ( this.Band.HasHeaderLayout || this.Band.HasFooterLayout))
				{
					if (value)
					{
						this.Band.HeaderLayout.Remove(this.Header);
						this.Band.FooterLayout.Remove(this.Footer);
					} 
					else
					{
						// find the index to insert the hidden column
						int index = 0;
						// insert into header layout
						for (index = 0; index < this.Band.HeaderLayout.Count; index ++)
							if (this.Band.HeaderLayout[index].Column != null && this.Band.HeaderLayout[index].Column.Index > this.Index)
								break;
						this.Band.HeaderLayout.Insert(index, this.Header);
						// insert into footer layout 
						for (index = 0; index < this.Band.FooterLayout.Count; index ++)
							if (this.Band.FooterLayout[index].Column != null && this.Band.FooterLayout[index].Column.Index > this.Index)
								break;
						this.Band.FooterLayout.Insert(index, this.Footer);
					}
				}
			}
		}
		#endregion

		#region Index
		/// <summary>
		///  Denotes the  ordinal position of a column. This property is read-only.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_Index")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index 
		{
			get
			{
				if (this.PrimaryCollection == null)
					return -1;

				ColumnsCollection cols = (ColumnsCollection)this.PrimaryCollection;

				// Index is looked up each time, so it is -1 after removal and changes after Move.
				return cols.IndexOf(this);
			}
		}
		#endregion Index

		#region IsGroupByColumn

		internal void setPrimaryCollection(ColumnsCollection cols)
		{
			this.PrimaryCollection = cols;
            // Columns joining a collection that is already initialized run OnInit at once.
            // Otherwise OnInit waits for the collection to initialize.
            if (cols.IsInitialized)
                this.OnInit();
		}

		// Lets the column update the value of IsGroupByColumn quietly.
		//
		internal bool IsGroupByColumnInternal
		{
			set
			{
				this.ViewState["IsGroupByColumn"] = value;
			}
		}

		/// <summary>
		///  Setting value to true will turn this column into a column that can be grouped on. False will turn group by mode off.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_IsGroupByColumn")]
		[Browsable(false)]
		[DefaultValue(false)]
        [NotifyParentProperty(true)]
		public bool IsGroupByColumn 
		{
			get
			{
				object oValue = this.ViewState["IsGroupByColumn"];
				if (oValue != null)
					return (bool)oValue;
                
				return false;
			}
			set 
			{
				// If the value doesn't change, just return back.
				// 
				object oldVal = this.ViewState["IsGroupByColumn"];
				// An unset value (null) never matches, so the first assignment always runs the
				// full path, even for false.
				if ( null != oldVal && (bool)oldVal == value )
					return;

				UltraGridBand band = this.Band;
				// Group-by only takes effect in OutlookGroupBy view with a band and layout.
				// Otherwise the assignment is dropped and IsGroupByColumn keeps its old value.
				if (band == null || band.Layout == null)
					return;
				// Group-by is ignored unless the layout is in OutlookGroupBy view.
				if (band.Layout.ViewType != ViewType.OutlookGroupBy)
					return;

				SortedColsCollection sortedCols = band.SortedColumns;
				if (value)
				{
					// A column that does not allow group-by silently stays ungrouped.
					if (this.AllowGroupBy != Infragistics.WebUI.UltraWebGrid.AllowGroupBy.Yes)
						return;
					
					// move column to the end of sorted cols if it's in that collection already.
					if (sortedCols.Contains(this))
						sortedCols.Remove(this);

					// insert column into sorted columns
					int index = 0;
					SortedColsCollection sCols = sortedCols;
					// Group-by columns form a prefix of SortedColumns. The new one goes after the
					// last of them and before any columns that are only sorted. With grouped A,B
					// and sorted C, the order becomes A,B,new,C.
					for (int i = 0, cnt = sCols.Count; i < cnt; i++)
						if (!sCols[i].IsGroupByColumn)
							break;
                        else
                            ++index;
					sortedCols.Insert(index, this);
					
					// Reassigning the primary collection also runs OnInit when the band's columns
					// are initialized.
					this.setPrimaryCollection( band.Columns );

					// ensure at least one column has ascending or decending order
					//
					if (this.SortIndicator == SortIndicator.None || this.SortIndicator == SortIndicator.Disabled)
						this.SortIndicator = SortIndicator.Ascending;

					// Set appropriate sorting properties
					//
					this.HeaderClickAction  =  HeaderClickAction.SortMulti;
				}
				else 
				{
					if (sortedCols.Contains(this)) 
					{
						// The column is unregistered from the layout before it leaves
						// SortedColumns. Ungrouping a column that is not in SortedColumns changes
						// only the stored flag.
						band.Layout.UnRegisterGroupByColumn(this);

						sortedCols.Remove(this);
						this.SortIndicator = SortIndicator.None;

						this.HeaderClickAction  = HeaderClickAction.NotSet;
					}
				}

				this.ViewState["IsGroupByColumn"] = value;
                // The grid regroups its rows on the next pass instead of at once.
                band.Layout.Grid.NeedPerformGroupRows = true;
			}
		}
		#endregion

		#region Format
		/// <summary>
		/// This is the line break markup used by TranslateLineBreaks.
		/// </summary>
		private const string BR = "<BR/>";
		/// <summary>
		/// Denotes the formatting of the columns cells.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraGridColumn_P_Format")]
		[DefaultValue(null)]
        [NotifyParentProperty(true)]
		[Editor(typeof(MaskEditor), typeof(UITypeEditor))]
        public string Format 
		{
			get
			{
				object oValue = this.ViewState["Format"];
				if (oValue != null)
					return (string)oValue;
                
				return null;
			}
			set 
			{
                this.ViewState["Format"]  = value;
            }
		}
		#endregion

		#region Selected
		/// <summary>
		/// Returns true if the column has been selected by the user/programmer.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[Browsable(false)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraGridColumn_P_Selected")]
		public bool Selected 
		{
			get 
			{
				return null != this.Band
						&& null != this.Band.Layout
						&& true == this.Band.Layout.SelectedColumns.Contains(this);
			}
			set 
			{
				// null checks for the properties that we are going through
				if (this.Band != null && this.Band.Layout != null)
				{
					if (value)
					{
						SelectType selectType = this.Band.SelectTypeCol;
						// The band's column select type overrides the layout default. If both are
						// Default, or the result is None, the column cannot be selected and the
						// assignment is dropped.
						if ( SelectType.Default == selectType )
							selectType = this.Band.Layout.SelectTypeColDefault;
						if (SelectType.Default == selectType || SelectType.None == selectType)
							return;

						// With Single selection the new column replaces any earlier selection.
						if ( SelectType.Single == selectType )
							this.Band.Layout.SelectedColumns.Clear();

						this.Band.Layout.SelectedColumns.Add(this);
					}
					else
					{
						if (this.Band.Layout.SelectedColumns.Contains(this))
							this.Band.Layout.SelectedColumns.Remove(this);
					}
				}
			}
		}
		#endregion

		#region SortIndicator
		/// <summary>
		/// Denotes whether a column is sorted, and if so, what direction it is sorted in. Allows nullable <see cref="UltraWebGrid.SortIndicator"/> values.
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue(typeof(SortIndicator), "None")]
		[LocalizedDescription("LD_UltraGridColumn_P_SortIndicator")]
		[LocalizedCategory("LC_Appearance")]
		public SortIndicator SortIndicator 
		{
			get
			{
				object oValue = this.ViewState["SortIndicator"];
				if (oValue != null)
					return (SortIndicator)oValue;
                
				return SortIndicator.None;
			}
			set 
			{
				this.ViewState["SortIndicator"] = value;
            }
		}

		internal string SortIndicatorHTMLCode
		{
			get
			{
				// This needs Band.Layout, so it is only usable on a column that belongs to a band.
				UltraGridLayout layout = this.Band.Layout;
				bool Section508 = layout.Section508Compliant;
				string splainingCode = ""; 
			
				switch(SortIndicator)
				{
					case SortIndicator.Ascending:
						string lCodeA = layout.ImageUrls.SortAscendingResolved;
						// In Section 508 mode an empty alt marks the sort arrow as decorative for
						// screen readers.
						splainingCode = (Section508) ? "alt='' " : "";
						return String.Format("<img src='{0}' border='0px' {1}width='12px' height='12px' imgType='sort'>", lCodeA, splainingCode);
					case SortIndicator.Descending:
						string lCodeD = layout.ImageUrls.SortDescendingResolved;
						splainingCode = (Section508) ? "alt='' " : "";
						return String.Format("<img src='{0}' border='0px' {1}width='12px' height='12px' imgType='sort'>", lCodeD, splainingCode);
					// Columns not sorted in either direction get no image.
					default:
					return "";
				}
			}
		}
		#endregion

		#region ValueList
		/// <summary>
		/// Used to get the Value List associated with the column.
		/// </summary>
		[LocalizedCategory( "LC_Data" )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraGridColumn_P_ValueList")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
		public ValueList ValueList 
		{
			get
			{
				if ( null == this.valueList )
				{
					// The new value list follows the column's tracking state and is tied back to
					// the column.
					this.valueList = new ValueList(this.IsTrackingViewState); 
					// if tracking viewstate, make sure the valuelist and its elements are tracking viewstate
					this.valueList.Column = this;
				}
				return this.valueList;
			}
			set
			{
				this.valueList = value;

				// if tracking viewstate, then tell the valuelist to track viewstate
				if (this.IsTrackingViewState && !((IStateManager)this.valueList).IsTrackingViewState)
					((IStateManager)this.valueList).TrackViewState();

				// associate the valuelist with the column
				this.valueList.Column = this;
			}
		}

		/// <summary>
		/// Specifies whether an Value List is associated with the column.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasValueList
		{
			get
			{
				return (null != this.valueList);
			}
		}
		#endregion

		#region NullText
		/// <summary>
		/// Denotes the text to use to display if the value of a cell is null.
		/// </summary>
		[DefaultValue("")]
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_NullText")]
		[LocalizedCategory("LC_Data")]
		public string NullText 
		{
			
			get 
			{
				object oValue = this.ViewState["NullText"];
				if (oValue != null)
					return (string)oValue;
				
				return "";
			}
			set 
			{
				this.ViewState["NullText"] = value;
            }
		}

		/// <summary>
		/// Denotes the resolved value of the NullText property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string NullTextResolved
		{
			get
			{
				// The column's NullText wins, then the band's. Empty strings count as unset, so ""
				// cannot override a band value.
				string value =  this.Band.Layout.NullTextDefault;

				if ( this.NullText != null && this.NullText.Length > 0 )
					value = this.NullText;
				else if ( this.Band.NullText != null && this.Band.NullText.Length > 0 )
					value = this.Band.NullText;

				return value;
			}
		}
		#endregion

		#region Width
		/// <summary>
		/// Denotes the width of the colum. Allows nullable <see cref="Unit"/> values.
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit), "")]
		[LocalizedDescription("LD_UltraGridColumn_P_Width")]
		[LocalizedCategory("LC_Appearance")]
		public System.Web.UI.WebControls.Unit Width 
		{
			get
			{
				object oValue = this.ViewState["Width"];
				if (oValue != null)
					return (Unit)oValue;

				return Unit.Empty;			
			}
			set 
			{
				this.ViewState["Width"] = value;
			}
		}

		/// <summary>
		/// Denotes the resolved value of the Width property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public System.Web.UI.WebControls.Unit WidthResolved
		{
			get
			{
				// Resolution runs column Width, band DefaultColWidth, layout ColWidthDefault.
				// Unit.Empty means unset at each level.
				System.Web.UI.WebControls.Unit width = this.Band.Layout.ColWidthDefault;
			
				if (this.Width != Unit.Empty )
				{
					width =  this.Width;
				}
				else if ( this.Band.DefaultColWidth != Unit.Empty)
				{
					width =  this.Band.DefaultColWidth;
				}

				return width;
			}			
		}

		internal Unit GetWidthResolved()
		{
			return this.WidthResolved;
		}

		#endregion

		#region CellStyle
		/// <summary>
		/// Object that determines the appearance of cells belonging to this column.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraGridColumn_P_CellStyle")]
		public GridItemStyle CellStyle 
		{
			get 
			{
				if(this.cellStyle == null)
				{
					this.cellStyle = new GridItemStyle(this.IsTrackingViewState);
				}
				if(this.Band != null)
				{
					// Reading CellStyle, even only to look at it, turns off the band's
					// OptSelectRow.
					this.Band.OptSelectRow = false;
				}
				return this.cellStyle;
			}
			set 
			{
				this.cellStyle = value;	
			}
		}

		/// <summary>
		/// Denotes the resolved value of the CellStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle CellStyleMerged
		{
			get 
			{				
				// The merged style is cached when first read. Later edits to CellStyle or the
				// band's row style show only after this is reset to null.
				if (this.cellStyleMerged == null)
				{
					this.cellStyleMerged = new GridItemStyle();
					
					if (this.HasCellStyle)
						this.cellStyleMerged.CopyFrom(this.CellStyle);
					
					//merge with band
					if (this.Band.Layout.MergeStyles)
					{
						GridItemStyle bandRowStyle = this.Band.RowStyleMerged;
						this.cellStyleMerged.MergeWith(bandRowStyle);
					}
				}
				return this.cellStyleMerged;
			}
			set 
			{
				this.cellStyleMerged = value;	
			}
		}
		#endregion

		#region SelectedCellStyle
		/// <summary>
		/// Style in effect when cells belonging to this column are selected.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraGridColumn_P_SelectedCellStyle")]		   
		public GridItemStyle SelectedCellStyle 
		{
			get 
			{
				if(this.selectedCellStyle == null)
				{
					this.selectedCellStyle = new GridItemStyle(this.IsTrackingViewState);
				}
				return this.selectedCellStyle;
			}
			set 
			{
				this.selectedCellStyle = value;	
			}
		}

		/// <summary>
		/// Denotes the resolved value of the SelectedCellStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedCellStyleMerged
		{
			get 
			{				
				// This uses the same caching and merge order as CellStyleMerged, based on the
				// band's selected-row style.
				if (this.selectedCellStyleMerged == null)
				{
					this.selectedCellStyleMerged = new GridItemStyle();
					
					if (this.HasSelectedCellStyle)
						this.selectedCellStyleMerged.CopyFrom(this.SelectedCellStyle);
					
					//merge with band
					if (this.Band.Layout.MergeStyles)
					{
						GridItemStyle SelectedBandRowStyle = this.Band.SelectedRowStyleMerged;
						this.selectedCellStyleMerged.MergeWith(SelectedBandRowStyle);
					}
				}
				return this.selectedCellStyleMerged;
			}
			set 
			{
				this.selectedCellStyleMerged = value;	
			}
		}
		#endregion
		#region AllowUpdate
		/// <summary>
		/// Specifies whether cells belonging to this column can be edited. Allows nullable <see cref="UltraWebGrid.AllowUpdate"/> values. 
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(AllowUpdate), "NotSet")]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowUpdate")]
		public AllowUpdate AllowUpdate 
		{
			get
			{
				object oValue = this.ViewState["AllowUpdate"];
				if (oValue != null)
					return (AllowUpdate)oValue;
                
				return AllowUpdate.NotSet;
			}
			set 
			{
				if (this.Band != null && this.Band.Layout != null)
				{
					// When the layout is ReadOnly (any value other than NotSet), a request to
					// allow updates is dropped. Other values, including No, are still stored.
					if (this.Band.Layout.ReadOnly != Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet &&
						value == Infragistics.WebUI.UltraWebGrid.AllowUpdate.Yes)
						return;
					this.ViewState["AllowUpdate"] = value;
				}
				else
				{
					// Without a band the value is always stored, so the ReadOnly check happens
					// only for columns that are already attached.
					this.ViewState["AllowUpdate"] = value;
				}
			}
		}

		/// <summary>
		/// Denotes the resolved value of the AllowUpdate property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowUpdate AllowUpdateResolved
		{
			get
			{
				// The column value wins over the band's resolved value, which then decides.
				if ( this.AllowUpdate != AllowUpdate.NotSet )
					return this.AllowUpdate;               
				
				return this.Band.AllowUpdateResolved;
			}
		}
		#endregion       
		#region HasCellStyle
		/// <summary>
		/// Denotes whether CellStyle has been set for the column.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCellStyle
		{
			get
			{
				return this.cellStyle != null;
			}
		}
		#endregion
		#region HasSelectedCellStyle
		/// <summary>
		/// Denotes whether SelectedCellStyle has been set for the column.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedCellStyle
		{
			get
			{
				return this.selectedCellStyle != null;
			}
		}
		#endregion

		#region HasHeaderStyle
		/// <summary>
		/// Denotes whether a HeaderStyle object has been set or not.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasHeaderStyle
		{
			get
			{
				return this.Header.HasStyle;
			}
		}
		#endregion HasHeaderStyle

        #region HasSelectedHeaderStyle
        /// <summary>
        /// Denotes whether a HeaderStyle object has been set or not.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedHeaderStyle
        {
            get
            {
				return this.Header.HasSelectedStyle;
            }
        }
        #endregion HasSelectedHeaderStyle

		#region HasCellButtonStyle
		/// <summary>
		/// Denotes whether CellButtonStyle has been set for the column.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasCellButtonStyle
		{
			get
			{
				return this.cellButtonStyle != null;
			}
		}
		#endregion

		#region ID
		internal string Id
		{
			get
			{
				// The client ID has the form "<layout name>_c_<band>_<column>", for example
				// "UltraWebGrid1_c_0_3". Grouped columns use "_cg_", so the ID changes when the
				// column is grouped.
				return new StringBuilder().Append(this.Band.Layout.Name).
					Append(this.IsGroupByColumn ? "_cg_" : "_c_").
					Append(this.Band.Index).Append("_").Append(this.Index).ToString();
			}
		}
		#endregion

		#region MergeCells
		/// <summary>
		/// Sets or Gets whether or not the given column's cells can be merged.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_MergeCells")]
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		public bool MergeCells
		{
			get
			{
				// Can't merge cells in a fixed column.
				if (this.Header != null && this.Header.IsFixedResolved == Infragistics.WebUI.Shared.DefaultableBoolean.True)
					return false;

				object oValue = this.ViewState["MergeCells"];
				if (oValue != null)
					return (bool)oValue;

				return false;
			}
			set
			{
				this.ViewState["MergeCells"] = value;
			}
		}
		#endregion MergeCells

		#region Validators

		/// <summary>
		/// Returns collection of column level Validators.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_Validators")]
		[Editor(typeof(ValidatorsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValidatorItemsCollection Validators 
		{
			get 
			{				
				if (this.validators == null)
				{
					this.validators = new ValidatorItemsCollection(this.IsTrackingViewState); 
					this.validators.column = this;
				}
				return this.validators;
			}
		}

		/// <summary>
		/// Denotes whether at least one Validator has been set for the column
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasValidators
		{
			get
			{
				return (null != this.validators);
			}
		}

		#endregion Validators

		#region AllowNull
		/// <summary>
		/// Denotes whether a cell in the given column will allow null values or not.
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowNull")]
		public bool AllowNull 
		{
			get
			{
				object oValue = this.ViewState["AllowNull"];
				if (oValue != null)
					return (bool)oValue;

				return true;
			}
			set 
			{
				this.ViewState["AllowNull"] = value;
			}
		}
		#endregion

		#region HTMLEncodeContent
		/// <summary>
		/// Used to get or set whether HTML tags will be encoded or be displayed as working HTML components.
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_HTMLEncodeContent")]
		public bool HTMLEncodeContent
		{
			get
			{
				object oValue = this.ViewState["HTMLEncodeContent"];
				if (oValue != null)
					return (bool)oValue;
                
				return false;
			}
			set 
			{
				this.ViewState["HTMLEncodeContent"] = value;
			}
		}
		#endregion

		#region EditorControlID

		/// <summary>
		/// The name of the control that will be used to edit the cells of this column.
		/// This property takes a string and returns the UniqueID of an <b>UltraWebGrid</b> if a match is found.
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue(null)]
		[Editor(typeof(ColumnControlIDEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_EditorControlID")]
		public string EditorControlID
		{ 
			get 
			{
				object oValue = this.ViewState["EditorControlID"];
				string id = null == oValue ? null : (string)oValue;
				// The editor is looked up only on read, and only if none is cached yet. It is
				// cached only when it can edit this DataType, so a mismatch leads to a new search
				// on every read.
				if (null == this.editorControl && null != id && 0 < id.Length && null != this.Band )
				{
					Control c = RenderDHTMLGrid.FindControlNearGrid(this.Band.Layout.Grid, id);
					IProvidesEmbeddableEditor pe = c as IProvidesEmbeddableEditor;
					if (null != pe)
						if (pe.CanEditType(System.Type.GetType(this.DataType)))
							this.editorControl  = pe;
				}
				return id;
			}
			set 
			{
				this.ViewState["EditorControlID"] = value;

				if ( null != value && 0 < value.Length && null != this.Band ) 
				{
					// The FindControlNearGrid method will return us the *first* control that
					// matches the specified id.
					//
					Control c = RenderDHTMLGrid.FindControlNearGrid(this.Band.Layout.Grid, value);

					// FindControlNearGrid will not find the control if it is a member of the grid's
					// NamingContainer collection. In that case attempt to look for the control
					// in the page starting with the specified id.
					//
					if ( null == c )
					{
						// Try finding the control by using the Page.FindControl. This may not give
						// us the first control depending on the id specified. If we get a control then
						// call FindControlNearGrid one more time to actually get the control so we can
						// reset the EditorControlID in case we find a better match
						//
						c = this.Band.Layout.Grid.Page.FindControl( value );

						if ( null != c )
						{
							c = RenderDHTMLGrid.FindControlNearGrid( this.Band.Layout.Grid, c.ID );

							// if we find the control then reset the EditorControlID. FindControl may 
							// not return us the first matching control - FindControlNearGrid will.
							//
							if ( null != c )
							{
								value = c.ID;
								this.ViewState["EditorControlID"] = value;
							}
						}
					}

					// Check for null first. FindControlNearGrid will only find controls that
					// are under its NamingContainer. It won't find controls whoes parent is
					// the grid.
					//
					if ( null != c && c is IProvidesEmbeddableEditor && ((IProvidesEmbeddableEditor)c).CanEditType( System.Type.GetType(this.DataType)))
					{
						this.editorControl = c as IProvidesEmbeddableEditor;

						// Set the editor as the value list's WebCombo if the editor
						// happens to contain a grid.
						//
						if ( null != c.Controls && c.Controls.Count > 0 && c.Controls[0] is UltraWebGrid && this.ValueList.WebCombo != (WebControl)c )
							this.ValueList.WebCombo = (WebControl)c;

						this.EditorClientID = this.editorControl.EditorClientID;

						// Hide the editor.
						//
						((WebControl)c).Style.Add("display", "none");
						return;
					}

					this.editorControl = null;
					return;
				}

				// A null or empty ID, or a column with no band, clears the editor and detaches any
				// WebCombo.
				this.editorControl = null;

				if ( this.HasValueList && this.ValueList.WebCombo != null )
				{
					this.ValueList.WebCombo = null;
				}
			}
		}
		#endregion

		#region EditorClientID
		// Added EditorClientID so that it can be used in emitting the calling of the setValue method in
		// client side code.
		//
		internal string EditorClientID
		{
			get
			{
				object o = this.ViewState["EditorClientID"];
				return null != o ? (string)o : null;
			}
			set
			{
				this.ViewState["EditorClientID"] = value;
			}
		}
		#endregion // EditorClientID

		#region ChangeLinksColor
		/// <summary>
		/// Specifies whether any link controls in a column's cells will have their colors changed upon row selection or mouse hovering.
		/// </summary>
        [NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridColumn_P_ChangeLinksColor")]
		public bool ChangeLinksColor
		{
			get
			{
				object oValue = this.ViewState["ChangeLinksColor"];
				if (oValue != null)
					return (bool)oValue;

				return false;
			}
			set 
			{
				this.ViewState["ChangeLinksColor"] = value;
			}
		}
		#endregion

		#region Header
		/// <summary>
		/// Allows getting access to the ColumnHeader object.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Headers and Footers")]
        [NotifyParentProperty(true)]
		[DefaultValue(null)]
		[LocalizedDescription("LD_UltraGridColumn_P_Header")]
		public ColumnHeader Header
		{
			get
			{
				if (this.header == null)
				{
					this.header = new ColumnHeader();
				}
				// A header that was assigned from elsewhere is bound to this column the first time
				// it is read.
				if (header.Column == null)
				{
					this.header.SetColumn(this);
				}
				return this.header;
			}
			set 
			{
				this.header = value;
			}
		}

		/// <summary>
		/// Sets the header of the column.
		/// </summary>
		/// <param name="h">Column header</param>
		internal void SetHeader(ColumnHeader h)
		{
			this.header = h;
		}

		/// <summary>
		/// Returns true if this column has a header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHeader
		{
			get
			{
				return header != null;
			}
		}
		#endregion

		#region Footer
		/// <summary>
		/// Allows getting access to the ColumnFooter object.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Headers and Footers")]
        [NotifyParentProperty(true)]
		[DefaultValue(null)]
		[LocalizedDescription("LD_UltraGridColumn_P_Footer")]
		public ColumnFooter Footer
		{
			get
			{
				if (this.footer == null)
				{
					this.footer = new ColumnFooter();
				}
				// The footer is rebound when it has lost its collection, not only its column.
				if (this.footer.Column == null || this.footer.PrimaryCollection == null)
				    this.footer.SetColumn(this);
				return this.footer;
			}
			set 
			{
				this.footer = value;
			}
		}

		/// <summary>
		/// Returns true if this column has a footer.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFooter
		{
			get
			{
				return footer != null;
			}
		}
		#endregion
		#endregion // Non-Designer Properties

		#region Public methods

		#region ToString
		/// <summary>
		/// Returns a string representation of the column.
		/// </summary>
		/// <returns>Returns the column HeaderText, or a default text with the column index if it's not set.</returns>
		public override string ToString()
		{
			// default for HeaderText, so that a null is not returned if the HeaderText was not set
			if (this.HeaderText == null || this.HeaderText.Length == 0)
			{
				// A column with no header text shows as "Column (n)" with its index. It shows -1
				// when it is outside a collection.
				string columnIndex = this.Index.ToString();
				return SR.GetString("Column") + " (" + columnIndex + ")";	
			}
			return HeaderText;
		}
		#endregion

		#region Reset
		/// <summary>
		/// Programmatically resets all properties of the object.
		/// </summary>
		public void Reset()		
		{
			// Clearing the StateBag drops every stored property at once. Validators, the formula
			// holder and the merged style caches are kept.
			this._viewState = null;
			this.cellButtonStyle = null;
			this.cellStyle = null;
			this.Header.Reset();
            this.Footer.Reset();
			this.selectedCellStyle = null;
			this.valueList = null;
		}
		#endregion
		#region DataTypeInt

		// hashtable for fast conversion from column data type string to an int value
		private static Hashtable _dataType2IntTable = null;

		
		/// <summary>
		/// This maps the DataType name to a GridValueType. The lookup table is built once and
		/// shared by all columns.
		/// </summary>
		internal int DataTypeInt()
		{
			// create the hashtable if it doesn't exist 
			if (_dataType2IntTable == null)
			{
				// intialize the hashtable with the possible enums +1 the size
				 Hashtable tempTable = new Hashtable( 32, .5f );

				tempTable.Add("System.SByte"		,0);
				tempTable.Add("System.Int16"		,1);
				tempTable.Add("System.Int32"		,2);
				tempTable.Add("System.Int64"		,3);
				tempTable.Add("System.Byte"			,4);
				tempTable.Add("System.UInt16"		,5);
				tempTable.Add("System.UInt32"		,6);
				tempTable.Add("System.UInt64"		,7);
				tempTable.Add("System.Single"		,8);
				tempTable.Add("System.Double"		,9);
				tempTable.Add("System.Decimal"		,10);
				tempTable.Add("System.Boolean"		,11);
				tempTable.Add("System.Char"			,12);
				tempTable.Add("System.Object"		,13);
				tempTable.Add("System.DateTime"		,14);
				
				// The table is filled in a local and published only when complete. Other requests
				// that read the static field therefore never see a half-filled table. Two requests
				// may both build it, but the results are identical.
				_dataType2IntTable = tempTable;
			}


			// DataType never returns null, because its getter falls back to "System.String". This
			// check only guards against that fallback being removed.
			if (this.DataType == null) // default to string
				return (int)GridValueType.String;
			
			string strKey = this.DataType.ToString();

			Object oValue = strKey;

			if (null != oValue)
				if ( null != (oValue = _dataType2IntTable[oValue] ))
				{
					switch((int)oValue)
					{
						case 0: // System.SByte
							return (int)GridValueType.SByte;
						case 1: // System.Int16
							return (int)GridValueType.Int16;
						case 2: // System.Int32
							return (int)GridValueType.Int32;
						case 3: // System.Int64
							return (int)GridValueType.Int64;
						case 4: // System.Byte
							return (int)GridValueType.Byte;
						case 5: // System.UInt16
							return (int)GridValueType.UInt16;
						case 6: // System.UInt32
							return (int)GridValueType.UInt32;
						case 7: // System.UInt64
							return (int)GridValueType.UInt64;
						case 8: // System.Single
							return (int)GridValueType.Single;
						case 9: // System.Double
							return (int)GridValueType.Double;
						case 10: // System.Decimal
							return (int)GridValueType.Decimal;
						case 11: // System.Boolean
							return (int)GridValueType.Boolean;
						case 12: // System.Char
							// Char has no GridValueType of its own and is handled as text.
							return (int)GridValueType.String; // Char returns a string
						case 13: // System.Object
							return (int)GridValueType.Object;
						case 14: // System.DateTime
							return (int)GridValueType.DateTime;
					}
				}
			// Names not in the table, such as "System.String" or "System.Guid", fall through to
			// String.
			return (int)GridValueType.String;
		}

		#endregion
		#region IsEditable
		/// <summary>
		/// Returns <B>true</B> if the column is editable.
		/// </summary>
		public bool IsEditable()
		{
			// Resolution runs column, then band, then layout default. Only an explicit Yes at the
			// first level that is set makes the column editable.
			if ( this.AllowUpdate != AllowUpdate.NotSet )
				return this.AllowUpdate == AllowUpdate.Yes;
			if ( this.Band.AllowUpdate != AllowUpdate.NotSet )
				return this.Band.AllowUpdate == AllowUpdate.Yes;

			return this.Band.Layout.AllowUpdateDefault == AllowUpdate.Yes;
		}
		#endregion
		#region IsSortable
		/// <summary>
		/// Returns <B>true</B> if the column is sortable.
		/// </summary>
		// IsSortable and IsSelectable check for the HeaderClick to be 
		// sortsingle or sortmulti and headerclick to be Select.
		//
		public bool IsSortable()
		{
			// A column with no band is never sortable.
			if ( null == this.Band )
				return false;
			else if ( this.Band.AllowSorting != Infragistics.WebUI.UltraWebGrid.AllowSorting.Default )
				return Band.AllowSorting == Infragistics.WebUI.UltraWebGrid.AllowSorting.Yes && 
					( this.HeaderClickActionResolved == HeaderClickAction.SortSingle || this.HeaderClickActionResolved == HeaderClickAction.SortMulti );
			else
				return Band.Layout.AllowSortingDefault == Infragistics.WebUI.UltraWebGrid.AllowSorting.Yes && 
					( this.HeaderClickActionResolved == HeaderClickAction.SortSingle || this.HeaderClickActionResolved == HeaderClickAction.SortMulti );
		}
		#endregion
		#region IsSelectable
		/// <summary>
		/// Returns <B>true</B> if the column is selectable.
		/// </summary>
		// IsSortable and IsSelectable check for the HeaderClick to be 
		// sortsingle or sortmulti and headerclick to be Select.
		//
		public bool IsSelectable()
		{
			if ( null == this.Band )
				return false;
			// Selection needs Single or Extended select type and a Select header click action. The
			// band setting overrides the layout default.
			if ( this.Band.SelectTypeCol != SelectType.Default )
				return ( Band.SelectTypeCol == SelectType.Single || Band.SelectTypeCol == SelectType.Extended ) && 
					HeaderClickActionResolved == HeaderClickAction.Select;
			else
				return ( this.Band.Layout.SelectTypeColDefault == SelectType.Single || 
					this.Band.Layout.SelectTypeColDefault == SelectType.Extended ) &&
					HeaderClickActionResolved == HeaderClickAction.Select;
		}
		#endregion
		#region CopyFrom
		/// <summary>
		/// Copies the column from the source column.
		/// </summary>
		/// <param name="source">The column from which values are supposed to be copied</param>
		public virtual UltraGridColumn CopyFrom(UltraGridColumn source)
		{
			// Copying a column onto itself does nothing. Otherwise the resets below would clear
			// the source's own styles before reading them.
			if (source == this)
				return this;

			// set values
			Key				= source.Key;
			IsBound			= source.IsBound;
			this.propertyDescriptor = source.propertyDescriptor;
			DataType		= source.DataType;
			Tag				= source.Tag;
			this.CellMultiline = source.CellMultiline;
			this.AllowGroupBy = source.AllowGroupBy;
			AllowResize		= source.AllowResize;
			this.Case = source.Case;
			Type			= source.Type;
			NullText		= source.NullText;
			this.BaseColumnName = source.BaseColumnName;
			FieldLen		= source.FieldLen;
			this.CellButtonDisplay = source.CellButtonDisplay;
			this.Header.CopyFrom(source.Header);
			this.Footer.CopyFrom(source.Footer);
			// Existing styles are reset before copying, so settings the source does not have are
			// cleared, not merged.
			if (this.HasCellButtonStyle)
				((Style)this.CellButtonStyle).Reset();
			if (source.HasCellButtonStyle)
				this.CellButtonStyle.CopyFrom(source.CellButtonStyle);
			// This goes through the Hidden setter, so the target's header and footer layouts
			// follow the copied value.
			Hidden			= source.Hidden;
			ServerOnly		= source.ServerOnly;
			Format			= source.Format;
			this.SortIndicator = source.SortIndicator;
			// if we have a valuelist, copy it onto this one, otherwise leave it null
			if (source.HasValueList)
			{
				this.ValueList.Column = this;
				this.ValueList.CopyFrom(source.valueList);
			}
			Width			= source.Width;
			if (this.HasCellStyle)
				((Style)this.CellStyle).Reset();
			if (source.HasCellStyle)
				this.CellStyle.CopyFrom(source.CellStyle);
			if (this.HasSelectedCellStyle)
				((Style)this.SelectedCellStyle).Reset();
			if (source.HasSelectedCellStyle)
				this.SelectedCellStyle.CopyFrom(source.SelectedCellStyle);
			this.AllowUpdate = source.AllowUpdate;
			this.MergeCells = source.MergeCells;
			this.AllowNull = source.AllowNull;
            this.HTMLEncodeContent = source.HTMLEncodeContent;
			// The EditorControlID setter searches again near this column's grid, so the editor can
			// resolve differently than on the source.
			this.EditorControlID = source.EditorControlID;
			this.ChangeLinksColor = source.ChangeLinksColor;

			// The holder is dropped so the target does not share the source's reference-counted
			// holder. A fresh one is made for the copied formula.
			if (source.Formula != null && source.Formula.Length > 0)
			{
				// Set the FormulaHolder to null so we don't hold
				// on the the reference to the old FormulaHolder
				this.formulaHolder = null;

				// source wants us to have a formula - try copying it
				this.Formula = source.Formula;
			} 

			if ( source.HasFormulaErrorStyle )
				this.FormulaErrorStyle.CopyFrom( source.FormulaErrorStyle );

			// Validators are shared by reference, not cloned. Changing one affects both columns.
			this.Validators.Clear( );
			for ( int i = 0; i < source.Validators.Count; i++ )
				((ArrayList)this.Validators).Add( source.Validators[i] );

			// Copy over the IsGroupByColumn property directly into the view state,
			// since we don't need to do any additional work when applying 
			// this property.
			//
			if ( source.IsGroupByColumn )
				this.ViewState["IsGroupByColumn"] = source.IsGroupByColumn;				

			return this;
		}
		#endregion
		#region Move

		/// <summary>
		/// Moves the column to a new destination.
		/// </summary>
		/// <param name="position">Final position index for the column.</param>
		public void Move(int position)
		{
			// every time you go over the minimum position, stick it on the very beginning
			if (position < 0)
				position = 0;

			// every time you go over the maximum position, stick it on the very end
			if (position >= this.PrimaryCollection.Count)
				position = this.PrimaryCollection.Count - 1;

			// if the position did not really change, return immediately.
			if (this.Index == position)
				return;
			
			// A column outside any collection cannot move.
			if (this.Index < 0)
				return;

			int index = this.Index;

			ColumnsCollection cols = (ColumnsCollection)this.PrimaryCollection;
			// One MOVE entry is recorded so the client-side collection replays the reorder.
			if (((IStateManager)cols).IsTrackingViewState)
				cols.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.MOVE, 0, 0));

			// save the active cell position
			UltraGridRow activeCellRow =   this.Band.Layout.ActiveCell != null && this.Band.Layout.ActiveCell.Column.Index == index ? this.Band.Layout.ActiveCell.Row  : null;
			
			// remove us from the columns collection
			cols.RemoveAt(index, false);

			// insert us back
			cols.Insert(position, this, false);

			//this allows to move between layouts
			if (this.Band.Layout.UseFixedHeaders)
			{
				// if moving the column previously was in a non-fixed layout
				// that column was false and it has just been moved to a 
				// fixed layout.  Making that column fixed.
				if (this.Header.Fixed && Index > 0 && !Band.Columns[Index - 1].Header.Fixed)
				{
					this.Header.Fixed = false;
				}
					// if moving the column previously was in a fixed layout
					// that column was false and it has just been moved to a 
					// non-fixed layout.  Making that column NOT fixed.
				else if (!this.Header.Fixed && Index < Band.Columns.Count - 1 && Band.Columns[Index + 1].Header.Fixed)
				{
					this.Header.Fixed = true;
				}
			}

			// now repeat the process for all the rows of the band 
			// do not recurse!
			UltraGridRowsEnumerator iter = this.Band.GetRowsEnumerator();
			// Each row's cells are moved the same way as the columns, so Cells[i] still matches
			// Columns[i]. Only this band's rows are visited.
			while (iter.MoveNext())
			{
				UltraGridRow tempRow = iter.Current;
				UltraGridCell tempCell = tempRow.Cells[index];
				if (((IStateManager)tempRow.Cells).IsTrackingViewState)
					tempRow.Cells.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.MOVE, 0, 0));
				tempRow.Cells.RemoveAt(index);
				tempRow.Cells.Insert(position, tempCell);
			}

			// restore the active cell position
			if (activeCellRow != null)
				this.Band.Layout.ActiveCell = activeCellRow.Cells[position];
		}
		#endregion

		#region GetText
		internal string GetText(object value)
		{
			return GetText(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the display text based on the value. If a Value List is defined, then the display text will be returned.
		/// </summary>
		/// <param name="value">Value of the cell</param>
		/// <param name="ci">Culture Info</param>
		/// <returns>Display text</returns>
		internal string GetText(object value, CultureInfo ci)
		{
			// Reading ValueList here creates an empty one when none exists, so after any GetText
			// call HasValueList is true. SaveViewState will then include the value list's state.
			if (this.ValueList != null)
			{
				// The lookup applies only to DropDownList columns, or to Custom columns whose
				// value list is backed by a WebCombo. All other column types go straight to
				// culture formatting.
				if (this.Type == ColumnType.DropDownList || (this.Type == ColumnType.Custom && this.ValueList.WebCombo != null))
				{
					if (this.ValueList.DisplayStyle == ValueListDisplayStyle.Default || this.ValueList.DisplayStyle == ValueListDisplayStyle.DisplayText)
					{
						if (this.ValueList.ValueListItems.Count > 0)
						{
							for (int i = 0; i < this.ValueList.ValueListItems.Count; i++)
							{
								// Matching uses value.Equals, so the boxed type must match too.
								// Int32 5 does not match Int64 5, and the cell then falls back to
								// its raw text.
								if (value != null && value.Equals(this.ValueList.ValueListItems[i].DataValue))
								{
									if (this.ValueList.ValueListItems[i].DisplayText != null 
										&& this.ValueList.ValueListItems[i].DisplayText.Length > 0)
										return this.ValueList.ValueListItems[i].DisplayText;
									else
										break;
								}
							}
						}
						// If the webcombo has been bound, the text is taken from the editor.
						// 
						else if ( this.ValueList.WebCombo != null && !this.isInsideGetText )
						{
							this.isInsideGetText = true;

							// If GetFormattedText throws, isInsideGetText stays true. This column
							// then never takes this branch again until the object is recreated.
							string editorText = this.GetFormattedText( value );

							this.isInsideGetText = false;

							return editorText;
						}
					}
				}
			}
			return GetCulturedText(value, ci);
		}

		internal string GetCulturedText(object value, CultureInfo ci)
		{
			// A null value gives null, not NullText. Callers decide what to show for a missing
			// value.
			if (value == null)
				return null;
			
			// The switch runs on the runtime type name, not on the column's DataType. A DateTime
			// value in a String column is still formatted as a date.
			switch (value.GetType().ToString())
			{
				case "System.DateTime":
					DateTime d1 = (DateTime)value;
					string s = d1.ToString(ci);

					// Milliseconds are added only when they are nonzero and the culture string
					// ends in AM or PM. Every other DateTime falls through with d1.ToString(ci)
					// unchanged.
					if(d1.Millisecond > 0)
					{
						if (s.Length > 3)
						{
							string s1 = s.Substring(s.Length - 3);
							if (s1 == " AM" || s1 == " PM")
							{
								// A time of 14:05:09.250 shown in a culture that ends with " AM"
								// or " PM" becomes "2:05:09.250 PM". The milliseconds go in front
								// of the last three characters. The check only looks for a
								// space-prefixed AM/PM suffix, so 24-hour cultures keep the plain
								// ToString output with no milliseconds.
								s = s.Substring(0, s.Length - 3) + "." + d1.Millisecond + s1;
							}
						}
					}

					return s;
				case "System.Single":
					return ((Single)value).ToString(ci);
				case "System.Double":
					return ((Double)value).ToString(ci);
				case "System.Decimal":
					return ((Decimal)value).ToString(ci);
				default:
					// All other types, including integers and booleans, use their parameterless
					// ToString. So ci has no effect on them here.
					return value.ToString();
			}
		}
		#endregion
		#region TranslateLineBreaks

		internal static string TranslateLineBreaks(string multiText)
		{
			// Both separators are located once, before any replacement. The later Replace calls
			// begin at these original indexes, which still hold because every earlier replacement
			// starts at or after them.
			int newLineIndex = multiText.IndexOf('\n', 0);
			int carriageReturnIndex = multiText.IndexOf('\r', 0);

			// When the text has no '\r' or '\n', the same string instance is returned and no
			// StringBuilder is allocated.
			if (newLineIndex != -1 || carriageReturnIndex != -1)
			{
				StringBuilder text = new StringBuilder(multiText);

				if (newLineIndex != -1)
				{
					// The \n\r and \r\n combinations are handled first,
					// starting with the one that occurs first.
					if (carriageReturnIndex != -1)
					{
						if (newLineIndex < carriageReturnIndex)
						{
							text = text.Replace("\n\r", "<br/>", newLineIndex, text.Length - newLineIndex);
							text = text.Replace("\r\n", "<br/>", carriageReturnIndex, text.Length - carriageReturnIndex);
						}
						else
						{
							text = text.Replace("\r\n", "<br/>", carriageReturnIndex, text.Length - carriageReturnIndex);
							text = text.Replace("\n\r", "<br/>", newLineIndex, text.Length - newLineIndex);
						}
						text = text.Replace("\n\r", BR, newLineIndex, text.Length - newLineIndex);
						text = text.Replace("\r\n", BR, carriageReturnIndex, text.Length - carriageReturnIndex);
					}
					// Any "\n" still left after the pair passes becomes its own line break.
					text = text.Replace("\n", BR, newLineIndex, text.Length - newLineIndex);
				}

				if (carriageReturnIndex != -1)
				{
					// A lone "\r", as in old Mac text, also becomes a line break.
					text = text.Replace("\r", BR, carriageReturnIndex, text.Length - carriageReturnIndex);
				}

				multiText = text.ToString();
			}
			return multiText;
		}
		#endregion

		#region GetSortableDate

		internal string GetSortableDate(object date)
		{
			// The "u" format gives "yyyy-MM-dd HH:mm:ssZ", for example "2006-03-01 14:05:09Z".
			// Compared as plain strings, these sort in time order. The value is not converted to
			// UTC first.
			if (date is DateTime)
				// Output the date in the universal sortable format.
				// 
				return ((DateTime)date).ToString( "u" );

			// Values that are not dates use plain ToString. A null date throws a
			// NullReferenceException here.
			return date.ToString();
		}
		#endregion
		#region GetFormattedText
		/// <summary>
		/// Returns the textual data underlying the cell.
		/// </summary>
		/// <param name="value">Value of the cell.</param>
		/// <returns>Value of the cell with all formatting applied.</returns>
		internal string GetFormattedText(object value)
		{
			// provide way for linkbutton to post back correctly
			string tempValue = null;
			// A Custom column whose editor can render the DataType lets the editor produce the
			// markup. That output is returned as is, with no Format, Case or FieldLen applied.
			if (this.Type == ColumnType.Custom && !UltraWebGrid.IsNullOrEmpty(this.EditorControlID) && 
				this.editorControl  != null && this.editorControl.CanRenderType(System.Type.GetType(this.DataType)))
				tempValue = this.editorControl.RenderValue(value);
			if (tempValue == null)
				tempValue = this.GetText(value);
			else
				return tempValue;

			if (tempValue == null)
				return null;

			// Format is applied to the original value, not to the value-list text. For example,
			// Format "C2" with 12.5 gives "$12.50" in an en-US culture. DropDownList columns skip
			// it so their display text is kept.
			if (this.Format != null && this.Format.Length > 0 && this.Type != ColumnType.DropDownList)
			{
				// use the current culture info to render the text,
				// this way currency cultures are respected
				tempValue = String.Format(CultureInfo.CurrentCulture, new StringBuilder().Append("{0:").Append(this.Format).Append("}").ToString(),value);
			}
			else
			{
				// Case and FieldLen apply only when no Format is used. A formatted value is never
				// cased or truncated.
				switch(this.Case)
				{
					case Infragistics.WebUI.UltraWebGrid.Case.Lower:
						tempValue = tempValue.ToLower(CultureInfo.CurrentCulture);
						break;
					case Infragistics.WebUI.UltraWebGrid.Case.Upper:
						tempValue = tempValue.ToUpper(CultureInfo.CurrentCulture);
						break;
				}
				// FieldLen 5 turns "Infragistics" into "Infra". Math.Min keeps shorter strings
				// whole, and 0 or a negative value means no limit.
				if (this.FieldLen > 0)
					tempValue =  tempValue.Substring(0, Math.Min(this.FieldLen, tempValue.Length));
			}
			
			return tempValue;
		}
		#endregion
		#region Find

		/// <summary>
		/// Searches for the next cell in the column whose cell value matches the search string
		/// </summary>
		/// <returns>Returns the cell that matches the search argument; or, null if <B>Find</B> or <B>FindNext</B> has not previously been invoked, or the previous invocation was unsuccessful.</returns>
		public UltraGridCell Find(string lookingString, bool backward, bool findExact)
		{
			UltraWebGrid currentGrid = this.Band.Layout.Grid;
			if (lookingString != null)
				currentGrid.lookingString = lookingString.ToLower(CultureInfo.CurrentCulture);
			if (currentGrid.lookingString == null)
				return null;
			// A new Find always starts again from the first row and forgets the last match.
			currentGrid.lastSearchedCell = null;
            currentGrid.backwardSearch = backward;
			currentGrid.findExact = findExact;
			UltraGridRow currentRow = null;
			if (!currentGrid.backwardSearch)
			{
				UltraGridRowsEnumerator rowsEnum = this.Band.GetRowsEnumerator();
				rowsEnum.MoveNext();
				currentRow = rowsEnum.Current;
				if (currentGrid.findExact)
				{
					// Hidden rows and null values are skipped. Exact search compares without case,
					// and prefix search compares lower-cased text in the current culture.
					while (currentRow != null && (currentRow.Hidden || currentRow.GetCellValue(this) == null || 
						String.Compare(currentRow.GetCellValue(this).ToString(), currentGrid.lookingString, true, CultureInfo.CurrentCulture) != 0))
					{
						rowsEnum.MoveNext();
						currentRow = rowsEnum.Current;
					}
				}
				else
				{
					while (currentRow != null && (currentRow.Hidden || currentRow.GetCellValue(this) == null || 
						!currentRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).StartsWith(currentGrid.lookingString)))
					{
						rowsEnum.MoveNext();
						currentRow = rowsEnum.Current;
					}
				}
				if (currentRow != null)
					currentGrid.lastSearchedCell = currentRow.Cells[this.Index];
			}
			else
			{
				UltraGridRowsEnumerator rowsEnum = this.Band.GetRowsEnumerator();
				FindRowsBck(rowsEnum);
			}

			return currentGrid.lastSearchedCell;
		}

		/// <summary>
		/// Searches for the next cell in the column whose cell value matches the search string
		/// </summary>
		/// <param name="lookingString">Some text that matches current cell search condition.</param>
		/// <param name="backward"><B>True</B> means backward search, whereas <B>false</B> indicates a forward search.</param>
		/// <returns>Returns the matched cell or <B>null</B> if nothing has been match in current search.</returns>
		public UltraGridCell Find(string lookingString, bool backward)
		{
			return Find(lookingString, backward, this.Band.Layout.Grid.findExact);
		}

		/// <summary>
		/// Searches for the next row in the grid whose cell value for this column matches the search string.
		/// </summary>
		/// <param name="lookingString">Some text that matches current cell search condition.</param>
		/// <returns>Returns the matched cell or <B>null</B> if nothing has been match in current search.</returns>
		public UltraGridCell Find(string lookingString)
		{
			return Find(lookingString, this.Band.Layout.Grid.backwardSearch, this.Band.Layout.Grid.findExact);
		}

		/// <summary>
		/// Searches for the next row in the grid whose cell value for this column matches the current search string.
		/// </summary>
		/// <returns>Returns the matched cell or <B>null</B> if nothing has been match in current search.</returns>
		public UltraGridCell Find()
		{
			return Find(this.Band.Layout.Grid.lookingString, this.Band.Layout.Grid.backwardSearch, this.Band.Layout.Grid.findExact);
		}
		#endregion
		#region FindNext
		/// <summary>
		/// Finds the next cell in the column whose cell value matches the current look string condition.
		/// </summary>
		/// <returns>Returns the matched cell or <B>null</B> if nothing has been match in current search.</returns>
		public UltraGridCell FindNext()
		{
			UltraWebGrid currentGrid = Band.Layout.Grid;
			// With no previous match, or one in another band, FindNext acts as a new Find.
			if (currentGrid.lastSearchedCell == null || currentGrid.lastSearchedCell.Row.Band != Band)
				return Find(currentGrid.lookingString, currentGrid.backwardSearch, currentGrid.findExact);

			if (currentGrid.lookingString == null)
				return null;
			UltraGridRow currentRow = null;
			if (!currentGrid.backwardSearch)
			{
				UltraGridRowsEnumerator rowsEnum = this.Band.GetRowsEnumerator();
				// move to the row of the last found cell
				rowsEnum.MoveNext();
				currentRow = rowsEnum.Current;
				// The enumerator is moved forward to the previous match. A match no longer among
				// this band's rows starts a new Find.
				while ( currentRow != null && currentRow != currentGrid.lastSearchedCell.Row )
				{
					rowsEnum.MoveNext();
					currentRow = rowsEnum.Current;
				}
				if (currentRow == null)
					return Find(currentGrid.lookingString, currentGrid.backwardSearch, currentGrid.findExact);

				rowsEnum.MoveNext();
				currentRow = rowsEnum.Current;
				if (currentGrid.findExact)
				{
					while (currentRow != null && (currentRow.Hidden || currentRow.GetCellValue(this) == null || 
						String.Compare(currentRow.GetCellValue(this).ToString(), currentGrid.lookingString, true, CultureInfo.CurrentCulture) != 0))
					{
						rowsEnum.MoveNext();
						currentRow = rowsEnum.Current;
					}
				}
				else
				{
					while (currentRow != null && (currentRow.Hidden || currentRow.GetCellValue(this) == null || 
						!currentRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).StartsWith(currentGrid.lookingString)))
					{
						rowsEnum.MoveNext();
						currentRow = rowsEnum.Current;
					}
				}
				if (currentRow != null)
					currentGrid.lastSearchedCell = currentRow.Cells[this.Index];
			}
			else
			{
				UltraGridRowsEnumerator rowsEnum = this.Band.GetRowsEnumerator();
				FindRowsBck(rowsEnum);
			}

			return currentGrid.lastSearchedCell;
		}

		/// <summary>
		/// Allows changing the search string and does the search for matched cells within the current column.
		/// </summary>
		/// <param name="lookingString">Some text that matches current cell search condition.</param>
		/// <returns>Returns the matched cell or <B>null</B> if nothing has been match in current search.</returns>
		public UltraGridCell FindNext(string lookingString)
		{
			Band.Layout.Grid.lookingString = lookingString;
			return FindNext();
		}

		/// <summary>
		/// Allows changing the search direction and the search string, and does the search for matched cells within the current column.
		/// </summary>
		/// <param name="lookingString">Some text that matches current cell search condition.</param>
		/// <param name="backward"><B>True</B> means backward search, whereas <B>false</B> indicates a forward search.</param>
		/// <returns>Returns the matched cell or <B>null</B> if nothing has been match in current search.</returns>
		public UltraGridCell FindNext(string lookingString, bool backward)
		{
			Band.Layout.Grid.lookingString = lookingString;
			Band.Layout.Grid.backwardSearch = backward;
			return FindNext();
		}

		/// <summary>
		/// Allows changing the search direction and the search string; and then does the search for matched cells within the current column.
		/// </summary>
		/// <param name="lookingString">Some text that matches current cell search condition.</param>
		/// <param name="backward"><B>True</B> means backward search, whereas <B>false</B> indicates a forward search.</param>
		/// <param name="findExact"><B>True</B> means compare the entire search string with whole cell value, whereas <B>false</B> compares first n characers where n is the length of the search sting.</param>
		/// <returns>Returns the matched cell or <B>null</B> if nothing has been match in current search.</returns>
		public UltraGridCell FindNext(string lookingString, bool backward, bool findExact)
		{
			Band.Layout.Grid.lookingString = lookingString;
			Band.Layout.Grid.backwardSearch = backward;
			Band.Layout.Grid.findExact = findExact;
			return FindNext();
		}
		#endregion

		#region private FindRowsBck()
		private bool FindRowsBck(UltraGridRowsEnumerator rowsEnum)
		{
			UltraGridRow tempRow = null;
			bool found = false;
			// The backward search recurses to the last row first. It then tests rows while the
			// stack unwinds, so the row nearest the end that matches wins. Stack depth grows with
			// row count.
			if (Band.Layout.Grid.lastSearchedCell == null || !Band.Layout.Grid.lastSearchedCell.Band.Equals(Band))
			{
				rowsEnum.MoveNext();
				if (rowsEnum.Current == null)
				{
					Band.Layout.Grid.lastSearchedCell = null;
					return false;
				}
				tempRow = rowsEnum.Current;
				found = FindRowsBck(rowsEnum);
			}
			else if (rowsEnum.Current != Band.Layout.Grid.lastSearchedCell.Row)
			{
				rowsEnum.MoveNext();
				tempRow = rowsEnum.Current;
				if (tempRow == null)
				{
					Band.Layout.Grid.lastSearchedCell = null;
					return false;
				}
				if (rowsEnum.Current != Band.Layout.Grid.lastSearchedCell.Row)
					found = FindRowsBck(rowsEnum);
				else
				{
					Band.Layout.Grid.lastSearchedCell = null;
					return false;
				}
			}
			else
			{
				Band.Layout.Grid.lastSearchedCell = null;
				return false;
			}

			if (!found)
			{
				if (Band.Layout.Grid.findExact)
				{
					if (tempRow != null && tempRow.GetCellValue(this) != null && String.Compare(tempRow.GetCellValue(this).ToString(), Band.Layout.Grid.lookingString, true, CultureInfo.CurrentCulture) == 0)
					{
						Band.Layout.Grid.lastSearchedCell = tempRow.Cells[this.Index];
						return true;
					}
				}
				else
				{
					if (tempRow != null && tempRow.GetCellValue(this) != null && 
						tempRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).StartsWith(Band.Layout.Grid.lookingString))
					{
						Band.Layout.Grid.lastSearchedCell = tempRow.Cells[this.Index];
						return true;
					}
				}
				// A row that does not match clears lastSearchedCell while unwinding, so a miss
				// leaves no match behind.
				Band.Layout.Grid.lastSearchedCell = null;
				return false;
			}
			return found;
		}
		#endregion private FindRowsBck()

		#region ConvertToBrowserFriendly
		internal string ConvertToBrowserFriendly(string s)
		{
			// helper method to allow encoding of HTML tags
			if ( s == null || !this.HTMLEncodeContent)
				return s;

			// HtmlEncode does not touch spaces. Replacing them with &nbsp; keeps runs of spaces
			// and stops the browser from collapsing them. "a  <b>" becomes
			// "a&nbsp;&nbsp;&lt;b&gt;".
			return HttpUtility.HtmlEncode(s).Replace(" ", "&nbsp;");
		}

		/// <summary>
		/// With force set, encoding happens whatever HTMLEncodeContent says. With force clear, the
		/// call behaves exactly like the one-argument overload.
		/// </summary>
		internal string ConvertToBrowserFriendly(string s, bool force)
		{
			// second overload to allow nullable
			// columns to be encoded even when the HTMLEncodeContent
			// property is false;

			if (!force)
				return this.ConvertToBrowserFriendly(s);

			if ( s == null )
				return s;

			return HttpUtility.HtmlEncode(s).Replace(" ", "&nbsp;");
		}

		/// <summary>
		/// With noSpace set, HtmlEncode runs but spaces stay as normal spaces, for callers that
		/// cannot accept &amp;nbsp;.
		/// </summary>
		internal string ConvertToBrowserFriendly(string s, bool force, bool noSpace)
		{
			// third overload to allow ueEditControls to request encoding
			// without changing spaces
			if (!force)
				return this.ConvertToBrowserFriendly(s);

			if ( s == null )
				return s;

			return noSpace ? HttpUtility.HtmlEncode(s) : HttpUtility.HtmlEncode(s).Replace(" ", "&nbsp;");
		}
		#endregion

		#region ConvertFromBrowserFriendly
		internal string ConvertFromBrowserFriendly(string s)
		{
			// helper method to allow decoding of HTML tags
			if (s == null || !this.HTMLEncodeContent)
				return s;

			return HttpUtility.HtmlDecode(s);
		}


		/// <summary>
		/// With force set, decoding happens whatever HTMLEncodeContent says. Without it, the
		/// HTMLEncodeContent rule applies.
		/// </summary>
		internal string ConvertFromBrowserFriendly(string s, bool force)
		{
			// second overload to allow nullable
			// columns to be decoded even when the HTMLEncodeContent
			// property is false;

			if (!force)
				return this.ConvertFromBrowserFriendly(s);

			if ( s == null )
				return s;

			return HttpUtility.HtmlDecode(s);
		}
		#endregion

		#region StateHelper
		/// <summary>
		/// Determines whether an object has changed since it was loaded or since its view state was tracked.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasChanges
		{
			get
			{
				// determine if any change has been made to the sets in this object
				foreach (string key in this.ViewState.Keys)
				{
					if (this.ViewState.IsItemDirty(key))
						return true;
				}
				return false;
			}
		}

		#region CreateBackup
		/// <summary>
		/// Saves its current states so that any changes could be committed or rollbacked later.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			// get an unloaded empty viewstate
			backupCopy = new StateBag();

			// no more changes will be tracked since this is the new unchanged state
			foreach (string key in this.ViewState.Keys)
			{
				// This is a shallow copy. Reference-type values such as Tag are shared between the
				// backup and the live state.
				backupCopy[key] = this.ViewState[key];
			}

			// if we tracked changes, update the viewstate to hold the new unchanged viewstate 
			// and hold the previous viewstate in the backup of the object.
			if (true)
			{
				StateBag vsTemp	= this.ViewState;
				this._viewState	= backupCopy;
				backupCopy		= vsTemp;

				// the same for all the other objects in this object
				if (HasCellButtonStyle) ((ISupportRollback)CellButtonStyle).CreateBackup();
				if (HasCellStyle) ((ISupportRollback)CellStyle).CreateBackup();
				if (HasFooterStyle) ((ISupportRollback)FooterStyle).CreateBackup();
				if (HasHeaderStyle) ((ISupportRollback)HeaderStyle).CreateBackup();
				if (HasSelectedCellStyle) ((ISupportRollback)SelectedCellStyle).CreateBackup();
                if (HasSelectedHeaderStyle) ((ISupportRollback)SelectedHeaderStyle).CreateBackup();
				((IStateManager)this.ViewState).TrackViewState();
			}
		}
		#endregion
		
		#region Commit
		/// <summary>
		/// If anything changed since the last CreateBackup(), commits the changes, otherwise rollbacks.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			// if we tracked changes, update the vs to hold the new current viewstate
			// first save vs
			StateBag vsTemp	= this.ViewState;

			// assign it to viewstate
			this._viewState	= backupCopy;

			// commit, i.e. load the current vs into newly created (unloaded) viewstate
			((IStateManager)this.ViewState).LoadViewState(((IStateManager)vsTemp).SaveViewState());

			// the same for all the other objects in this object
			if (HasCellButtonStyle) ((ISupportRollback)CellButtonStyle).Commit();
			if (HasCellStyle) ((ISupportRollback)CellStyle).Commit();
			if (HasFooterStyle) ((ISupportRollback)FooterStyle).Commit();
			if (HasHeaderStyle) ((ISupportRollback)HeaderStyle).Commit();
			if (HasSelectedCellStyle) ((ISupportRollback)SelectedCellStyle).Commit();
            if (HasSelectedHeaderStyle) ((ISupportRollback)SelectedHeaderStyle).Commit();
		}
		#endregion
		#region Rollback
		/// <summary>
		/// Undoes all the changes to the state of the object since the last CreateBackup().
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			//  undo all the changes if any
			this._viewState = backupCopy;
			// After Rollback there is no backup. A Commit or Rollback before the next CreateBackup
			// makes the live view state null, and the next read creates an empty StateBag.
			backupCopy = null;

			// the same for all the other objects in this object
			if (HasCellButtonStyle) ((ISupportRollback)CellButtonStyle).Rollback();
			if (HasCellStyle) ((ISupportRollback)CellStyle).Rollback();
			if (HasFooterStyle) ((ISupportRollback)FooterStyle).Rollback();
			if (HasHeaderStyle) ((ISupportRollback)HeaderStyle).Rollback();
			if (HasSelectedCellStyle) ((ISupportRollback)SelectedCellStyle).Rollback();
            if (HasSelectedHeaderStyle) ((ISupportRollback)SelectedHeaderStyle).Rollback();
		}
		#endregion
		#region ViewState
		/// <summary>
		/// Gets the collection of StateItem objects (state objects associated with Property sets) for this object (set).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				// The StateBag is created lazily. Every property read or write goes through here,
				// so the bag starts tracking whenever the column already is, even if it is created
				// late.
				if (this._viewState == null)
				{
					// we disallow changes now because we do not want to switch to tracking viewstate mode.
					this._viewState = new StateBag(false);
					// if anything changed since the last reset, make sure we track changes after this point
					if (this._isTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();
				}
				return this._viewState;
			}
		}
		#endregion
		#region IsTrackingViewState
		/// <summary>
		/// Returns true if the collection is currently tracking its viewstate changes.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get
			{
				return this._isTrackingViewState;
			}

			set
			{
				this._isTrackingViewState = value;
			}
		}

		// Must implement this explicitly because compact framework files will not compile due
		// to ambiguous IsTrackingViewState property.
		//
		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}
		#endregion
		#region LoadViewState
		/// <summary>
		/// Restores the view-state information from a previous page request that was saved by the <b>SaveViewState</b> method.
		/// </summary>
		/// <param name="savedState">An object that represents the Infragistics.WebUI.UltraWebGrid.UltraGridCell. </param>
		protected virtual void LoadViewState(object savedState)
		{
			object[] myState = null;

			if (savedState == null)
				return;  // don't need any state!

			// we know the structure of our internal viewstate info, cast it as an array
			myState = (object[])savedState;

			// The saved state must be the 9-slot array that SaveViewState writes. Its slot order
			// is view state, cell button style, cell style, selected cell style, value list,
			// validators, header, footer, formula error style. Adding a slot means changing the
			// array size and this check together.
			if (myState.Length != 9)
				// corrupt viewstate, abort this time
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));

			// Each non-null slot creates its sub-object through the lazy getter before loading.
			// Restoring any state therefore also makes the matching Has... property true.
			if (myState[0] != null) // see UltraGridColumn.SaveViewState()
				((IStateManager)this.ViewState).LoadViewState(myState[0]);
			if (myState[1] != null)
				((IStateManager)CellButtonStyle).LoadViewState(myState[1]);
			if (myState[2] != null)
				((IStateManager)this.CellStyle).LoadViewState(myState[2]);
			if (myState[3] != null)
				((IStateManager)this.SelectedCellStyle).LoadViewState(myState[3]);
			if (myState[4] != null)
				((IStateManager)this.ValueList).LoadViewState(myState[4]);
			if (myState[5] != null)
				((IStateManager)this.Validators).LoadViewState(myState[5]);
			if (myState[6] != null)
				((IStateManager)this.Header).LoadViewState(myState[6]);
			if (myState[7] != null)
				((IStateManager)this.Footer).LoadViewState(myState[7]);
			if (myState[8] != null)
				((IStateManager)this.FormulaErrorStyle).LoadViewState(myState[8]);

			// Templated columns report back to the grid once their state is in place, so the grid
			// can rebuild their templates.
			if (this is TemplatedColumn)
				this.Band.Layout.Grid.OnTemplatedColumnRestored((TemplatedColumn)this);
		}
		// Loads the state from the base and then restores the Formula item from the ViewState.
		void System.Web.UI.IStateManager.LoadViewState(object savedState)
		{
			this.LoadViewState(savedState);
			// The formula is pushed into the FormulaHolder only after the base state loads,
			// because it is read from the restored view state. Derived LoadViewState overrides run
			// before this step.
			string formula = (string)this.ViewState["Formula"];
			if (formula != null)
				// When deserializing the formula, use the formula holder.
				//
				this.FormulaHolder.Formula = formula;
		}
		#endregion
		#region SaveViewState
		/// <summary>
		/// Saves the view-state information for the object.
		/// </summary>
		/// <returns>An object that represents the view state of the object. This object must be capable of serialization.</returns>
		protected virtual object SaveViewState()
		{
			// The slot order must match LoadViewState exactly. Note that header is slot 6 and
			// footer is slot 7, even though the footer state is computed first.
			object[] allStates	= new object[9];
			// Our own state is a combination of different things,
			// combine our states into an array

			object baseState = null;
			object cellButtonStyleState = null;
			object cellStyleState = null;
			object cellSelectedStyleState = null;
			object valueListState = null;
			object validatorsState = null;
			object footerState = null;
			object headerState = null;
			object formulaErrorStyleState = null;
            
			// The backing field is read instead of ViewState, so saving never creates an empty
			// StateBag.
			if (this._viewState != null)
				baseState = ((IStateManager)this._viewState).SaveViewState();
			if (this.HasCellButtonStyle) 
				cellButtonStyleState =((IStateManager)this.CellButtonStyle).SaveViewState();
			if (this.HasCellStyle) 
				cellStyleState = ((IStateManager)this.CellStyle).SaveViewState();
			if (this.HasSelectedCellStyle) 
				cellSelectedStyleState = ((IStateManager)this.SelectedCellStyle).SaveViewState();
			if (this.HasValueList)
				valueListState = ((IStateManager)this.ValueList).SaveViewState();
			if (this.HasValidators)
				validatorsState = ((IStateManager)this.Validators).SaveViewState();
			if (this.HasFooter)
				footerState = ((IStateManager)this.Footer).SaveViewState();
			if (this.HasHeader)
				headerState = ((IStateManager)this.Header).SaveViewState();
			if (this.HasFormulaErrorStyle)
				formulaErrorStyleState = ((IStateManager)this.FormulaErrorStyle).SaveViewState();

			// The array is written only if some part has state. Null tells the page there is
			// nothing to persist. A non-null formulaErrorValue also forces the array even when
			// every slot is null.
			if (baseState != null || 
				cellButtonStyleState != null || 
				cellStyleState != null || 
				cellSelectedStyleState != null ||
				valueListState != null ||
				validatorsState != null ||
				headerState != null ||
				footerState != null ||
				formulaErrorStyleState != null ||
				this.formulaErrorValue != null)
			{
				allStates[0] = baseState;
				allStates[1] = cellButtonStyleState;
				allStates[2] = cellStyleState;
				allStates[3] = cellSelectedStyleState;
				allStates[4] = valueListState;
				allStates[5] = validatorsState;
				allStates[6] = headerState;
				allStates[7] = footerState;
				allStates[8] = formulaErrorStyleState;

				return allStates;
			}
			return null;
		}


		// SetDirty method to allow dirtying up the ValidatorItems collection before the call to SaveViewState
		// The actual problem is still in ArrayList. It's SaveViewState will return null if everything inside the list is null.
		//
		internal void SetDirty()
		{
			// Marking every key dirty forces the StateBag to write all values, not only those
			// changed since tracking began. This must be called before SaveViewState to take
			// effect.
			if ( null != this._viewState )
			{
				ICollection keys = this._viewState.Keys;

				
				// Mark all items as dirty.
				//
				foreach ( string key in keys )
					this._viewState.SetItemDirty( key, true );
			}

			// Serialize footer and header when the column is adding the non-persisted footer and header
			// in its SaveViewState. Otherwise it just doesn't persist them. The reason we're doing this
			// here instead of in the SaveViewState is that we want to make sure these get serialized before
			// the viewstate gets serialized.
			//
			if ( this.HasHeader )
				this.Header.SetDirty( );
			if ( this.HasFooter )
				this.Footer.SetDirty( );
			if ( this.HasValueList )
				this.ValueList.SetDirty( );
			if ( this.HasValidators )
				this.Validators.SetDirty( );
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			return this.SaveViewState();
		}
		#endregion
		#region TrackViewState
		/// <summary>
		/// Causes the server control to track any view state changes that occur, so that they can be stored in <b>StateBag</b> object for the control. 
		/// </summary>
		protected virtual void TrackViewState()
		{
			// The flag is set first, so sub-objects created later by the lazy getters are created
			// already tracking.
			this._isTrackingViewState = true;
			// track the viewstate
			if (this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();
			// track the styles
			if (this.HasCellButtonStyle) 
				((IStateManager)this.CellButtonStyle).TrackViewState();
			if (this.HasCellStyle) 
				((IStateManager)this.CellStyle).TrackViewState();
			if ( this.HasHeader )
				(( IStateManager ) this.Header).TrackViewState( );
			if ( this.HasFooter )
				(( IStateManager ) this.Footer).TrackViewState( );
			if ( this.HasFormulaErrorStyle )
				(( IStateManager ) this.FormulaErrorStyle).TrackViewState();

			// Track the selected cell style
			//
			if ( this.HasSelectedCellStyle ) 
				((IStateManager)this.SelectedCellStyle).TrackViewState();

			// Track ValueList
			if (this.HasValueList)
				((IStateManager)this.ValueList).TrackViewState();

			// Track Validators
			if (this.HasValidators)
				((IStateManager)this.Validators).TrackViewState();
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}
		#endregion
		#endregion
		#endregion

		#region Formula Support

		#region Formula property

		/// <summary>
		/// Gets or sets the formula for cells in this column.
		/// Specifying a nonempty value for this property
		/// automatically sets the ReadOnly property to true, and assigns a value to each cell (by calculates using formula and position of the cell).
		/// </summary>
		/// <seealso cref="UltraWebGrid.UltraGridCell.Formula"/>
		/// <seealso cref="UltraWebGrid.UltraGridRow.Formula"/>
		/// <seealso cref="UltraWebGrid.UltraGridBand.Formula"/>
		/// <seealso cref="UltraWebGrid.UltraGridLayout.Formula"/>
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.Attribute),
		Editor("Infragistics.WebUI.UltraWebCalcManager.Design.FormulaUITypeEditor, Infragistics.WebUI.UltraWebCalcManager.v6.1.Design, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		Browsable(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible),
		LocalizedDescription("LD_UltraWebGrid_P_ColumnFormula")
		]
		public string Formula
		{
			get
			{
				// The formula implementation is in the FormulaHolder.				
				//
				this.FormulaHolder.Formula = this.ViewState["Formula"] as string;
				return this.FormulaHolder.Formula;
			}
			set
			{
				// The compare is against the holder's current formula, so assigning the same text
				// does nothing and skips re-registration.
				if (value != this.FormulaHolder.Formula)
				{
					// delay setting the formula while the parsing/calculation machinery might
					// not be instatiated
					if (this.isInitialized)
					{
						this.FormulaHolder.Formula = value;
						// ViewState is the durable copy. The getter reloads the holder from it on
						// every read, so writing only the holder would be undone by the next get.
						this.ViewState["Formula"] = value;
						this.ReAddFormulaToCalcNetwork();
					} 
					else
						this.deferredFormula = value;
				}
			}
		}

		#endregion Formula property

		#region OnAddedToCollection/OnInit

		/// <summary>
		/// Called when the object is created through the designer; notifies any subordinate model elements of this fact so that
		/// the collection is initialized properly
		/// </summary>
		/// <param name="primaryCollection">Primary collection that this object is being added to.</param>
		protected override void OnAddedToCollection( KeyedObjectCollectionBase primaryCollection ) 
		{
			// Columns created in the designer are not initialized here. Their deferred formula
			// stays deferred and is never registered with the calc network at design time.
			if ( null != this.Layout && null != this.Layout.Grid && !this.Layout.Grid.IsDesign )
                this.OnInit( );
		}

		#endregion OnAddedToCollection

		#region ShouldSerializeFormula/ResetFormula

		/// <summary>
		/// Returns true if there's working non-empty formula.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormula()
		{
			// Only a non-empty formula is saved by the designer.
			return null != this.FormulaHolder.Formula && 0 < this.FormulaHolder.Formula.Length;
		}

        /// <summary>
        /// Resets the value of the <see cref="Formula"/> property to its initial value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFormula()
        {
            this.Formula = null;
        }

		#endregion ShouldSerializeFormula/ResetFormula

		#region CalcReference Member Variable and other Calc Engine Support

		/// <summary>
		/// Gets the IFormulaHolder that represents the formula for the column.
		/// </summary>
		internal FormulaHolder FormulaHolder
		{
			get
			{
				if ( null == this.formulaHolder )
					this.formulaHolder = new FormulaHolder( this );

				return this.formulaHolder;
			}
		}

		/// <summary>
		/// Returns Band.GroupByHierarchyVersion.
		/// </summary>
		internal int GroupByHierarchyVersion
		{
			get
			{
				return this.groupByHierarchyVersion;
			}
		}

		/// <summary>
		/// Bumps the column.GroupByHierarchyVersion. This is called to indicate that group-by hierarchy changed for this column.
		/// </summary>
		internal void BumpGroupByHierarchyVersion()
		{
			if ( null != this.Band )
				this.Band.BumpGroupByHierarchyVersion();
			// The band's version is bumped as well as the column's, so listeners on either one see
			// the group-by change.
			this.groupByHierarchyVersion++;
		}

		/// <summary>
		/// Returns true if the column has a valid instance of a Calculation Engine object model.
		/// </summary>
		internal bool HasActiveFormula
		{
			get
			{
				// HasActiveFormula needs a Layout. A column outside a band throws here because
				// this.Layout is null.
				return null != this.FormulaHolder.Formula && 0 < this.FormulaHolder.Formula.Length && null != this.Layout.CalcManager;
			}
		}

		/// <summary>
		/// Sets and gets the Style object that will be used for this Column to draw inner cells in the error state.
		/// </summary>
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyle")]
		[DefaultValue(null)]
		public GridItemStyle FormulaErrorStyle
		{
			get
			{
				if (this.formulaErrorStyle == null)
				{
					this.formulaErrorStyle = new GridItemStyle(this.IsTrackingViewState);
				}
				return this.formulaErrorStyle;
			}
			set 
			{
				this.formulaErrorStyle = value;	
			}
		}

		/// <summary>
		/// Denotes the resolved value of the FormulaErrorStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FormulaErrorStyleMerged
		{
			get 
			{				
				// This uses the same caching and merge order as CellStyleMerged, based on the
				// band's formula error style.
				if (this.formulaErrorStyleMerged == null)
				{
					this.formulaErrorStyleMerged = new GridItemStyle();
					
					if (this.HasFormulaErrorStyle)
						this.formulaErrorStyleMerged.CopyFrom(this.FormulaErrorStyle);
					
					//merge with band
					if (this.Band.Layout.MergeStyles)
					{
						GridItemStyle bandFormulaErrorStyle = this.Band.FormulaErrorStyleMerged;
						this.formulaErrorStyleMerged.MergeWith(bandFormulaErrorStyle);
					}
				}
				return this.formulaErrorStyleMerged;
			}
			set 
			{
				this.formulaErrorStyleMerged = value;	
			}
		}

		/// <summary>
		/// Denotes whether FormulaErrorStyle has been set for the column.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFormulaErrorStyle
		{
			get
			{
				return this.formulaErrorStyle != null;
			}
		}

		/// <summary>
		/// Denotes the resolved value of the FormulaErrorStyle property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridItemStyle FormulaErrorStyleResolved
		{
			get
			{
				if (this.HasFormulaErrorStyle)
					return this.FormulaErrorStyle;

				if (this.Band.HasFormulaErrorStyle)
					return this.Band.FormulaErrorStyle;
				
				return this.Band.Layout.FormulaErrorStyleDefault;
			}
		}

		/// <summary>
		/// Sets and gets the layout default object that will be used to replace value in cells with calculation errors.
		/// </summary>
		[TypeConverterAttribute(typeof(PrimitiveTypeConverter)), 
		LocalizedDescription("LD_UltraGridColumn_P_FormulaErrorValue"), 
		Editor("Infragistics.WebUI.Design.PrimitiveTypeUITypeEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public object FormulaErrorValue 
		{
			get 
			{ 
				return this.formulaErrorValue; 
			}
			set 
			{ 
				// This compares references. An equal boxed value assigned again still replaces the
				// stored one.
				if (this.formulaErrorValue != value)
				{
					this.formulaErrorValue = value;
				}
			}
		}
        
		/// <summary>
		/// Returns true if there's a non-null value for the <see cref="FormulaErrorValue"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormulaErrorValue()
		{
			return null != this.formulaErrorValue;
		}
        
		/// <summary>
		/// Resets the value of the <see cref="FormulaErrorValue"/> property to its initial value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormulaErrorValue()
		{
			this.FormulaErrorValue = null;
		}
        
		/// <summary>
		/// Returns the formula error value for this column.
		/// </summary>
		internal object FormulaErrorValueResolved
		{
			get
			{
				if (this.formulaErrorValue == null)
				{
					return null;
				}
				return this.formulaErrorValue;
			}
		}


		internal ColumnReference CalcReference
		{
			get
			{
				// The reference is created only once the column belongs to a layout. Before that,
				// CalcReference returns null.
				if (null == this.calcReference && null != this.Layout)
				{
                    this.calcReference = new ColumnReference(this);
				}
				return this.calcReference;
			}
		}

		internal bool HasCalcReference
		{
			get
			{
				return null != this.calcReference;
			}
		}

		/// <summary>
		/// Makes this reference forget its calculation network node; if we really make sure that the RemoveReferencesFromCalcNetwork
		/// and AddReferenceToCalcNetwork are called in pair then the use of this method could be avoided
		/// </summary>
		internal void ResetCalcReference()
		{
			// The next read of CalcReference builds a new reference for the current layout.
			this.calcReference = null;
			// also reset the deferredFormula because the value holds for a new reference to calc network
			this.deferredFormula = null;
		}
	
		/// <summary>
		/// If we have a formula, and this.IsInitialized (i.e. this is not the case of temporary referemce that may exists prior to
		/// the formal addition of this node tothe calcmanager)
		/// then it re-adds the formula to the calculation network
		/// This method will also add the node to the NodesCollection of the UltraCalcManager
		/// </summary>
		internal void AddReferenceToCalcNetwork()
		{
			this.ReAddReferenceToCalcNetwork(null);
		}

		/// <summary>
		/// Returns <b>true</b> if the environment is in design-time; otherwise.
		/// </summary>
		private bool IsDesignMode
		{
			get
			{
				return null != this.Layout && 
					null != this.Layout.Grid && 
					this.Layout.Grid.IsDesign;
			}
		}
				
		/// <summary>
		/// At the moment ignores the initialization state of the UC
		/// </summary>
		internal void OnInit()
		{
			// Initialization is set before the deferred formula is applied, so the Formula setter
			// takes its initialized path and registers the formula.
			this.isInitialized = true; 
			// check if we deferred the call to setFormula
			if (this.deferredFormula != null)
			{
				// AddCalcReferenceToNetwork has deferred the call - execute it
				this.Formula = this.deferredFormula;
				
				// At run time deferredFormula is kept after it is applied. It is cleared only in
				// design mode, or by ResetCalcReference when the network reference is rebuilt.
				if ( this.IsDesignMode )
					this.deferredFormula = null;
			}			
			if ( HasFooter )
				footer.OnInit( );
		}
		
		/// <summary>
		/// Removes this node from the calculation network
		/// </summary>
		internal void RemoveReferenceFromCalcNetwork()
		{
			UltraGridLayout layout = this.Layout;
			if (null != layout && null != layout.CalcManager && this.HasCalcReference)
			{
				layout.CalcManager.RemoveReference(this.CalcReference);				
			}
		}

		/// <summary>
		/// If the CalcManager of the grid is not null, the formula is not empty, and the UC is initialized - readds the formula to the 
		/// calculation network
		/// </summary>
		internal void ReAddReferenceToCalcNetwork(IUltraCalcManager oldCalcManager)
		{
			UltraGridLayout layout = this.Layout;

			IUltraCalcManager calcManager = null != layout ? layout.CalcManager : null;

			//first remove from old calc manager - if any
			if (null != oldCalcManager)
				oldCalcManager.RemoveReference(this.CalcReference);

			//readd to the new calc manager
			if (null != calcManager)
			{
				calcManager.AddReference(this.CalcReference);
				
				// Formula is read through the getter, which resyncs the holder from ViewState
				// before registering.
				if (null != this.Formula && 0 < this.Formula.Length)
					ReAddFormulaToCalcNetwork();
			}
		}

		/// <summary>
		/// Registers the formula in the associated CalcEngine node
		/// </summary>
		private void ReAddFormulaToCalcNetwork()
		{
			UltraGridLayout layout = Layout;
			// Registration is skipped while calc manager notifications are suspended. The formula
			// remains in the holder and ViewState for a later ReAdd.
			if (null != layout && null != layout.CalcManager && null != CalcReference && false == layout.CalcManagerNotificationsSuspended)
				this.CalcReference.RegisterFormula( this.FormulaHolder.Formula );
		}

		#region IFormulaProvider Members

		IUltraCalcParticipant IFormulaProvider.Participant
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? (IUltraCalcParticipant)layout.Grid : null;
			}
		}

		IUltraCalcReference IFormulaProvider.Reference
		{
			get { return this.CalcReference; }
		}

		#endregion

		/// <summary>
		/// Returns a reference node corresponding to the band object model
		/// Static method that could be called in design mode and foes not require
		/// an instance of an UltraGridColumn object
		/// </summary>
		/// <param name="band">The band from which we compose the calculation network in Design Mode</param>
		/// <returns>The ReferenceNode corresponding to the new band object</returns>
		static internal ReferenceNode GetReferenceNode(UltraGridBand band)
		{
			if (null == band)
				throw new ArgumentNullException("band");

			ReferenceNode insertAt = null;

			ArrayList columnNodes = new ArrayList();

			ColumnsCollection columns = band.Columns;
			//create nodes for all columns before creating the band node
			for (int i = 0, count = columns.Count; i < count; i++)
			{
				UltraGridColumn column = columns[i];
				// Column nodes are built first so they can be passed as children when the band
				// node is created.
				columnNodes.Add(new ReferenceNode(column.CalcReference, (ReferenceNode[])null, true));
			}

			// A band with no columns gives null, not an empty band node.
			if (columnNodes.Count != 0)
				insertAt = new ReferenceNode(band.CalcReference, (ReferenceNode[])columnNodes.ToArray(typeof(ReferenceNode)), false);

			return insertAt;
		}

		/// <summary>
		/// Returns a reference node corresponding to the division with Bands object model
		/// It is used in Design Mode only
		/// </summary>
		internal ReferenceNode GetDesignerReferences()
		{			
			ReferenceNode insertAt = null;

			UltraGridLayout layout = this.Layout;
	
			// Only the first band is used as the root of the designer tree.
			if (null != layout && null != layout.Bands && layout.Bands.Count > 0)
				insertAt = GetReferenceNode(layout.Bands[0]);

			return insertAt;
		}

		/// <summary>
		/// The associated CalcManger
		/// </summary>
		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				if (null == layout)
					return null;
				return layout.CalcManager;
			}
		}

		#endregion CalcReference Member Variable and other Calc Engine Support

		#endregion Formula Support
    }
}
