/*
 * Holds the design-time and plumbing code of the grid control. GetDesignTimeHtml fills empty rows,
 * columns and cells with placeholder data, renders the grid into a memory stream and reads back
 * the HTML. It then uses flags it set along the way to remove those placeholders, so the
 * designer's model keeps only what the user made. The other members select the nav bar component
 * in the designer, resolve image URLs against the layout's image directory, and turn bubbled
 * command events into ItemCommand. StateChangeProcessor applies posted page changes, cell edits
 * and added rows: the pass with events off applies each change and stores Applied and OldValue,
 * and the pass with events on raises grid events from those stored values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.IO;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.CalcEngine;
using System.Collections.Generic;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region Grid
    /// <summary>
	/// Represents a data bound, hierarchical grid control. It can be used to display data from a data source that can be dynamically re-ordered, sorted, grouped and formatted.
	/// </summary>
    public partial class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, INamingContainer, IGetClientSideEvents, IPlugInConsumer, IProvideDesignTimeHtml, ICanEditNavBar, ISupportPresetSerialization, IUltraCalcParticipant, IResolveStyles, IProvideImageDirectoryResolution
	{
        #region design time code rendering code
        /// <summary>
        /// Returns the HTML for the UltraGrid control to both the main design, and toolbox icon creator
        /// </summary>
        /// <returns></returns>
        string IProvideDesignTimeHtml.GetDesignTimeHtml()
        {      

	        // Renderer that writes the design-time markup; it is created inside the try block once
	        // the writers exist.
	        RenderDesignHTML rdHtml = null;
	        // Each flag records that placeholders of that kind were added, so the cleanup after
	        // rendering removes exactly those kinds.
	        bool boolNoRows = false;
	        bool boolNoColumns = false;
            bool boolNoCells = false;
	        // Default placeholder row count; with paging on it becomes the page size, e.g.
	        // PageSize 20 gives 20 placeholder rows instead of 5.
	        int rowCount = 5;
	        int columnCount = 3;
	        	         

            // if we are in the toolbox, the layout will not be initialized, so do it here if it hasn't been
            if(this.DisplayLayout.Version == null)
            {
                // Setting Version to "4.00" right after the styles means later calls see a
                // non-null Version and do not apply the default styles again.
                this.InitializeStyles();                
                this.DisplayLayout.Version = "4.00";
                this.RaiseComponentChanged();
            }

	        
	        UltraGridBand primaryBand = this.Bands[0];
	        
            //if no rows, add 5
            if(this.Rows.Count == 0)
            {                
                //add rows
                boolNoRows = true;

                // With paging on, the preview shows one full page of placeholder rows.
                if ( this.DisplayLayout.Pager.AllowPaging )
                    rowCount = this.DisplayLayout.Pager.PageSize;

                for(int i=0; i < rowCount; i++)
                {
                    UltraGridRow dRow = new UltraGridRow(this.DisplayLayout.IsTrackingViewState);
                    this.Rows.Add(dRow,true,true);
                    // The row is linked back to the Rows collection after it is added, as the else
                    // branch does for rows that already exist.
                    dRow.setParentCollection(this.Rows);

                    //add 3 cells
                    for(int j=0; j<columnCount;j++)
                    {
                        //need to flag that the rows are not to be saved to xml
                        boolNoCells = true;
                        
                        UltraGridCell dCell = new UltraGridCell();
                        dRow.Cells.Add(dCell);
                        //add the entry text
                        dCell.Text = SR.GetString("DesignTimeDefaultString");
                    }
                }

            }
            else
            {
                 
                // Each existing row is relinked to the collection. A row with no cells gets one
                // placeholder cell per column.
                foreach(UltraGridRow ro in this.Rows)
                {
                    ro.setParentCollection(this.Rows);
                    
                    //if a row HAS no cells, but we do have columns, add a cell for each column
                    if(ro.Cells.Count == 0)
                    {
                        // With no columns at all, one default column is made first, e.g. a single
                        // empty row gets that column plus one cell. The Columns.Count check below
                        // then finds one column and goes to the padding branch.
                        if(this.Columns.Count == 0)
                        {
                            boolNoColumns = true;
                            boolNoCells = true;
                            UltraGridColumn column = new UltraGridColumn();
                            column.HeaderText = SR.GetString("DefaultSingleColumnName");
                            this.Columns.Add(column);
                        }

                        for(int j=0; j < this.Columns.Count; j++)
                        {
                            UltraGridCell dCell = new UltraGridCell();
                            ro.Cells.Add(dCell);
                            //add the entry text
                            dCell.Text = SR.GetString("DesignTimeDefaultString");
                        }

                    }
                }

            }

            //if no columns, add 3
            if(this.Columns.Count == 0)
            {
                // Three placeholder columns are made, each 33% wide, with headers built from the
                // "Column" string plus the index 0, 1 and 2.
                boolNoColumns = true; 
                //add columns

                for(int i=0;i<columnCount;i++)
                {
                    UltraGridColumn column = new UltraGridColumn();
                    column.HeaderText = SR.GetString("Column") + i.ToString();
                    
                    //AMBIC Width 33 percent
                    column.Width = new Unit("33%");
                    
                    this.Columns.Add(column);
                }

            }
            else  //extrapolate data to match columns
            {
                // Each column is relinked, and every row is padded or trimmed to the column count;
                // the row pass is repeated once per column.
                foreach(UltraGridColumn co in this.Columns)
                {
                    co.setPrimaryCollection(this.Columns);
                    
                    //add cells to any row that does not have enough cells
                    foreach(UltraGridRow ro in this.Rows)
                    {
                        if(ro.Cells.Count < this.Columns.Count)
                        {

                            // The bound is recomputed as cells are added, so one pass closes only
                            // part of the gap. For example, 3 columns and 0 cells get 2 cells in
                            // the first pass and 1 in the second. Each pass adds at least one cell
                            // while the gap is open, and there are as many passes as columns, so
                            // the rows end up full.
                            for(int i=0; i < (this.Columns.Count - ro.Cells.Count); i++)
                            {
                                UltraGridCell dCell = new UltraGridCell();
                                ro.Cells.Add(dCell);
                                
                                //HACK tabulated by type
                                Type dataType = Type.GetType(dCell.Column.DataType);
                                
                                // The placeholder value follows the column type: false, the
                                // current time, 0, the default string, or 'A'.
                                if(dataType == typeof(System.Boolean))
                                {
                                    dCell.Value = false;
                                }
                                else if(dataType == typeof(System.DateTime))
                                {
                                    dCell.Value = DateTime.Now;
                                    
                                    
                                }
                                else if(dataType == typeof(System.Int16) || dataType == typeof(System.UInt16) || dataType == typeof(System.Int32) || dataType == typeof(System.UInt32) ||  dataType == typeof(System.Int64) || dataType == typeof(System.UInt64) || dataType == typeof(System.Decimal) || dataType == typeof(System.SByte) || dataType == typeof(System.Byte))
                                {
                                    // Every integral type and Decimal gets a boxed int 0.
                                    dCell.Value = 0;
                                }
                                else if(dataType == typeof(System.String))
                                {                                        
                                    dCell.Value = SR.GetString("DesignTimeDefaultString");
                                }
                                else if(dataType == typeof(System.Char))
                                {
                                    dCell.Value = 'A';
                                }
                                else
                                {                                        
                                    dCell.Value = SR.GetString("DesignTimeDefaultString");
                                }
                                

                            }

                        }
                        else if(ro.Cells.Count > this.Columns.Count)
                        {
                            // Extra cells are removed from the end until the row has as many cells
                            // as there are columns.
                            while(this.Columns.Count < ro.Cells.Count)
                            {
                                ro.Cells.RemoveAt(ro.Cells.Count - 1);
                            }

                        }

                    }


                }

            }




            MemoryStream dStream = null;
            StreamWriter dWriter = null;
            StreamReader dReader = null;
            HtmlTextWriter dHTTMLWriter = null;
            
            // Child controls are built before rendering so the renderer sees the grid's full
            // control tree.
            this.CreateChildControls();

		    try
		    {
				// Markup flows from the HtmlTextWriter through the StreamWriter into the
				// MemoryStream, which is read back below.
				dStream = new MemoryStream();
				dWriter = new StreamWriter(dStream);
				dHTTMLWriter = new HtmlTextWriter(dWriter);
			
		        rdHtml = new RenderDesignHTML(this.lo);
		        rdHtml.DesignTime = true;
		         
                // The frame takes the control's designer Width and Height so the preview fills the
                // design surface.
                this.DisplayLayout.FrameStyle.Width = this.Width;
                this.DisplayLayout.FrameStyle.Height = this.Height;
                // The position is reset after the design-time was rendered, so that
                // it is not persisted into the runtime.
                this.DisplayLayout.Position = "absolute";
                
				rdHtml.Render(dHTTMLWriter);
				// The writer is flushed before the stream so buffered text reaches the
				// MemoryStream before it is read.
				dHTTMLWriter.Flush();
				dStream.Flush();

                // Re-set the grid's position to null after we render design-time HTML
                this.DisplayLayout.Position = null;
			}
		    catch (NullReferenceException expNullRef) 
		    {
			}
		    finally 
		    {
			}



           
            // The stream is rewound because writing left its position at the end.
            dStream.Seek(0, SeekOrigin.Begin);
			dReader = new StreamReader(dStream);
			string grabDesignHTML = dReader.ReadToEnd();
			
			dHTTMLWriter.Close();
			dStream.Close();

            // When placeholder cells were made, the cells of every row are cleared.
            if(boolNoCells)
            {
                foreach(UltraGridRow ro in this.Rows)
                {
                     ro.Cells.Clear();
                }
                
                
            }
            
            // Placeholder rows are emptied and then removed.
            if(boolNoRows)
            {    
                foreach(UltraGridRow ro in this.Rows)
                {
                    ro.Cells.Clear();
                }
                this.Rows.Clear();
                
                
            }
            
            // This flag is only raised when there were no columns, so every column now present is
            // a placeholder and the whole collection is cleared.
            if(boolNoColumns)
            {
                this.Columns.Clear();
            }


 
            return grabDesignHTML;
		    
        }

        //creating local method to be called to initialize design-time styles
        private void InitializeStyles()
        {
            UltraGridLayout dGridLayout = this.lo;

            // A default frame size of 200px by 325px is applied only where the height or width is
            // unset. The settings that follow always overwrite.
            if (dGridLayout.FrameStyle.Height == Unit.Empty)
            {
                //AMBIC Height 200px
                dGridLayout.FrameStyle.Height = new Unit("200px");
            }

            if (dGridLayout.FrameStyle.Width == Unit.Empty)
            {
                //AMBIC Width 325px
                dGridLayout.FrameStyle.Width = new Unit("325px");
            }

            dGridLayout.BorderCollapseDefault = BorderCollapse.Separate;
            dGridLayout.CellSpacingDefault = 0;
            //AMBIC RowHeight 20px
            dGridLayout.RowHeightDefault = new Unit("20px");
            dGridLayout.RowSelectorsDefault = RowSelectors.Yes;
            dGridLayout.FrameStyle.BorderStyle = BorderStyle.Solid;
            dGridLayout.FrameStyle.BorderWidth = (Unit)1;
            dGridLayout.FrameStyle.Font.Name = "Verdana";
            //AMBIC Font Size 8pt
            dGridLayout.FrameStyle.Font.Size = new FontUnit("8pt");
            dGridLayout.RowStyleDefault.BorderColor = Color.Gray;
            dGridLayout.RowStyleDefault.BorderStyle = BorderStyle.Solid;
            //AMBIC BorderWidth 1px
            dGridLayout.RowStyleDefault.BorderWidth = new Unit("1px");
            //AMBIC BackColor white
            dGridLayout.RowStyleDefault.BackColor = Color.White;
            // Row borders are gray but white on the left and top edges. Header, footer, pager and
            // add-new box use the same white left and top edges.
            dGridLayout.RowStyleDefault.BorderDetails.ColorLeft = Color.White;
            dGridLayout.RowStyleDefault.BorderDetails.ColorTop = Color.White;
            //AMBIC Left Padding 3px
            dGridLayout.RowStyleDefault.Padding.Left = new Unit("3px");

            //AMBIC BackColor LightGray
            dGridLayout.HeaderStyleDefault.BackColor = Color.LightGray;
            dGridLayout.HeaderStyleDefault.BorderStyle = BorderStyle.Solid;
            dGridLayout.HeaderStyleDefault.BorderDetails.ColorLeft = Color.White;
            dGridLayout.HeaderStyleDefault.BorderDetails.ColorTop = Color.White;
            //AMBIC Left Width 1px
            dGridLayout.HeaderStyleDefault.BorderDetails.WidthLeft = new Unit("1px");
            //AMBIC Top Width  1px
            dGridLayout.HeaderStyleDefault.BorderDetails.WidthTop = new Unit("1px");

            //AMBIC BackColor LightGray
            dGridLayout.FooterStyleDefault.BackColor = Color.LightGray;
            dGridLayout.FooterStyleDefault.BorderWidth = new Unit("1px");
            dGridLayout.FooterStyleDefault.BorderStyle = BorderStyle.Solid;
            dGridLayout.FooterStyleDefault.BorderDetails.ColorLeft = Color.White;
            dGridLayout.FooterStyleDefault.BorderDetails.ColorTop = Color.White;
            //AMBIC Left Width 1px
            dGridLayout.FooterStyleDefault.BorderDetails.WidthLeft = new Unit("1px");
            //AMBIC Top Width 1px
            dGridLayout.FooterStyleDefault.BorderDetails.WidthTop = new Unit("1px");

            //AMBIC BackColor LightGray
            dGridLayout.Pager.Style.BackColor = Color.LightGray;
            //AMBIC Border Width 1px
            dGridLayout.Pager.Style.BorderWidth = new Unit("1px");
            dGridLayout.Pager.Style.BorderStyle = BorderStyle.Solid;
            dGridLayout.Pager.Style.BorderDetails.ColorLeft = Color.White;
            dGridLayout.Pager.Style.BorderDetails.ColorTop = Color.White;
            //AMBIC Left Width 1px
            dGridLayout.Pager.Style.BorderDetails.WidthLeft = new Unit("1px");
            //AMBIC Top Width 1px
            dGridLayout.Pager.Style.BorderDetails.WidthTop = new Unit("1px");

            //AMBIC BackColor LightGray
            dGridLayout.AddNewBox.Style.BackColor = Color.LightGray;
            //AMBIC Border Width 1px
            dGridLayout.AddNewBox.Style.BorderWidth = new Unit("1px");
            dGridLayout.AddNewBox.Style.BorderStyle = BorderStyle.Solid;
            dGridLayout.AddNewBox.Style.BorderDetails.ColorLeft = Color.White;
            dGridLayout.AddNewBox.Style.BorderDetails.ColorTop = Color.White;
            //AMBIC Left  Width 1px
            dGridLayout.AddNewBox.Style.BorderDetails.WidthLeft = new Unit("1px");
            //AMBIC Top Width 1px
            dGridLayout.AddNewBox.Style.BorderDetails.WidthTop = new Unit("1px");

            // Cells in edit mode get no border.
            dGridLayout.EditCellStyleDefault.BorderWidth = new Unit("0px");
            dGridLayout.EditCellStyleDefault.BorderStyle = BorderStyle.None;

        }
		#endregion design time code rendering code

		#region ICanEditNavBar Members
		/// <summary>
		/// Each read recomputes navBar: it scans the plug-in factories and keeps the first sited
		/// component it finds. If mRendererConsumer is null, navBar is not reset and the earlier
		/// value decides the result.
		/// </summary>
		bool ICanEditNavBar.IsNavBarEditable
		{
			get
			{
				if (mRendererConsumer != null)
				{
					// Reset first so a component found on an earlier read is not reported if none
					// is found now.
					navBar = null;

					// The scan stops at the first non-null component. A factory whose Component is
					// null lets the scan go on.
					for (int i = 0; i < mRendererConsumer.Count && navBar == null; i++)
					{
						IPlugInFactory p = mRendererConsumer.GetFactoryByIndex(i);
						try
						{
							// A factory that does not implement ISite throws InvalidCastException;
							// the exception is caught and that factory is skipped.
							navBar = ((ISite)p).Component;
						}
						catch (InvalidCastException)
						{
						}
					}
				}
				return null != navBar;
			}
		}
	
		void ICanEditNavBar.EditNavBar()
		{
			// Reading IsNavBarEditable refreshes the navBar field that is then selected, so that
			// read must come first.
			if (((ICanEditNavBar)this).IsNavBarEditable)
			{
                System.ComponentModel.Design.ISelectionService selService = (System.ComponentModel.Design.ISelectionService)base.Site.GetService(typeof (System.ComponentModel.Design.ISelectionService));
				// Without a selection service from the site, nothing is selected.
				if (selService != null)
					selService.SetSelectedComponents(new System.ComponentModel.IComponent[] {this.navBar});
			}
		}
		#endregion

		/// <summary>
		/// (not for external use) non normal (not usefull) 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string Caption
		{
			get 
			{
				return caption;
			}
			set
			{
				this.caption = value;
			}
		}
		
        /// <summary>
		/// (not for external use) if true grid will write its caption in THEAD as caption
		/// and will write column headers just as TH-s(not as row) 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseAccessibleHeader
		{
			get 
			{
				return this.useAccessibleHeader;
			}
			set
			{
				this.useAccessibleHeader = value;
			}
		}

		#region IProvideImageDirectoryResolution Members

		/// <summary>
		/// (not for external use) Property used by JavaScript to get the absolute path of the images
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string ImageDirectory
		{
			get
			{
				return this.DisplayLayout.ImageUrls.ImageDirectory;
			}
		}

		/// <summary>
		/// (not for external use) Property used by JavaScript to get the absolute path of the images
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ImageDirectoryResolved
		{
			get
			{
				// Same directory as ImageDirectory, passed through
				// ClientScript.ResolveImageDirectory with this control as context.
				return ClientScript.ResolveImageDirectory( this.DisplayLayout.ImageUrls.ImageDirectory, this );
			}
		}


		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		string IProvideImageDirectoryResolution.ResolveImageUrl(string url)
		{
			// Null or empty URLs are returned unchanged.
			if (url == null || url.Length == 0)
				return url;

			String orig = url;
			String idir = this.DisplayLayout.ImageUrls.ImageDirectory;			

            // don't cache, because the image directory may be set at runtime
            if (idir != null)
            {
                // The image directory may not have trailing / 
                if( idir.Length > 0 ) 
                {
                    // URLs starting with '~' or '.' skip the directory prefix and go to
                    // ClientScript.ResolveUrl below.
                    char c = url[0];
                    if (c != '~' && c != '.')
                    {
                        // The directory is resolved on every call. Backslashes become slashes and
                        // one leading slash is dropped, e.g. "\img\a.gif" becomes "img/a.gif"
                        // appended to the resolved directory.
                        idir = ClientScript.ResolveImageDirectory( idir, this );
                        url = url.Replace("\\", "/");
                        if (url[0] == '/')
                            url = url.Substring(1);

                        return idir + url;
                    }
                }
            }

			// Reached when there is no image directory or the URL starts with '~' or '.'.
			return ClientScript.ResolveUrl(url, this);
		}

		#endregion

		//handles routing the codes through
		/// <summary>
		/// Provides a way for classes to receive bubbled events.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		/// <returns>true if the event was bubbled, otherwise false.</returns>
		protected override bool OnBubbleEvent(object sender, EventArgs e) 
		{
			// Only CommandEventArgs with an attached ItemCommand handler are handled. Returning
			// true stops ASP.NET from bubbling the event further up.
			bool bbl = false;
			if(e is CommandEventArgs)
			{
				if(this.itemCommandHandler != null)
				{
					Control ctrl=sender as Control;
					// The sender's Parent is passed into the event arguments along with the
					// original command arguments.
					UltraWebGridCommandEventArgs ev = new UltraWebGridCommandEventArgs(sender, (CommandEventArgs)e, ctrl.Parent);
					// The grid raises ItemCommand as the sender; the originating control travels
					// inside the arguments.
					this.OnItemCommand((Object)this, ev);
					bbl = true;
				}
			}
			return bbl;
		}

		/// <summary>
		/// This event is fired when ItemCommand is raised.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraWebGrid_E_ItemCommand")]
		public event Infragistics.WebUI.UltraWebGrid.ItemCommandEventHandler ItemCommand
		{
			// Synchronized add and remove lock the grid instance while the delegate is combined or
			// removed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				itemCommandHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				itemCommandHandler-=value;
			}
		}

		/// <summary>
		/// Raises the ItemCommand event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The command event arguments.</param>
		protected virtual void OnItemCommand(Object sender, UltraWebGridCommandEventArgs e)
		{
			if (itemCommandHandler != null)
			{
				itemCommandHandler(sender, e);
			}
		}

        [DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool CustomBind
        {
            get { return this.customBind; }
            set { this.customBind = value; }
        }

        internal BindingOption BindingOption
        {
            get { return this.bindingOption; }
            set { this.bindingOption = value; }
        }
		
		#region Client * Server Machine

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Infragistics.WebUI.WebControls.ClientMachine Client
        {
            get
            {
                // The client info object is created on first access. Outside design mode it is
                // filled from this control whenever it is not yet ready, so later reads retry
                // until IsReady.
                if (null == this._Client)
                    this._Client = new Infragistics.WebUI.WebControls.ClientMachine();

                if (!this._Client.IsReady && !this.IsDesign)
                    this._Client.FillValues(this);

                return this._Client;
            }
        }

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// PreRenderGrid runs after base.OnPreRender, so PreRender handlers attached by the
			// page run before the grid prepares itself.
			this.PreRenderGrid();
		}

        [DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RenderInitScriptInline
        {
            get { return renderInitScriptsInline; }
            set { this.renderInitScriptsInline = value; }
        }

		#endregion

		#region framework code

		// culture used to parse values posted back from the client
		internal static System.Globalization.CultureInfo USCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

		#endregion framework code

		#region StateChangeProcessor
		private partial class StateChangeProcessor
		{
			/// <summary>
			/// Posted state changes that the page, cell and row handlers below apply or report.
			/// </summary>
			private StateChanges _StateChanges;
			private UltraWebGrid _Grid;
			private bool _FireEvents;
			/// <summary>
			/// ChangedRows and OldChangedRows are parallel lists: index i of OldChangedRows holds a
			/// row with the pre-edit values of ChangedRows[i]. They stay null, and nothing is
			/// recorded, unless events fire and an update-row or batch handler exists.
			/// </summary>
			private ArrayList _ChangedRows ;
			private ArrayList _OldChangedRows ;
			/// <summary>
			/// When set, rows added to the top band while paging are inserted before this row
			/// instead of appended.
			/// </summary>
			private UltraGridRow _FirstRowOnNextPage;
			private int _CurrentStateChangeIndex = -1;
			
			internal StateChangeProcessor(UltraWebGrid grid,StateChanges stateChanges,bool fireEvents)
			{
				this._Grid = grid;
				this._FireEvents = fireEvents;
				this._StateChanges = stateChanges;

				
				if(fireEvents)
				{
					// The row lists are needed only when a row-level update handler will read
					// them.
					if(this.Grid.UpdateRowHandled() || this.Grid.UpdateRowBatchHandled())
					{
						this._ChangedRows = new ArrayList();
						this._OldChangedRows = new ArrayList();
					}
				}
			}

			private StateChanges StateChanges
			{
				get
				{return this._StateChanges;}
			}
			private UltraWebGrid Grid
			{
				get{return this._Grid;}
			}
			private UltraGridLayout DisplayLayout
			{
				get {return this.Grid.DisplayLayout;}
			}
			private bool FireEvents
			{
				get {return this._FireEvents;}
			}
			private int CurrentStateChangeIndex
			{
				get {return this._CurrentStateChangeIndex;}
				set{this._CurrentStateChangeIndex = value;}
			}
			internal ArrayList ChangedRows
			{
				get{return this._ChangedRows ;}
			}
			internal ArrayList OldChangedRows
			{
				get{return this._OldChangedRows ;}
			}
			internal UltraGridRow FirstRowOnNextPage
			{
				get {return this._FirstRowOnNextPage;}
				set{this._FirstRowOnNextPage = value;}
			}


			/// <summary>
			/// Runs only with paging on. The pass with events off moves to the posted page and
			/// stores the previous page in OldValue. The pass with events on reads that value and
			/// can restore it.
			/// </summary>
			private void ProcessPageChanged(StateChange stateChange)
			{
				if ( DisplayLayout.Pager.AllowPaging )
				{				
					if(this.FireEvents)
					{
						if(stateChange.Applied == true)
						{
							// After the apply pass the current index is the new page and OldValue
							// is the previous one. For example, moving from page 2 to 5 calls
							// OnPageIndexChanged(5, 2), and a true result resets the rows and sets
							// page 2 again.
							int currentPage = this.DisplayLayout.Pager.CurrentPageIndex;
							int pageToGoToIndex  = (int)stateChange.OldValue;

							if(this.Grid.DisplayLayout.EnableInternalRowsManagement && this.DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic)
							{
								if(this.Grid.OnPageIndexChanged(currentPage,pageToGoToIndex))
								{
									
									this.Grid.ResetRowsOld();
									this.DisplayLayout.Pager.CurrentPageIndex = pageToGoToIndex;
								}
							}
							else if(this.Grid.InitializeDataSourceHandled() && this.Grid.OnPageIndexChanged(currentPage,pageToGoToIndex))
							{
								// bInsidePageChange stays set for the whole rebind and is cleared
								// afterwards.
								this.Grid.bInsidePageChange = true;
								// Clear the rows collection only if LoadOnDemand is Automatic.
								if(this.Grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)
									this.DisplayLayout.Rows.Clear();
							
								this.DisplayLayout.Pager.CurrentPageIndex = pageToGoToIndex;
						
								((Control)this.Grid).DataBind();
								this.Grid.bInsidePageChange = false;
							}

						}
					}
					else
					{
						// VALUES ARE VERIFIED BEFORE ADDING INSIDE PARSEANDAPPLYSTATECHANGES
						int pageIndex = System.Convert.ToInt16(stateChange.Value);			
						// The page before the change goes into OldValue for the event pass.
						int tempIndex = this.DisplayLayout.Pager.CurrentPageIndex;
						stateChange.OldValue = tempIndex;
						this.DisplayLayout.Pager.CurrentPageIndex = pageIndex;
						
						
						
						// Data is fetched again only when the grid does not manage its rows itself
						// or rows load on demand automatically.
						if((!this.DisplayLayout.EnableInternalRowsManagement) || this.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)					
						{
							this.Grid.bInsidePageChange = true;
							//trimming rows must come after page index adjustment
							if(this.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)
								this.DisplayLayout.Rows.Clear();
							
							// If InitializeDataSource is handled and OnInitializeDataSource
							// returns false, the grid rebinds. Otherwise a true OnPageIndexChanged
							// puts back the old page.
							if(this.Grid.InitializeDataSourceHandled() && !(this.Grid.OnInitializeDataSource()))
							{
								((Control)this.Grid).DataBind();
							}
							else if(this.Grid.OnPageIndexChanged(pageIndex,tempIndex))
							{
								this.Grid.bInsidePageChange = false;
								this.DisplayLayout.Pager.CurrentPageIndex = tempIndex;
								// Returning here leaves Applied false, so the event pass skips
								// this change.
								return;
							}

							this.Grid.bInsidePageChange = false;
						}

						stateChange.Applied = true;
						// The page index is read before ResetRowsOld and written back after it, so
						// the page set above remains the current one.
						pageIndex =this.DisplayLayout.Pager.CurrentPageIndex;
						
						
						this.Grid.ResetRowsOld();
						//

						this.DisplayLayout.Pager.CurrentPageIndex = pageIndex;
					}
				}
			}

			/// <summary>
			/// The apply pass stores the old value, sets the new one and marks the cell and row
			/// changed. The event pass raises UpdateCell and UpdateCellBatch and records the old
			/// values per row. Both passes then walk down through merged cells that share the
			/// value.
			/// </summary>
			private void ProcessChangedCells(StateChange stateChange,UltraGridCell cell,UltraGridRow row,UltraGridColumn column)
			{
				if(this.FireEvents)
				{
					if(stateChange.Applied == true)
					{				
						bool shouldContinue = true;
			
						while(shouldContinue)
						{
							shouldContinue = false;
							// Events fire when this change is the cell's latest one and the old
							// value differs from the current value, or when the old value is null
							// and the cell's value is not.
							if((cell.CurrentCellChange != null && (StateChange)cell.CurrentCellChange == stateChange && 
								stateChange.OldValue!=null && !stateChange.OldValue.Equals(cell.Value) ||  //undo of canceleditmode not calling the updatecell event
	                            ((stateChange.OldValue == null && stateChange.OldValue != cell.Value)))) 
							{
								this.Grid.OnUpdateCell(cell,stateChange.OldValue);
								this.Grid.OnUpdateCellBatch(cell,stateChange.OldValue);

								// If DataChanged() event handlers shouldn't be raised for undone stuff. When the value
								// of the cell becomes the same as the old value, clear the data changed flag.
								// 
								if (stateChange.OldValue == cell.Value)
								{
									cell.DataChanged = false;

									int i = 0;
									for ( i = 0; i < cell.Row.Cells.Count; i++ )
									{
										if ( cell.Row.Cells[i].DataChanged )
											break;
									}

									if ( i == cell.Row.Cells.Count )
										cell.Row.DataChanged = DataChanged.Unchanged;
								}
								else
								{
									this.Grid.gridUpdated = true;
								}

								//When a cell is in the queue and still has its 
								//templates intact, it may not get so after update.  Use the new index
								//to reset its template before databinding.
								TemplatedColumn tc = column as TemplatedColumn;
								// The template item is rebound only when the cell's item index
								// exists within CellItems.
								if ( tc != null && tc.CellTemplate != null &&
									cell.CellItemIndex != -1 &&
									tc.CellItems != null && tc.CellItems.Count > cell.CellItemIndex )
								{
									tc.CellItems[cell.CellItemIndex].DataBind();
								}

								if(this.ChangedRows != null)
								{
									// The cell's row is looked up in ChangedRows. If found, the
									// old value goes into the matching cell of its parallel old
									// row. So edits to cells 0 and 2 of one row share one entry
									// holding both old values.
									int changedRowIndex = 0;
									for(changedRowIndex=0;changedRowIndex < this.ChangedRows.Count;changedRowIndex++)
									{
										if((UltraGridRow)this.ChangedRows[changedRowIndex] == cell.Row)
										{
											((UltraGridRow)this.OldChangedRows[changedRowIndex]).Cells[cell.Row.Cells.IndexOf(cell)].Value = stateChange.OldValue;
											break;
										}
									}

									if(changedRowIndex == this.ChangedRows.Count)
									{
										// A new entry is made with an empty row of the same cell
										// count, linked to the same parent collection; only the
										// edited cell gets its old value.
										this.ChangedRows.Add(cell.Row);
										UltraGridRow oldRow = new UltraGridRow();
										oldRow.setParentCollection(cell.Row.ParentCollection);
										for(changedRowIndex = 0; changedRowIndex < cell.Row.Cells.Count; changedRowIndex++)
										{
											oldRow.Cells.Add();
										}
										oldRow.Cells[cell.Row.Cells.IndexOf(cell)].Value = stateChange.OldValue;
										this.OldChangedRows.Add(oldRow);
									}
								}
							}

							// In a merged column, the next row is visited while its cell matches.
							// Added rows are excluded, and so are hierarchical rows that have
							// children and can expand.
							if(column != null && column.MergeCells && row.NextRow != null && row.DataChanged != DataChanged.Added)
							{
								if(this.DisplayLayout.ViewType == ViewType.Flat || !row.HasChildRows || row.Band.ExpandableResolved == Expandable.No)
								{
									if((row.ParentCollection[row.Index + 1].Cells[column.Index].Value == null && cell.Value == null) || (cell.Value != null && cell.Value.Equals(row.NextRow.Cells[column.Index].Value)))
									{
										cell = row.NextRow.Cells[column.Index];
										row = row.NextRow;
										shouldContinue = true;
									}
								}
							}
						}

					}
				}
				else
				{
					// OldValue is set once from the first cell. The merge loop compares later rows
					// against it, so a run of equal merged cells all take the new value.
					stateChange.OldValue = cell.Value;

					if(stateChange.Value == "%01")
						stateChange.Value = "";

					bool bDoWhileAgain = true;
					bool bValueError = false;

					// Posted values are parsed with the en-US culture whatever the thread's
					// culture is.
					System.Globalization.CultureInfo culture = UltraWebGrid.USCulture;

					string passedValue;
					// Null or empty values skip URL decoding.
					if ( stateChange.Value == null || stateChange.Value == string.Empty )
						passedValue = stateChange.Value;
					else
						passedValue = RenderDHTMLGrid.UrlDecode( 
							stateChange.Value.Replace( "+", "%2b-" ) );

					while(bDoWhileAgain && !bValueError)
					{
						// A failed SetCellValue ends the loop. Applied is then left unset for that
						// cell, though CurrentCellChange still points to this change.
						bool bRetVal = this.Grid.SetCellValue( cell, passedValue, culture );
						bValueError = !bRetVal;

						bDoWhileAgain = false;

						cell.CurrentCellChange = stateChange;

						if(!bValueError)
						{
							// Null and non-null values are compared separately so Equals is never
							// called on null. A row only moves to Modified from Unchanged, so an
							// Added row stays Added.
							if(cell.Value == null)
							{
								if(stateChange.OldValue != null)
								{
									stateChange.Applied = true;
									cell.DataChanged = true;
									if(cell.Row.DataChanged == DataChanged.Unchanged)
									{
										cell.Row.DataChanged = DataChanged.Modified;
									}
								}
							}
							else
							{
								if(!cell.Value.Equals(stateChange.OldValue))
								{
									stateChange.Applied = true;
									cell.DataChanged = true;
									if(cell.Row.DataChanged == DataChanged.Unchanged)
									{
										cell.Row.DataChanged = DataChanged.Modified;
									}
								}
							}
						}
						// Tag keeps the first cell the change was applied to.
						if(stateChange.Applied && stateChange.Tag == null)
							stateChange.Tag = cell;

						if(column != null && column.MergeCells && row.NextRow != null && row.DataChanged != DataChanged.Added)
						{
							if((this.DisplayLayout.ViewType == ViewType.Flat) || (!row.HasChildRows) || (row.Band.ExpandableResolved == Expandable.No))
							{
								// For example, rows 3 to 5 hold "A" in a merged column and row 3
								// is posted as "B". Row 4 and then row 5 match the old "A" and
								// also get "B", and the walk stops at the first row that differs.
								if((row.ParentCollection[row.Index + 1].Cells[column.Index].Value == null && stateChange.OldValue == null) || ((stateChange.OldValue) != null && stateChange.OldValue.Equals(row.NextRow.Cells[column.Index].Value)))
								{
									cell = row.NextRow.Cells[column.Index];
									row = row.NextRow;
									bDoWhileAgain = true;
								}
							}
						}

					}
				}
			}

			/// <summary>
			/// The apply pass builds the new row, places it and stores it in OldValue. The event
			/// pass raises AddRow and then AddRowBatch, and removes the row if either cancels.
			/// </summary>
			private void ProcessAddedRows(StateChange stateChange)
			{
				if(this.FireEvents)
				{
					if(stateChange.Applied == true && stateChange.FireEvent)
					{
						// OldValue holds the row built by the apply pass; without a row or parent
						// collection no event is raised.
						UltraGridRow row = (UltraGridRow)stateChange.OldValue;					
						if(row != null && row.ParentCollection != null)
						{						
							bool cancel = false;
							
							cancel = this.Grid.OnAddRow(row);
							if(!cancel)
								cancel = this.Grid.OnAddRowBatch(row);

							// A cancelled add removes the row again; otherwise the grid is flagged
							// as updated.
							if(cancel)
								row.ParentCollection.Remove(row);
							else
								this.Grid.gridUpdated = true;
						}

					}
				}
				else
				{
					UltraGridRow grow = new UltraGridRow(this.DisplayLayout.IsTrackingViewState);
					
					// Every segment of Level but the last is a row index leading down to the
					// parent collection. For "3_1_7", the code takes child rows of top row 3, then
					// of its child row 1; the 7 is not read.
					string[] rowIDs = stateChange.Level.Split('_');				

					RowsCollection parentCollection = this.DisplayLayout.Rows;
					int pageAdjustedIndex = 0;
					
					//find the correct page and index on it for the inserted row
					// page index is not taken into account since it's already set on the collection
					if(this.DisplayLayout.EnableInternalRowsManagement && this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.Pager.CurrentPageIndex > 1)
						pageAdjustedIndex = (this.DisplayLayout.Pager.CurrentPageIndex - 1) * this.DisplayLayout.Pager.PageSize;

					for(int i=0;i<rowIDs.Length - 1;i++)
					{
						parentCollection = parentCollection[int.Parse(rowIDs[i]) + pageAdjustedIndex].Rows;
						pageAdjustedIndex = 0;
					}
									
					grow.setParentCollection(parentCollection);	
					
					// A new row below the last band gets the next band for its child rows.
					if(parentCollection.Band.Index < this.DisplayLayout.Bands.Count - 1)
					{				
						grow.Rows.Band = this.DisplayLayout.Bands[parentCollection.Band.Index + 1];
					}

					// One cell per column of the parent band, each set to the column's default
					// value and flagged as changed.
					for(int i=0, cellCount = parentCollection.Band.Columns.Count; i < cellCount; i++)
					{
						UltraGridCell dCell = new UltraGridCell();
						grow.Cells.Add(dCell);
						dCell.Value = dCell.Column.DefaultValue;
						dCell.DataChanged = true;
					}
					grow.DataChanged = DataChanged.Added;
					// Also need to check for First Row on next page
					if(parentCollection.Band.Index == 0 && this.DisplayLayout.EnableInternalRowsManagement && this.DisplayLayout.Pager.AllowPaging && (this.DisplayLayout.Pager.CurrentPageIndex * this.DisplayLayout.Pager.PageSize) < parentCollection.Count && this.FirstRowOnNextPage != null)
						parentCollection.Insert(this.FirstRowOnNextPage.Index, grow, true);
					else
						parentCollection.Add(grow,true,false);
					// The new row is kept in OldValue so the event pass can raise the add events
					// for it or remove it.
					stateChange.OldValue = grow;
					stateChange.Applied = true;
				}
			}
		}
		#endregion StateChangeProcessor
	}
	#endregion Grid
}
