using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Security.Permissions;
using System.Collections;
using System.Text;
using Util=Infragistics.WebUI.Shared.Util;
using System.Data;
using System.Xml;
using System.Reflection;
using System.Drawing;

namespace Infragistics.WebUI.UltraWebGrid
{
	[ToolboxData( "<{0}:UltraWebGrid runat=server></{0}:UltraWebGrid>" )]
	[LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
	[Infragistics.WebUI.Shared.UltraLicenseAttribute("UltraWebGrid")]
	[ValidationProperty("ValidationProperty")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.webcontrols.example/ASPNET/WebControls/UltraWebGrid")]
    [DefaultProperty("DisplayLayout")]
	[System.ComponentModel.DefaultEvent("InitializeLayout")]
	[DesignerAttribute("Infragistics.WebUI.UltraWebGrid.Design.UltraGridDesigner,Infragistics.WebUI.UltraWebGrid.v6.1.Design, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	public partial class UltraWebGrid						   
		: BaseDataList, IPostBackDataHandler, IPostBackEventHandler, Infragistics.WebUI.Shared.IUltraLicensedComponent, Infragistics.WebUI.Design.IGetClientSideEvents, INamingContainer, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ICanEditNavBar, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, Infragistics.WebUI.CalcEngine.IUltraCalcParticipant, IResolveStyles, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
	{

		public const string defaultPreset = "InfragisticsDefault.xml";

		private UltraGridLayout lo;
		private bool isDisposing;
		private DBBinding dataBinding;

		private ActiveCellChangeEventHandler activeCellChangeHandler;
		private ActiveRowChangeEventHandler activeRowChangeHandler;
		private AddRowEventHandler addRowHandler;
		private AddRowBatchEventHandler addRowBatchHandler;
		private ClickCellButtonEventHandler clickCellButtonHandler;
		private ClickEventHandler clickHandler;
		private CollapseRowEventHandler collapseRowHandler;
		private ColumnMoveEventHandler columnMoveHandler;
		private ColumnSizeChangeEventHandler columnSizeChangeHandler;
		private ClickEventHandler dblClickHandler;
		private DeleteRowEventHandler deleteRowHandler;
		private DeleteRowBatchEventHandler deleteRowBatchHandler;
		private ExpandRowEventHandler expandRowHandler;
		private GroupColumnEventHandler groupColumnHandler;
		private InitializeBandEventHandler initializeBandHandler;
		private InitializeDataSourceEventHandler initializeDataSourceHandler;
		private XmlHTTPRequestEventHandler xmlHttpRequestHandler;
		private InitializeFooterEventHandler initializeFooterHandler;
		private InitializeLayoutEventHandler initializeLayoutHandler;
		private InitializeRowEventHandler initializeRowHandler;
		private InitializeGroupByRowEventHandler initializeGroupByRowHandler;
		private MoveRowEventHandler moveRowHandler;
		private PageIndexChangedEventHandler pageIndexChangedHandler;
		private RowSizeChangeEventHandler rowSizeChangeHandler;
		private SelectedCellsChangeEventHandler selectedCellsChangeHandler;
		private SelectedColumnsChangeEventHandler selectedColumnsChangeHandler;
		private SelectedRowsChangeEventHandler selectedRowsChangeHandler;
		private SortColumnEventHandler sortColumnHandler;
		private UnGroupColumnEventHandler unGroupColumnHandler;
		private UpdateGridEventHandler updateGridHandler;
		private UpdateCellEventHandler updateCellHandler;
		private UpdateCellBatchEventHandler updateCellBatchHandler;
		private UpdateRowEventHandler updateRowHandler;
		private UpdateRowBatchEventHandler updateRowBatchHandler;
		private DemandLoadEventHandler demandLoadHandler;
		private System.EventHandler plainEventHandler;
		private TemplatedColumnRestoredEventHandler templatedColumnRestoredHandler;
		private ItemCommandEventHandler itemCommandHandler;

		private Infragistics.WebUI.WebControls.ClientMachine _Client;

		/// <summary>
		/// Loads the preset mask resource on first use and caches it in filterDoc. A missing
		/// resource or a load failure returns null and leaves the cache empty, so the next access
		/// tries again.
		/// </summary>
		System.Xml.XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument 
		{
			get
			{
				if (filterDoc != null)
				{
					return filterDoc;
				}
				System.Xml.XmlDocument xmlDoc = null;
				Stream reader = null;
				XmlTextReader xmlReader = null;

				try
				{
					// The resource name is resolved against the namespace of UltraWebGrid, so the
					// mask file must be embedded beside this type.
					reader = typeof(UltraWebGrid).Assembly.GetManifestResourceStream(typeof(UltraWebGrid), "UltraWebGridPresetMask.xml");
					if (reader == null)
					{
						return null;
					}
					xmlReader = new XmlTextReader(reader);
					if (xmlReader!=null)
					{
						xmlDoc = new System.Xml.XmlDocument();
						xmlDoc.Load(xmlReader);
					}

					// filterDoc is set only after the document loads completely, so a partly read
					// mask is never cached.
					filterDoc = xmlDoc;

				}
				catch( System.Exception e)
				{
				}
				finally
				{
					// Both readers are closed whether or not loading succeeded. The XmlTextReader
					// is closed before the stream it wraps.
					if (xmlReader != null)
					{
						((XmlReader)xmlReader).Close();
					}
					xmlReader = null;
					if (reader != null)
					{
						reader.Close();
					}
					reader = null;
				}
				return filterDoc;
			}
		}

		/// <summary>
		/// saves currently grid settings to the specified filePath, using the specified name and decsription attributes
		/// </summary>
		/// <param name="filePath">the path to preset file</param>
		/// <param name="name">the preset name attribute</param>
		/// <param name="desc">the preset description attribute</param>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			// All preset saving and loading goes through the shared Serializer, with this grid as
			// the target object.
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// saves currently grid settings to the specified textWriter, using the specified name and decsription attributes
		/// </summary>
		/// <param name="textWriter">the textWriter specifying where to save preset data</param>
		/// <param name="name">the preset name attribute</param>
		/// <param name="desc">the preset description attribute</param>
		public void SavePreset(System.IO.TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, textWriter, name, desc, presetType);
		}

		/// <summary>
		/// saves currently grid settings to the specified stream, using the specified name and decsription attributes
		/// </summary>
		/// <param name="stream">the stream specifying where to save preset data</param>
		/// <param name="name">the preset name attribute</param>
		/// <param name="desc">the preset description attribute</param>
		public void SavePreset(System.IO.Stream stream, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		/// <summary>
		/// loads a preset from a file by the specified filePath, reset enables the grid to reset the settings before preset is loaded.
		/// </summary>
		public void LoadPreset(string filePath, bool reset)
		{
			// When reset is true, the grid's settings are reset before the preset is applied. When
			// it is false, the preset is layered over the current settings.
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, filePath, reset);
		}
		/// <summary>
		/// Loads a preset from the specified stream, reset denotes whether grid should reset settings before applying a preset.
		/// </summary>
		/// <param name="stream">the stream to read preset data from</param>
		public void LoadPreset(System.IO.Stream stream, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, stream, reset);
		}

		/// <summary>
		/// Loads a preset from the specified reader, reset denotes whether grid should reset settings before applying a preset.
		/// </summary>
		public void LoadPreset(System.IO.TextReader reader, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, reader, reset);
		}

		internal static bool IsNullOrEmpty(string s)
		{
			return (s == null || s.Length == 0);
		}

		/// <summary>
		/// Returns the ControlCollection object of child controls for the control.
		/// </summary>
		public override ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		internal bool NeedPerformGroupRows
		{
			get { return needPerformGroupRows; }
			set { needPerformGroupRows = value; }
		}

		/// <summary>
		/// Packs three values into one ulong: objectType in bits 48-63, operationType in bits 32-47
		/// and index in bits 0-31. For example, objectType 2, operationType 1 and index 5 give
		/// 0x0002000100000005.
		/// </summary>
		internal static ulong CreateCollectionChangeTriplet(ushort operationType, uint index, ushort objectType)
		{
			return ((ulong)objectType << 48) | ((ulong)operationType << 32) | index;
		}

		internal static ushort GetOperationTypeFromCollectionChangeTriplet(ulong triplet)
		{
			// Reverses CreateCollectionChangeTriplet. It masks bits 32-47 and shifts them down, so
			// index and objectType do not affect the result.
			return (ushort)((0x0000FFFF00000000ul & triplet) >> 32);
		}

		internal static uint GetIndexFromCollectionChangeTriplet(ulong triplet)
		{
			// The low 32 bits hold the full uint index, so any index value round-trips unchanged.
			return (uint)(0x00000000FFFFFFFFul & triplet);
		}

		internal static ushort GetObjectTypeFromCollectionChangeTriplet(ulong triplet)
		{
			// The top 16 bits hold objectType. The mask is applied before the shift, so the result
			// always fits in a ushort.
			return (ushort)((0xFFFF000000000000ul & triplet) >> 48);
		}

		private System.Xml.XmlDocument filterDoc = null;

		internal UltraGridLayout designLayout = null;
		internal RowsCollection tempRows = null;
		internal BandsCollection tempBands = null;

		private string[] rowPath = null;
	
		private ArrayList addedRowsLevels = new ArrayList();

		private ArrayList deletedRowsLevels = new ArrayList();

		/// <summary>
		/// Private variable for sorting client side
		/// </summary>
		internal bool enableClientSideSorting = false;

		/// <summary>
		/// Additional script for add row
		/// </summary>
		internal bool addNewIncl = false;

		/// <summary>
		/// private variable for designer
		/// </summary>
		public System.Web.UI.Design.TemplatedControlDesigner gridDesigner = null;

		/// <summary>
		/// flag specifying whether initialization happened
		/// </summary>
		internal bool bInitialized = false;

		/// <summary>
		/// flag specifying whether DataBind was performed
		/// </summary>
		internal bool isPostDataLoaded = false;

		private bool doNotClearDataSource = false;

		private bool needPerformGroupRows = false;

		/// <summary>
		/// Control initialization
		/// </summary>
		internal bool bCreateChildrenAllowed = true;

		/// <summary>
		/// Keeps number of expanding row in case of client site expanding and LOD On
		/// </summary>
		internal int expandingRow = -1;

		/// <summary>
		/// Operates with validators
		/// </summary>
		private int validatorNumber = -1;
		private Object tempValidationProperty = null;

		/// <summary>
		/// Collects the changed cells that failed validation during the current pass over the
		/// validators. It is cleared when the validator counter wraps back to the first validator.
		/// </summary>
		internal System.Collections.ArrayList invalidChangedCellPairs = new System.Collections.ArrayList();

		
		/// <summary>
		/// variables for finding
		/// </summary>
		internal UltraGridCell lastSearchedCell = null;
		internal string lookingString = null;
		internal bool backwardSearch = false;
		internal bool findExact = false;


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		 Browsable(false)]
		public XmlHTTPResponse ClientResponse
		{
			get
			{
				return clientResponse;
			}
		}

		/// <summary>
		/// Value passed to the page validators that validate this grid.
		/// </summary>
		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 EditorBrowsable(EditorBrowsableState.Never)]
		public object ValidationProperty
		{
			// Each read advances to the next page validator that targets this grid, so successive
			// reads during page validation serve successive validators. validatorNumber keeps that
			// position between reads.
			get
			{
				// While a cell value is being validated, validator.Validate() reads this property
				// back. It must get the cell's changed value here and must not advance the
				// validator counter again.
				if ( tempValidationProperty != null )
					return tempValidationProperty;

				if ( this.Page != null && this.Page.Validators != null && this.Page.Validators.Count > 0 )
				{
					validatorNumber++;
					// Passing the end of the validator list starts a new round, so the failures
					// recorded in the previous round are dropped.
					if ( validatorNumber >= this.Page.Validators.Count )
					{
						validatorNumber = 0;
						invalidChangedCellPairs.Clear();
					}

					// Skip the validators that do not validate this grid.
					while ( validatorNumber < this.Page.Validators.Count
						&& ( !( this.Page.Validators[validatorNumber] is BaseValidator )
						|| ((BaseValidator)this.Page.Validators[validatorNumber]).ControlToValidate != this.ID ) )
					{
						validatorNumber++;
					}

					if ( validatorNumber < this.Page.Validators.Count )
					{
						BaseValidator validator = (BaseValidator)this.Page.Validators[validatorNumber];
						ChangedCellPair lastPair = null;

						for ( int bandIndex = 0; bandIndex < Bands.Count; bandIndex++ )
						{
							for ( int colIndex = 0; colIndex < Bands[bandIndex].Columns.Count; colIndex++ )
							{
								UltraGridColumn column = Bands[bandIndex].Columns[colIndex];
								UltraGridCell cell = null;

								// A column takes part only if one of its ValidatorItem entries
								// names this validator's ID.
								for ( int validatorIndex = 0; column.HasValidators && validatorIndex < column.Validators.Count; validatorIndex++ )
								{
									if ( ((ValidatorItem)column.Validators[validatorIndex]).Value != validator.ID )
										continue;

									ChangedCellPair pair;
									// Passing the previous cell back in moves to the next changed
									// value in the same column. The loop ends when null is
									// returned.
									while ( ( pair = GetChangedPostBackValue( column, cell ) ) != null )
									{
										// The changed value is exposed through
										// tempValidationProperty so that the Validate() call below
										// sees this cell's value.
										tempValidationProperty = pair.ChangedValue;
										validator.Validate();

										if ( !validator.IsValid )
										{
											invalidChangedCellPairs.Add( pair );
											lastPair = pair;
										}
										else if ( validator is RequiredFieldValidator )
										{
											lastPair = pair;
										}

										cell = pair.Cell;
									}
								}
							}

							// The temporary value is cleared before returning, so later reads go
							// back to walking the validators.
							tempValidationProperty = null;
							if ( lastPair != null )
								return lastPair.ChangedValue;
						}
					}
				}

				// When no changed cell produced a value, a RequiredFieldValidator receives true,
				// so it does not report the grid as empty. Other validators receive null.
				if ( this.Page.Validators != null && this.Page.Validators.Count > 0
					&& validatorNumber >= 0 && validatorNumber < this.Page.Validators.Count
					&& this.Page.Validators[validatorNumber] != null
					&& this.Page.Validators[validatorNumber] is RequiredFieldValidator )
					return true;

				return null;
			}
		}


