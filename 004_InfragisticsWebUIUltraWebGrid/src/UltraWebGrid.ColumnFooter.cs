/*
 * Keeps a grid footer cell's formula, summary kind and styles, and writes it as a table header
 * cell for the DHTML renderer. A formula assigned before OnInit is parked in deferredFormula;
 * OnInit (run from SetColumn once the column is initialized) replays it through the Formula
 * setter, which then stores it in ViewState and registers it with the calc reference. The calc
 * reference is created lazily once a column gives the footer a layout, and
 * ReAddReferenceToCalcNetwork moves it from one calc manager to another. SetColumn also keeps the
 * footer in its band's Summaries collection, and Render clears the renderer's shared builder,
 * builds an indent and appends the cell markup.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing;
    using System.Security;
    using System.Security.Permissions;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.UltraWebGrid.UltraCalc;

    ///
    /// Contains properties to change formatting of the footers. It is a subclass of <see cref="UltraGridBase.HeaderBase"/>. HeaderBase objects can be found in <see cref="UltraGridColumn.Header"/>, <see cref="UltraGridColumn.Footer"/>, <see cref="ColumnFooter"/> and ColumnHeader collections.
    ///
    [ Serializable() ]
	public class ColumnFooter : HeaderBase, Infragistics.WebUI.CalcEngine.IFormulaProvider
	{
        #region Private variables and constructor

        /// <summary>
        /// Set only by OnInit; until then the Formula setter writes to deferredFormula and leaves
        /// ViewState alone.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Formula waiting for OnInit; cleared by ResetCalcReference and ResetFormula, and by
        /// OnInit itself only in design mode.
        /// </summary>
        private string deferredFormula = null;

        /// <summary>
        /// Cache built on the first read of StyleMerged; assigning null makes the next read rebuild
        /// it.
        /// </summary>
        private GridItemStyle styleMerged = null;
        /// <summary>
        /// Created on first use by the FormulaHolder property.
        /// </summary>
        private FormulaHolder formulaHolder = null;
        /// <summary>
        /// Created on first use by CalcReference; HasCalcReference tests this field without
        /// creating it.
        /// </summary>
        private FooterReference calcReference = null;
		/// <summary>
		/// Own error style; null means none, which HasFormulaErrorStyle reports.
		/// </summary>
		private GridItemStyle formulaErrorStyle		= null;
		/// <summary>
		/// Cache built on the first read of FormulaErrorStyleMerged.
		/// </summary>
		private GridItemStyle formulaErrorStyleMerged	= null;

		///
		/// constructor
		///
		public ColumnFooter() : base() {}

		///
		/// constructor
		///
		public ColumnFooter(bool bTrack) : base(bTrack) {}

        #endregion //Private variables and constructor

        /// <summary>
        /// Returns null while the footer has no column, because Layout is then null; once created,
        /// the same reference is kept until ResetCalcReference drops it.
        /// </summary>
        internal FooterReference CalcReference
        {
            get
            {
                if (null == this.calcReference && null != this.Layout)
                    this.calcReference = new FooterReference( this );

                return this.calcReference;
            }
        }

		///
		/// Returns or sets a value indicating the Excel-style formula to use to calculate the aggregate value for the band's collection of ColumnFooter elements.
		///
		[LocalizedDescription("LD_UltraWebGrid_P_FooterFormula")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.UltraWebCalcManager.Design.FormulaUITypeEditor, Infragistics.WebUI.UltraWebCalcManager.v6.1.Design, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[Browsable(true)]
        public string Formula 
        {
            // Each read copies the ViewState value into the holder, so ViewState is the stored
            // value and a deferred formula is not returned until OnInit applies it.
            get
            {
                FormulaHolder.Formula = this.ViewState["Formula"] as string;
                return FormulaHolder.Formula;
            }
            set
            {
                // Compares against the holder, which holds the value from the last read or write;
                // assigning the same value does nothing.
                if ( value != FormulaHolder.Formula )
                {
                    // Before initialization the value is only remembered, so the getter keeps
                    // returning the old ViewState value until OnInit runs.
                    if ( this.isInitialized )
                    {
                        FormulaHolder.Formula = value;
                        this.ViewState["Formula"] = value;

                        // Registers the new formula only when a calc manager and reference exist;
                        // otherwise it is just stored.
                        ReAddFormulaToCalcNetwork();
                    }
                    else
                    {
                        this.deferredFormula = value;
                    }
                }
            }
        }

        /// <summary>
        /// Lazily creates one holder bound to this footer; CopyFrom nulls the field so a fresh
        /// holder is made.
        /// </summary>
        internal FormulaHolder FormulaHolder
        {
            get
            {
                if ( this.formulaHolder == null )
                    this.formulaHolder = new FormulaHolder( this );

                return this.formulaHolder;
            }
        }

        ///
		///	Gets/sets the formula error style.
		///
		[LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyle")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue(null)]
		public GridItemStyle FormulaErrorStyle 
		{
			// Reading the getter creates an empty style, so after any read HasFormulaErrorStyle
			// reports true.
			get
			{
				if (this.formulaErrorStyle == null) 
					this.formulaErrorStyle = new GridItemStyle(this.IsTrackingViewState);

				return this.formulaErrorStyle;
			}
			set 
			{ 
				this.formulaErrorStyle = value; 
			}
		}

	    ///
		///	Gets the merged formula error style.
		///
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle FormulaErrorStyleMerged
		{
			get
			{
				// Built once: the footer's own style is copied first, then the band's merged error
				// style is merged in when the layout has MergeStyles set; this reads Column.Band,
				// so the footer needs a column.
				if (this.formulaErrorStyleMerged == null)
				{
					this.formulaErrorStyleMerged = new GridItemStyle();

					// Tests the field rather than the getter so an empty style is not created just
					// by merging.
					if (this.HasFormulaErrorStyle)
					{
						this.formulaErrorStyleMerged.CopyFrom(this.FormulaErrorStyle);
					}

					if (this.Column.Band.Layout.MergeStyles)
					{
						this.formulaErrorStyleMerged.MergeWith(this.Column.Band.FormulaErrorStyleMerged);
					}
				}

				return this.formulaErrorStyleMerged;
			}
			set
			{
				this.formulaErrorStyleMerged = value;
			}
		}

        ///
        /// Footer image; hidden from the designer and from editors.
        ///
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Infragistics.WebUI.WebControls.Image Image 
		{
			// Passes through the base image; the attributes only hide the member from designers
			// and editors.
			get 
			{
                return base.Image;
			}
		}


		///
		/// Indicates whether the HeaderBase has its own FormulaErrorStyle; otherwize, this HeaderBase uses the 
		///	default formula error style of the container of this HeaderBase.
		///
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFormulaErrorStyle
		{
			get
			{
				// True once a style has been assigned or the FormulaErrorStyle getter has been
				// read.
				return (this.formulaErrorStyle != null);
			}
		}

		///
		/// Returns the resolved FormulaErrorStyle for this HeaderBase.
		///
		/// <para>The resolved FormulaErrorStyle for a HeaderBase is determined according to the 
		/// following rules:<br/>
		/// -# If there is a FormulaErrorStyle for the HeaderBase, that style is returned.<br/>
		/// -# Otherwise, if there is a FormulaErrorStyle for the column associated with the HeaderBase, that style is returned.<br/>
		/// -# Otherwise, if there is a FormulaErrorStyle for the band associated with the HeaderBase, that style is returned.<br/>
		/// -# Otherwise, if there is a FormulaErrorStyleDefault in the layout of the band, that style is returned.<br/>
		/// If none of the above is satisfied, an empty FormulaErrorStyle is returned.</para>
		///
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GridItemStyle FormulaErrorStyleResolved
		{
			// Takes the first style found in the order footer, column, band, and falls back to the
			// layout default; Column must be set.
			get
			{				
				if (this.HasFormulaErrorStyle)
				{
					return this.FormulaErrorStyle;
				}

				if (this.Column.HasFormulaErrorStyle)
				{
					return this.Column.FormulaErrorStyle;
				}

				if (this.Column.Band.HasFormulaErrorStyle)
				{
					return this.Column.Band.FormulaErrorStyle;
				}

				return this.Column.Band.Layout.FormulaErrorStyleDefault;
			}
		}

        /// <summary>
        /// Lets callers test for a reference without the side effect of creating one through
        /// CalcReference.
        /// </summary>
        internal bool HasCalcReference 
        {
            get
            {
                return ( null != this.calcReference );
            }
        }

        /// <summary>
        /// Drops the cached reference and any pending formula; the calc manager is not told, and
        /// the next CalcReference read creates a new reference.
        /// </summary>
        internal void ResetCalcReference()
        {
            this.calcReference = null;
            this.deferredFormula = null;
        }

        #region IFormulaProvider Members

        Infragistics.WebUI.CalcEngine.IUltraCalcManager Infragistics.WebUI.CalcEngine.IFormulaProvider.CalcManager
        {
            get
            {
                // Null when the footer has no column, since Layout is then null.
                return null != this.Layout ? this.Layout.CalcManager : null;
            }
        }

        Infragistics.WebUI.CalcEngine.IUltraCalcParticipant Infragistics.WebUI.CalcEngine.IFormulaProvider.Participant
        {
            get
            {
                // Reads Layout without a null check, so this needs the footer to have a column.
                return this.Layout.Grid;
            }
        }

        Infragistics.WebUI.CalcEngine.IUltraCalcReference Infragistics.WebUI.CalcEngine.IFormulaProvider.Reference
        {
            get
            {
                return this.CalcReference;
            }
        }

        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal UltraGridLayout Layout 
        {
            get
            {
                // Null until a column is set; every calc member goes through this.
                return null == this.Column ? null : this.Column.Band.Layout;
            }
        }

        internal UltraGridBand.SummariesCollection ParentCollection 
        {
            get
            {
                // Null when the primary collection is not a band Summaries collection; the cast
                // failure is swallowed.
                UltraGridBand.SummariesCollection parentCollection = null;
                try 
                {
                    parentCollection = (UltraGridBand.SummariesCollection)this.PrimaryCollection;
                } 
                catch ( InvalidCastException ) {}

                return parentCollection;
            }
        }

		///
		/// Sets the UltraGridColumn for the item this
		///	class is attached to
		///
		///
		///
		protected internal override void SetColumn(UltraGridColumn column)
		{
			// The base call runs first so Column and Layout are available when OnInit replays a
			// deferred formula.
			base.SetColumn (column);

			// With a column that has a band, the footer moves to that band's Summaries; with a
			// null column it is removed from its current Summaries collection.
			if (column != null && column.Band != null )
			{
                // Call OnInit in SetColumn if the column has been initialized.
                //
                // ----------------------------------------------------------------------------
                if ( column.isInitialized )
                    this.OnInit( );
                // ----------------------------------------------------------------------------

                UltraGridBand.SummariesCollection oldParent = this.ParentCollection;
                // Target collection: the Summaries of the band that owns the new column.
                UltraGridBand.SummariesCollection newParent = column.Band.Summaries;
                
                // Nothing changes when the footer already belongs to this band's Summaries.
                if ( oldParent != newParent )
                {
                    // No current collection (the primary collection is not a Summaries
                    // collection), so the footer is only added.
                    if ( oldParent == null )
                        newParent.Add( this );
                    else
                    {
                        // Removed first so the footer is not left in two band collections.
                        oldParent.Remove( this );
                        newParent.Add( this );
                    }
                }
			}
			else if ( column == null && this.ParentCollection != null )
                this.ParentCollection.Remove( this );
        }

		///
		///	Gets the merged style.
		///
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal override GridItemStyle StyleMerged
		{
			get
			{
				// Built once from the footer's own style, then merged with the band's footer style
				// when the band exists and MergeStyles is on.
				if (this.styleMerged == null)
				{
					this.styleMerged = new GridItemStyle();

					if ( this.HasStyle )
					{
						this.styleMerged.CopyFrom(this.Style);
					}

					if ( this.Band != null && this.Band.Layout.MergeStyles)
					{
						this.styleMerged.MergeWith(this.Band.FooterStyleMerged);
					}
				}

				return this.styleMerged;
			}
			set
			{
				this.styleMerged = value;
			}
		}




		///
		/// Gets or sets the kind of summary shown in the footer.
		///
        [LocalizedDescription("LD_UltraGridColumn_P_FooterTotal")]
        [DefaultValue( SummaryInfo.Text )]
        [NotifyParentProperty( true )]
        public SummaryInfo Total
        {
            get
            {
                // An unset value reads as Text, matching the DefaultValue attribute.
                object val = this.ViewState["Total"];

                if ( null != val )
                    return (SummaryInfo)val;

                return SummaryInfo.Text;
            }
            set
            {
                // The stored value is read again for the comparison; if it cannot be cast, Text is
                // used.
                object oldVal = this.ViewState["Total"];
                SummaryInfo summaryInfo = SummaryInfo.Text;

                if ( null != oldVal )
                {
                    try
                    {
                        summaryInfo = (SummaryInfo)oldVal;
                    }
                    catch(InvalidCastException)
                    {
                    }
                }

			    // An unchanged value returns before validation, so only a real change is checked
			    // and stored.
			    if ( summaryInfo != value )
                {
					// Values outside SummaryInfo throw InvalidEnumArgumentException; ViewState is
					// left unchanged.
					if ( !Enum.IsDefined(typeof(SummaryInfo), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_InvalidSummaryInfo"), (int)value, typeof(SummaryInfo));

					this.ViewState["Total"] = value;
				}                
            }
        }

        /// <summary>
        /// Copying a footer onto itself returns at once; otherwise the base header fields are
        /// copied first.
        /// </summary>
        public ColumnFooter CopyFrom( ColumnFooter source )
        {
			if (source == this)
				return this;

			base.CopyFrom( (HeaderBase)source );
           
			// An empty or null source formula is skipped, so the target keeps its own formula.
			if (source.Formula != null && source.Formula.Length > 0) 
            {
                // A fresh holder makes the setter's comparison start from null, so the copied
                // formula is always applied or deferred.
                this.formulaHolder = null;
				// Goes through the setter: stored and registered if this footer is initialized,
				// deferred otherwise.
				this.Formula = source.Formula;
			}

			// The style is copied into this footer's style, which the getter creates if needed,
			// rather than sharing the source instance.
			if (source.HasFormulaErrorStyle)
			{
				this.FormulaErrorStyle.CopyFrom(source.FormulaErrorStyle);
			}
            
			// Goes through the setter, so an unchanged value writes nothing.
			this.Total = source.Total;

            return this;
        }

		/// <summary>
		/// Passing null skips the removal step, so the reference is only added to the current
		/// layout's calc manager.
		/// </summary>
		internal void AddReferenceToCalcNetwork( )
		{
			this.ReAddReferenceToCalcNetwork( null );
		}

        internal Infragistics.WebUI.CalcEngine.ReferenceNode GetDesignerReferences( )
		{
            // Builds the node from the first band; null without a layout or bands.
            return null != this.Layout && null != this.Layout.Bands && this.Layout.Bands.Count > 0 
                ? UltraGridColumn.GetReferenceNode( this.Layout.Bands[0] )
                : null;;
        }

        ///
        /// Indicates whether this footer has a formula. 
        ///
        internal bool HasActiveFormula
        {
            // True only when the footer has a layout with a calc manager and a non-empty formula;
            // reading Formula here refreshes the holder from ViewState.
            get 
			{
				UltraGridLayout layout = this.Layout;

                return null != layout 
                    && null != this.Formula 
                    && this.Formula.Length > 0							
					&& null != layout.CalcManager 
					;
            }
        }

        /// <summary>
        /// True only when the grid is sited and its site reports design mode.
        /// </summary>
        private bool IsDesignMode
        {
			get
			{
				return null != this.Layout 
					&& null != this.Layout.Grid
					&& null != this.Layout.Grid.Site
					&& this.Layout.Grid.Site.DesignMode;
			}
        }

        /// <summary>
        /// The flag is set before the deferred value is replayed so the Formula setter takes the
        /// initialized path and stores it in ViewState.
        /// </summary>
        internal void OnInit()
        {
            this.isInitialized = true;

            // Apply the deferred formula (applies while loading from cs). 
            //
            if ( null != this.deferredFormula )
            {
                // Goes through the setter, which compares with the holder; a deferred value equal
                // to the holder's formula is not stored again.
                this.Formula = this.deferredFormula;
                // Outside design mode the deferred value is kept, so a later OnInit applies it
                // again.
                if ( this.IsDesignMode )
                    this.deferredFormula = null;
            }
        }

        // Registers the current formula with the calc reference when the layout has a calc manager.
        //
        private void ReAddFormulaToCalcNetwork( )
        {
			// Needs a layout, its calc manager and a reference; otherwise nothing is registered
			// and the formula is only stored.
			UltraGridLayout layout = this.Layout;

            if ( null != layout && null != this.Layout.CalcManager && null != this.CalcReference )
            {
                // Registers the holder's formula, which can be null after ResetFormula.
                this.CalcReference.RegisterFormula( this.FormulaHolder.Formula );
            }
		}

		/// <summary>
		/// Removing from the old manager happens first, then the reference is added to the new one
		/// and its formula registered, so the formula is registered only with the current manager.
		/// </summary>
		internal void ReAddReferenceToCalcNetwork( Infragistics.WebUI.CalcEngine.IUltraCalcManager oldCalcManager )
		{
			UltraGridLayout layout = this.Layout;
			// Null when there is no column or the layout has no calc manager, in which case
			// nothing is added.
			Infragistics.WebUI.CalcEngine.IUltraCalcManager newCalcManager = null == layout ? null : layout.CalcManager;

			// If the old calc manager is not null, remove the formula reference from it.
			//
			if ( null != oldCalcManager )
				oldCalcManager.RemoveReference( this.CalcReference );
			
			// If the new calc manager is not null, add this footer's reference to it.
			//
			if ( null != newCalcManager )
			{
				// The formula is registered after the reference is added to the manager.
				newCalcManager.AddReference( this.CalcReference );
				// Registers the formula already held, so the reference carries it in the new
				// manager.
				this.ReAddFormulaToCalcNetwork();
			}
        }



		internal void RemoveReferenceFromCalcNetwork( )
		{
			// Removes only a reference that already exists, so this never creates one.
			UltraGridLayout layout = this.Layout;
			
			// If the layout has calcmanager, remove the reference.
			//
			if ( null != layout && null != layout.CalcManager && this.HasCalcReference) 
				layout.CalcManager.RemoveReference( this.CalcReference );
		}

		///
		///	Resets the <b>Formula</b> property.
		///
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormula()
		{
			// Clears the holder, the stored value and any pending formula, then updates the calc network.
			this.FormulaHolder.Formula = null;
			this.ViewState["Formula"] = null;
			this.deferredFormula = null;
			// Passes the now null formula to the calc reference when a calc manager is present.
			ReAddFormulaToCalcNetwork();
		}

		///
		///	Returns true if the <b>Formula</b> property has been set; otherwise returns false.
		///
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeFormula()
		{
			// Tests the holder, not ViewState, so a formula still waiting in deferredFormula is
			// not counted.
			return ( null != this.FormulaHolder.Formula && 0 < this.FormulaHolder.Formula.Length );
		}

        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        internal override void Render(GridRendererBase renderer)
        {
            // The renderer's shared builder is cleared first, so earlier content is discarded; the
            // cast assumes a RenderDHTMLGrid renderer.
            StringBuilder sb = ((RenderDHTMLGrid)renderer).sbRender;
            sb.Remove(0, sb.Length);

            StringBuilder sbIndent = new StringBuilder();

            // Indent is the renderer's inchar repeated level times, e.g. level 3 gives three
            // copies; it stays empty for Netscape or compact rendering, which also suppresses the
            // trailing newline.
            if (this.Band != null && this.Band.Layout.IsNetscape() == false && this.Band.Layout.CompactRendering == false)
            {
                for (int k = 0; k < renderer.level; k++)
                {
                    sbIndent.Append(renderer.inchar);
                }
            }

            this.Render(sb, renderer, sbIndent.ToString());
            renderer.w(sb.ToString());
        }

        
        internal override void Render(StringBuilder res, GridRendererBase renderer, String indent)
        {
            RenderDHTMLGrid grid = renderer as RenderDHTMLGrid;
            // Any renderer other than RenderDHTMLGrid writes nothing.
            if (grid == null) return;

            UltraGridColumn column = this.Column;
            UltraGridBand band = this.Band;
            UltraGridLayout layout = band.Layout;
            bool shouldIndent = (indent != null) && (indent.Length > 0);

            // Server-only columns get no footer cell.
            if (column != null && column.ServerOnly) return;

            // if group by column, render footer only on the last level.
            if (column != null && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No &&
                column.IsGroupByColumn && layout.ViewType == ViewType.OutlookGroupBy)
            {
                // Renders only for the last column in SortedColumns, and only when every column of
                // the band is grouped; e.g. 3 columns all grouped and this one at sorted index 2
                // renders, any other position returns.
                if (band.SortedColumns.IndexOf(column) == band.SortedColumns.Count - 1 &&
                    band.GrouppedColumnsCount() == band.Columns.Count)
                {
                    // we are on the last by group by rows, proceed 
                }
                else
                    return;
            }
                
            if (shouldIndent)
            {
                res.Append(indent);
            }

            res.Append("<th");
            String curNewline;
            int origXResolved;

            if (column != null)
            {
                grid.RenderColumnFooterPreArea(res, column);
            }
            else // we have to generate arbitrary id,  note column= null causes exceptions for static summaries! 
            {
                // Without a column the id is the layout name, "fb_", the band index and this
                // footer's position in FooterLayout; style and class come from StyleMerged instead
                // of the column helper.
                res.Append(grid.concat(" id='", layout.Name, "fb_", band.Index.ToString(), "_", band.FooterLayout.IndexOf(this).ToString(),"'"));
                // newLine is saved and restored around writeStyles so its value after the call is
                // the same as before.
                curNewline = grid.newLine;
                res.Append(" style='" + grid.writeStyles(this.StyleMerged, String.Empty));
                grid.newLine = curNewline;
                res.Append("'");
                if (this.StyleMerged.CssClass != null && this.StyleMerged.CssClass.Length > 0)
                    res.Append(" class=\"" + this.StyleMerged.CssClass + "\"");
            }

            // Written for both column and column-less footers.
            if (this.Title != null && this.Title.Length > 0)
            {
                // The title is HTML-encoded and its spaces become &nbsp;.
                res.Append(grid.concat(" title=\"", System.Web.HttpUtility.HtmlEncode(this.Title).Replace(" ", "&nbsp;"), "\""));
            }

            if (this.Key != null && this.Key.Length > 0)
            {
                res.Append(grid.concat(" key='", this.Key, "'"));
            }

            // -1 means no offset; with fixed headers the offset is counted from the first
            // non-fixed column, e.g. origX 5 with FirstNonFixedIndex 2 writes coloffs='3'.
            if (this.origX != -1)
            {
                origXResolved = this.origX;
                if (this.Band.Grid.DisplayLayout.UseFixedHeaders && this.origX >= this.Band.FirstNonFixedIndex)
                    origXResolved -= this.Band.FirstNonFixedIndex;

                res.Append(grid.concat(" coloffs='", origXResolved.ToString(), "'"));
            }
            // Spans of 1 or less write no attribute.
            if (this.spanX > 1)
            {
                res.Append(grid.concat(" colspan='", this.spanX.ToString(), "'"));
            }
            if (this.spanY > 1)
            {
                res.Append(grid.concat(" rowspan='", this.spanY.ToString(), "'"));
            }

            res.Append(">");


            if (column != null)
            {
                grid.RenderColumnFooterBeforeText(res, column);
            }

            // A templated column with a footer item renders the template into res through a
            // StringWriter, after giving it the summary computed from the current rows.
            if (column != null && column is TemplatedColumn && ((TemplatedColumn)column).FooterItem != null && !grid.noTemplateRendering)
            {
                ((TemplatedColumn)column).FooterItem.FooterSummary = RenderDHTMLGrid.ColumnFooterSummary(grid.currentRows, column, column.FooterTotal);
                ((TemplatedColumn)column).FooterItem.RenderControl(new HtmlTextWriter(new StringWriter(res)));
            }
            else
            {
                // Stays empty when there are no current rows or no column.
                string footerText = string.Empty;
                // Text comes from the current rows by column index.
                if (grid.currentRows != null && column != null)
                    footerText = grid.currentRows.GetFooterText(column.Index);

                // Only column-less footers use Caption.
                if (column == null && this.Caption != null && this.Caption.Length > 0)
                    footerText = this.Caption;

                // Empty text or a single space becomes &nbsp; so the cell still renders with
                // content.
                if (footerText != null && (footerText.Length == 0 || footerText.Equals(" ") == true))
                    res.Append("&nbsp;");
                else
                {
                    // A non-wrapping merged footer style wraps the text in nobr.
                    if (column != null && column.FooterStyleMerged.Wrap == false)
                    {
                        res.Append("<nobr>");
                    }
                    res.Append(footerText);
                    if (column != null && column.FooterStyleMerged.Wrap == false)
                    {
                        res.Append("</nobr>");
                    }
                }
            }

            if (column != null)
            {
                grid.RenderColumnFooterAfterText(res, column);
            }

            res.Append("</th>");

            // The newline is added only when an indent was written.
            if (shouldIndent)
            {
                res.Append(grid.newLine);
            }
        }        
        
    }   
}