		private IComponent navBar = null;

		private StyleResolver resolver = null;

		private StyleResolver Resolver
		{
			get
			{
				if( resolver == null )
					resolver = new StyleResolver( lo );
				return resolver;
			}
		}


		internal RendererConsumerBase mRendererConsumer		= null;
		private XmlHTTPResponse clientResponse = new XmlHTTPResponse();
				
		/// <summary>
		/// Private variable for drop down
		/// </summary>
		private bool dropDownCombo = false;

		
		/// <summary>
		/// Javascript that is rendered afte postback
		/// </summary>
		private StringBuilder renderedPostJavaScript = null;

		internal string sqlWhere = null, _sortOrder = null;

		internal int[] rowToExpand = null;
		internal int serverRowsLength = -1;
		internal int rowToStart = 0;
		internal int indexToStart = 0;

		internal bool	 selRowsChanged = false;
		internal SelectedRowsCollection oldSelRows;

		internal SelectedCellsCollection oldSelCells;
		internal bool	 selCellsChanged = false;

		internal SelectedColsCollection oldSelCols;
		internal bool	 selColsChanged = false;

		internal bool gridUpdated = false;

		private int _autoRowCount = 0;
		
		private bool needDataBind = false;
		private bool isXmlHttpRequest = false;
		private bool renderStarted = false;
		

		/// <summary>
		/// Reference to the appropriate GridRenderer
		/// </summary>
		private GridRendererBase renderer = null;

		/// <summary>
		/// For internal purposes to check whether the grid is first time initialized.
		/// </summary>
		private bool firstTimeInit = true;

		private Infragistics.WebUI.Shared.UltraLicense license = null;
		internal string _value = "";
		internal System.Xml.XmlDocument _valueXml = null;
		private string _eventArguments = "";
		private XmlHTTPRequestType xmlRequestType = XmlHTTPRequestType.None;
		private bool bInsidePageChange = false;
		private bool isRendertime = false;
		private Infragistics.WebUI.CalcEngine.IUltraCalcManager calcManager = null;
		private Infragistics.WebUI.CalcEngine.IUltraCalcManager lastCalcManagerGridRegisteredTo = null;
		private object mTag = null;
		private bool insideOfRaiseComponentChange = false;
		private string caption = string.Empty;
		private bool useAccessibleHeader = false;
		private bool customBind = false;
		private BindingOption bindingOption = Infragistics.WebUI.UltraWebGrid.BindingOption.Default;
		private bool renderInitScriptsInline = false;

		/// <summary>
		/// Creates a new instance of the control.
		/// </summary>
		public UltraWebGrid()
		{
			dataBinding = new DBBinding(this);
			license = System.ComponentModel.LicenseManager.Validate(typeof(UltraWebGrid),this) as Infragistics.WebUI.Shared.UltraLicense;
			mRendererConsumer		= new RendererConsumerBase( );
		}

		/// <summary>
		/// Constructor that creates the instance of the class and sets its ID property.
		/// </summary>
		/// <param name="id">Desired ID property of the instance.</param>
		public UltraWebGrid(string id) : this()
		{
			// The ID is set before Initialize, because Initialize derives the layout name from
			// ClientID.
			this.ID = id;
			
			license = System.ComponentModel.LicenseManager.Validate(typeof(UltraWebGrid),this) as Infragistics.WebUI.Shared.UltraLicense;
			mRendererConsumer = new RendererConsumerBase( );
			Initialize();
		}

		internal string GetGridName()
		{
			// Cannot use GenerateID since this is a save-state and must maintain the id
			// between page loads. The grid uses this for a lot of client side scripting
			// for column sizing and such.
			//
			string gridName = this.ClientID;		
			// The grid name is used in client-side script names. Underscores become "x", and
			// braces and hyphens are removed. For example, "ctl00_Grid-1" becomes "ctl00xGrid1". A
			// null ClientID gives an empty name.
			gridName = gridName == null ? string.Empty : gridName;
			gridName = gridName.Replace("_","x");
			gridName = gridName.Replace("{","");
			gridName = gridName.Replace("}","");
			gridName = gridName.Replace("-","");
			return gridName;
		}

		/// <summary>
		/// Initializes the control before data binding, to perform server
		/// side or client sopecific initializations.
		/// </summary>
		internal void Initialize()
		{
			// The layout initialization code is in a separate function so
			// we can reinitialize the layout without actually having to recreate
			// the grid.
			//
			if ( bInitialized )
			{
				return;
			}

			CreateLayoutObject( );

			bInitialized = true;
		}

		private void CreateLayoutObject( )
		{
			if ( lo == null )
			{
				// If the layout is null then create one. We use take this seriously because
				// of the fact that we will be recording host objects and some other 
				// properties in asp .net server side view state. Recording something to
				// viewstate in Init() that is changed after init (can't record it to
				// viewstate after init) will cause the change to not be persisted and lost
				// after postbacks.
				//
				lo = new UltraGridLayout( );
				lo.Grid = this;
				resolver = new StyleResolver(lo);

			}

			// The layout name is refreshed on every call, because ClientID can change once the
			// control is placed in a naming container.
			lo.Name = this.GetGridName();					

			// Bands or rows added before the layout existed were kept in tempBands and tempRows,
			// and they are moved into the new layout here.
			if ( null != tempBands )
			{
				lo.setBands( tempBands );
			}

			if ( null != tempRows )
			{
				lo.Rows = tempRows;
			}

			lo.Bands.Lo = lo;
			
			if ( lo.HasAddNewBox )
			{
				lo.AddNewBox.lo = lo;
			}

			if (lo.GroupByBox != null)
				lo.GroupByBox.lo = lo;

			// A layout always has at least one band, so Bands[0] and Columns stay valid afterward.
			if ( lo.Bands.Count == 0 )
			{
				UltraGridBand band = new UltraGridBand( );
				lo.Bands.Add( band );
				lo.Rows.Band = band;
			}

			// Reset the layout for the column and band and child columns collections.
			foreach ( UltraGridBand band in lo.Bands )
			{
				band.Layout = lo;
				band.Columns.setBand( band );
				foreach ( UltraGridColumn col in band.Columns )
				{
					col.setPrimaryCollection( band.Columns ) ;
				}
			}

			lo.Grid = this;

			int rowsLength = lo.Rows.Count;

			// Top-level rows always belong to band zero.
			lo.Rows.Band = lo.Bands[0];
		}

		/// <summary>
		/// When the control is loaded.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			Control_Load( );
		}


		/// <summary>
		/// When control initialized
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit( EventArgs e )
		{
			base.OnInit( e );
			Control_Init();

			if ( this.calcManager != null )
				this.RegisterWithCalcManager();

		}


		private void Control_Init()
		{
			// The initialize code is in this Init method because this method is
			// the one working with asp and container controls, such as controls
			// on datagrid, etc., in which Control_Load was not being called.
			//
			Initialize( );

			ColumnsCollection cols;

			//loop through bands
			int count = Bands.Count;
			for ( int i = 0; i < count; i++ )
			{
				cols = Bands[i].Columns;
				cols.OnInit();
			}

		}

		private void Control_Load( )
		{
			// If the load on demand is set to xml then make sure initialize data source event is handled.
			// Throw an exception if the event is not handled.
			//
			if ( this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml 
				&& ! this.InitializeDataSourceHandled( ) )
				throw new Exception( SR.GetString("LD_UltraGridLayout_LoadOnDemand_Xml_Settings") );

			this.FindCalcManagerAndRegisterWithIt();

			// Data is bound automatically only on the first request and only when no rows are
			// present yet. Postbacks rely on restored state.
			if ( false == this.Page.IsPostBack )
			{
				if ( 0 == this.Rows.Count )
				{
					bool bInitializeDataSourceHandled = this.OnInitializeDataSource( );

					// DataBind runs only when no InitializeDataSource handler took care of the
					// data.
					if ( false == bInitializeDataSourceHandled )
						this.DataBind( );
				}
			}
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			if( lo == null )
				return null;

			return DisplayLayout.ClientSideEvents;
		}

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}


		[LocalizedDescription("LD_UltraWebGrid_P_DisplayLayout")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		 PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(ExpandableObjectConverter)),
		 NotifyParentProperty(true)]
		public UltraGridLayout DisplayLayout
		{
			get
			{
				return lo;
			}
			set
			{
				// Replacing the layout re-points it at this grid and rebuilds the style resolver
				// against the new layout.
				lo = value;
				DisplayLayout.Grid = this;
				resolver = new StyleResolver(lo);

			}
		}

		/// <summary>
		/// CssClass property for DisplayLayout
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 EditorBrowsable(EditorBrowsableState.Never), Browsable(false)] 
		public override string CssClass
		{
			get
			{
				return DisplayLayout.FrameStyle.CssClass;
			}
			set
			{
				// A value set while the layout is still null is dropped.
				if ( null != lo )
					DisplayLayout.FrameStyle.CssClass = value;
				
				
			}
		}


		/// <summary>
		/// hides the Enabled even though we use it in our derived classes, but no other control provides this
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never), Browsable(false)]
		public override bool Enabled
		{
			get
			{
				// Enabled always reports true, and assignments are ignored.
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// hides the ToolTip even though we use it in our derived classes, but no other control provides this
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never), Browsable(false)]
		public override string ToolTip
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// hides the AccessKey even though we use it in our derived classes, but no other control provides this
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never), Browsable(false)]
		public override string AccessKey
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// hide the DataKeyField since we don't use it
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never), Browsable(false)]
		public override string DataKeyField
		{
			get
			{
				return "";
			}
			set
			{
			}
		}


		[LocalizedDescription("LD_UltraWebGrid_P_Browser")]
		[System.ComponentModel.NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"), DefaultValue(BrowserLevel.Auto)]
		public BrowserLevel Browser
		{
			get
			{
				object browserVal = this.ViewState["Browser"];
				
				if ( null != browserVal )
					return (BrowserLevel)browserVal;


                return BrowserLevel.Auto;
			}
			set
			{
				// This change is made in response to many bugs that resulted from combining
				//  xml on demand with server code modification of properties. XML has its own
				//  rules which cannot be evaluated correctly until render time.
				if ( value != BrowserLevel.Xml && null != this.DisplayLayout )
				{
					if ( ReadOnly.NotSet != DisplayLayout.ReadOnly )
						DisplayLayout.ReadOnly = ReadOnly.NotSet;

					if ( DisplayLayout.LoadOnDemand == LoadOnDemand.Xml )
						DisplayLayout.LoadOnDemand = LoadOnDemand.NotSet;

					if ( DisplayLayout.AllowColumnMovingDefault == AllowColumnMoving.OnClient )
						DisplayLayout.AllowColumnMovingDefault = AllowColumnMoving.OnServer;

					for ( int i = 0; i < Bands.Count; i++ )
					{
						if ( Bands[i].AllowColumnMoving == AllowColumnMoving.OnClient )
							Bands[i].AllowColumnMoving = AllowColumnMoving.OnServer;
					}

				}

				// The level is stored in ViewState so it persists across postbacks. Auto is
				// returned when nothing is stored.
				this.ViewState["Browser"] = value;
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_BackColor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public override Color BackColor
		{
			get
			{
				return DisplayLayout.FrameStyle.BackColor;
			}
			set
			{
				DisplayLayout.FrameStyle.BackColor = value;
				if( IsDesign )
					RaiseComponentChanged();
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_BorderColor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public override Color BorderColor
		{
			get
			{
				return DisplayLayout.FrameStyle.BorderColor;
			}
			set
			{
				DisplayLayout.FrameStyle.BorderColor = value;
				if( IsDesign )
					RaiseComponentChanged();
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_BorderStyle")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public override BorderStyle BorderStyle
		{
			get
			{
				return DisplayLayout.FrameStyle.BorderStyle;
			}
			set
			{
				DisplayLayout.FrameStyle.BorderStyle = value;
				RaiseComponentChanged();
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_BorderWidth")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public override Unit BorderWidth
		{
			get
			{
				return DisplayLayout.FrameStyle.BorderWidth;
			}
			set
			{
				DisplayLayout.FrameStyle.BorderWidth = value;
				if( IsDesign )
					RaiseComponentChanged();
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_Font")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public override FontInfo Font
		{
			get
			{
				return DisplayLayout.FrameStyle.Font;
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_ForeColor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public override Color ForeColor
		{
			get
			{
				return DisplayLayout.FrameStyle.ForeColor;
			}
			set
			{
				DisplayLayout.FrameStyle.ForeColor = value;
				if( IsDesign )
					RaiseComponentChanged();
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_CellPadding")]
		[DefaultValue(0), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public override int CellPadding
		{
			get
			{
				return DisplayLayout.CellPaddingDefault;
			}
			set
			{
				DisplayLayout.CellPaddingDefault = value;
				RaiseComponentChanged();
			}
		}

		[LocalizedDescription("LD_UltraWebGrid_P_CellSpacing")]
		[DefaultValue(0), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public override int CellSpacing
		{
			get
			{
				return DisplayLayout.CellSpacingDefault;
			}
			set
			{
				DisplayLayout.CellSpacingDefault = value;
				RaiseComponentChanged();
			}
		}
	
		[LocalizedDescription("LD_UltraWebGrid_P_HorizontalAlign")]
		[Browsable(false)]
		[DefaultValue(HorizontalAlign.NotSet), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 NotifyParentProperty(true)]
		public override HorizontalAlign HorizontalAlign
		{
			get
			{
				return DisplayLayout.FrameStyle.HorizontalAlign;
			}
			set
			{
				DisplayLayout.FrameStyle.HorizontalAlign = value;
				RaiseComponentChanged();
			}
		}
		/// <summary>
		/// This property is available only at design time.
		/// It is intended only for backward compatibility.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_P_UltraGridLines")]
		[Browsable(false)]
		[DefaultValue(UltraGridLines.Both), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), NotifyParentProperty(true)]
		public UltraGridLines GridLines
		{
			get
			{
				return DisplayLayout.GridLinesDefault;
			}
			set
			{
				DisplayLayout.GridLinesDefault = value;
			}
		}

		/// <summary>
		/// Returns the rows collection object. The behavior of the control is similar when rows and bands are set.
		/// When rows are set the grid will display the row information pertaining rows that will be shown at band zero level. 
		/// When bands are set collection bands will be denoted by a different band color and multi-row layout with explicit headers as an option. 
		/// The bands collection will take precedence when both are set. Thus while rows are set bands cannot be defined with a set constructor.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebGrid.BandsCollection"/>
		/// <seealso cref="Infragistics.WebUI.UltraWebGrid.ColumnsCollection"/>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraWebGrid_P_Rows")]
		public RowsCollection Rows
		{
			get
			{
				// Before the layout exists, rows are collected in tempRows. CreateLayoutObject
				// later moves them into the layout.
				if( lo == null )
				{
					if( tempRows == null )
					{
						tempRows = new RowsCollection();
					}
					return tempRows; 
				}
		
				return DisplayLayout.Rows;
			}
		}

		/// <summary>
		/// special property method used by designer to
		/// serialize Rows collection which is ReadOnly.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRows()
		{
			return lo != null && DisplayLayout.Rows.Count >0 ;
		}

		/// <summary>
		/// special property method used by designer to
		/// reset Rows collection which is ReadOnly.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRows()
		{
			if( !ShouldSerializeRows() ) return;
			Rows.Clear(true);
			if( IsDesign )
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "Rows");
		}


		/// <summary>
		/// Contains the collection of column objects for the top band.
		/// </summary>

		[Editor(typeof(ColumnsEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraWebGrid_P_Columns")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColumnsCollection Columns
		{
			get
			{
				// This property always refers to band zero's columns.
				return DisplayLayout.Bands[0].Columns;
			
			}
		}

		/// <summary>
		/// special property method used by designer to
		/// serialize Columns collection which is ReadOnly.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumns()
		{
			return (lo != null && DisplayLayout.Bands[0] != null && DisplayLayout.Bands[0].Columns != null && DisplayLayout.Bands[0].Columns.Count > 0 );
		}

		/// <summary>
		/// special property method used by designer to
		/// reset Columns collection which is ReadOnly.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumns()
		{
			if( !ShouldSerializeColumns() ) return;
			Columns.Clear();
			if( IsDesign )	
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "Columns");
		}

		/// <summary>
		/// Contains the collection of band objects for this grid. Each band contains three collections,
		///  namely Columns collection, Header Style, Footer style.
		/// When simple rows are set the control will expand the grid on the client or server based on the data binded 
		/// all the updates will be performed in place, 
		/// where as when bands are defined and used the grid will display band hierarchy and will perfom updates on new pages. 
		/// The border of the band can be specified
		/// to "none" in which case preserve row structure in flattened manner.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[Editor(typeof(BandsEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraWebGrid_P_Bands")]
		public BandsCollection Bands
		{
			get
			{
				// Before the layout exists, bands are collected in tempBands. CreateLayoutObject
				// later moves them into the layout.
				if(lo == null) 
				{
					if( tempBands == null )
					{
						tempBands = new BandsCollection();
					}
					return tempBands; 
				}
		
				return DisplayLayout.Bands;
			}
		}

		/// <summary>
		/// special property method used by designer to
		/// serialize Bands collection which is ReadOnly.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBands()
		{
			// Bands are serialized only when there is more than the single default band.
			return lo != null && DisplayLayout.Bands.Count > 1;
		}

		/// <summary>
		/// special property method used by designer to
		/// reset Bands collection which is ReadOnly.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBands()
		{
			if( !ShouldSerializeBands() ) return;
			// Bands are removed from the end down to index 1. Band zero is always kept, so the
			// layout still has its required first band.
			for( int ii = Bands.Count -1; ii > 0 ; ii-- )
			{
				Bands.RemoveAt(ii);
			}
			if( IsDesign )	
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "Bands");
		}

		[LocalizedDescription("LD_UltraWebGrid_P_Height")]
		[LocalizedCategory("LC_Layout"), NotifyParentProperty(true)]
		public override Unit Height
		{
			get
			{
				return DisplayLayout.FrameStyle.Height;
			}
			set
			{
				// A height set while the layout is null is not stored, although a component change
				// is still raised at design time.
				if( lo != null )
				{
					DisplayLayout.FrameStyle.Height = value;
				}
				if( IsDesign )
					RaiseComponentChanged();
			}
		}
	}

	}
