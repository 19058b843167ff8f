/*
 * Holds a column header's click action, fixed state and fixed-indicator choice in ViewState,
 * resolves each against band and layout defaults, and writes the header as a table header cell.
 * Setting Fixed also moves the column so that fixed columns form a block at the start of its
 * collection. Every Render overload clears or fills a builder and funnels into the four-argument
 * Render, which appends the cell with its caption, image, sort arrow and optional fix button.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
    using System.Security;
    using System.Security.Permissions;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.ComponentModel.Design;
    using Infragistics.WebUI.Shared;

    ///
    /// Contains properties to change formatting of the headers. It is a subclass of <see cref="UltraGridBase.HeaderBase"/>. HeaderBase objects can be found in <see cref="UltraGridColumn.Header"/>, <see cref="UltraGridColumn.Footer"/>, <see cref="ColumnFooter"/> and ColumnHeader collections.
    ///	
    [ Serializable() ]
	public class ColumnHeader : HeaderBase
	{
		#region Constructors

		///
		/// Constructor
		///
		public ColumnHeader() : base() {}

		///
		/// Constructor
		///
		public ColumnHeader(bool bTrack) : base(bTrack) {}

		#endregion Constructors

		#region ClickAction

		///
		/// Use the ClickAction property to control what happens when you click the column header.
		///
		[DefaultValue(typeof(HeaderClickAction), "NotSet")]
		[LocalizedDescription("LD_UltraGridColumn_P_HeaderClickAction")]
		[NotifyParentProperty(true)]
		public HeaderClickAction ClickAction
		{
			// An unset value reads as NotSet, which ClickActionResolved then replaces.
			get
			{
				object val = this.ViewState["ClickAction"];

				if ( null != val )
					return (HeaderClickAction)val;

				return HeaderClickAction.NotSet;
			}

			set
			{
				this.ViewState["ClickAction"] = value;
			}
		}

		#endregion //ClickAction

		#region ClickActonResolved

		///
		/// Returns the resolved value (Select, SelectCell, SelectRow). <seealso cref="UltraGridColumn.CellClickAction"/>
		///
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public HeaderClickAction ClickActionResolved
		{
			get
			{
				// Precedence is header, then band, then layout default; with no column and nothing
				// set on the header the result is Select.
				HeaderClickAction resolved = HeaderClickAction.Select;

				if (this.Column != null)
				{
					resolved = this.Column.Band.Layout.HeaderClickActionDefault;
				}

				if (this.ClickAction != HeaderClickAction.NotSet)
				{
					resolved = this.ClickAction;
				}
				else if (this.Column != null && this.Column.Band.HeaderClickAction != HeaderClickAction.NotSet)
				{
					resolved = this.Column.Band.HeaderClickAction;
				}
				
				return resolved;
			}
		}

			#endregion //ClickActionResolved

		#region Fixed

		///
		/// Use the Fixed property to decide if a Column should or should not remain visible despite 
		///	horizontal scrolling within the UltraWebGrid. 
		///
		[DefaultValue(false)]
		[LocalizedDescription("LD_ColumnHeader_P_Fixed")]
		[NotifyParentProperty(true)]
		public bool Fixed
		{
			get
			{
				// Unset reads as false.
				bool isFixed = false;

				object val = this.ViewState["Fixed"];

				if ( null != val )
				{
					isFixed = ((bool)val);
				}

				return isFixed;
			}
			set
			{
                // Assigning the current value returns early, so no column move happens.
                if (value == this.Fixed)
                    return;

                if ( null != this.Column && null != this.Column.Band )
                {
                    // When the layout does not use fixed headers the stored value is removed
                    // instead of set, so Fixed reads false.
                    if ( !this.Column.Band.Layout.UseFixedHeaders )
                    {
                        this.ViewState.Remove( "Fixed" );
                        return;
                    }

                    int index = 0;
                    // Counts the leading run of fixed columns; e.g. A and B fixed, C and D not
                    // gives index 2.
                    while ( index < this.Column.PrimaryCollection.Count &&
                        ((ColumnsCollection)this.Column.PrimaryCollection)[index].Header.Fixed )
                        index++;

                    // Unfixing targets the last slot of the fixed run: with A and B fixed,
                    // unfixing A gives index 1 and moves it after B.
                    index -= value ? 0 : 1;

                    // Fixing D (index 3) with target 2 moves it to the end of the fixed run;
                    // unfixing B (index 1) with target 1 needs no move.
                    if ( ( value && index != this.Column.Index ) ||
                        ( !value && this.Column.Index < index ) )
                    {
                        // The move happens before the new value is stored, so the count above
                        // still reflects the old state.
                        this.Column.Move( index );
                    }

                    // When a fixed cell style exists on the band or layout, fixing a column turns
                    // off the band's OptSelectRow; unfixing leaves it as is.
                    if ( this.Column.Band.HasFixedCellStyle || this.Column.Band.Layout.HasFixedCellStyleDefault )
                    {
                        if ( value )
                        {
                            this.Column.Band.OptSelectRow = false;
                        }
                    }
                    
                }    

                // Also reached when the header has no column, so the value is stored without
                // moving anything.
                this.ViewState["Fixed"] = value;
			}
		}

        #endregion //Fixed

		#region FixedHeaderIndicator

		///
		/// Gets or sets the indicator to use for activating column header fixing.
		///
		///
		
		[ LocalizedDescription("LD_ColumnHeader_P_FixedHeaderIndicator")]
		[ DefaultValue(typeof(FixedHeaderIndicator), "NotSet")]
		[ NotifyParentProperty(true) ]
		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get
			{
				// An unset value reads as NotSet.
				object val = this.ViewState["FixedHeaderIndicator"];

				if ( null != val )
					return (FixedHeaderIndicator)val;

				return FixedHeaderIndicator.NotSet;
			}

			set
			{
				this.ViewState["FixedHeaderIndicator"] = value;
			}
		}

		#endregion //FixedHeaderIndicator


        #region FixedHeaderIndicatorResolved

        /// <summary>
        /// Returns the resolved value of the column header's <see cref="FixedHeaderIndicator"/>
        /// </summary>
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        [ Browsable( false ) ]
        public FixedHeaderIndicator FixedHeaderIndicatorResolved
        {
            get
            {
                // Precedence is header, band, then layout default; with no column and nothing set
                // on the header the result is None.
                FixedHeaderIndicator resolved = FixedHeaderIndicator.None;
                if ( this.Column != null )
                    resolved = this.Column.Band.Layout.FixedHeaderIndicatorDefault;

                if (this.FixedHeaderIndicator != FixedHeaderIndicator.NotSet)
                    resolved = this.FixedHeaderIndicator;
                else if (this.Column != null && this.Column.Band.FixedHeaderIndicator != FixedHeaderIndicator.NotSet)
                    resolved = this.Column.Band.FixedHeaderIndicator;

                return resolved;
            }
        }
        #endregion //FixedHeaderIndicatorResolved


		#region IsFixed

		internal bool IsFixed
		{
			get
			{
                // Without a column, band or layout the stored value alone decides.
                if ( null == this.Column || null == this.Column.Band || null == this.Column.Band.Layout )
                    return this.Fixed;

                return this.Fixed && this.Column.Band.Layout.UseFixedHeaders;
			}
		}
		#endregion //IsFixed


		#region IsFixedResolved
		internal DefaultableBoolean IsFixedResolved
		{
			get
			{
                // NotSet when fixed headers are off or there is no layout; otherwise True or False
                // follows Fixed.
                if ( null == this.Column || null == this.Column.Band || null == this.Column.Band.Layout || 
                    !this.Column.Band.Layout.UseFixedHeaders )
                    return DefaultableBoolean.NotSet;

				if ( this.Fixed )
					return DefaultableBoolean.True;

				return DefaultableBoolean.False;
			}
		}
		#endregion //IsFixedResolved


        #region FixedHeaderIndicatorHTMLCode

        internal string FixedHeaderIndicatorHTMLCode 
        {
            get
            {
				// {0} is the image URL and {1} an optional alt attribute ending in a space;
				// clicking calls the client igtbl_fixedClick handler.
				const string BUTTON_IMAGE_TAG = "<img src='{0}' border='0' {1}width='12' height='12' imgType='fixed' onclick='igtbl_fixedClick(event)'>";

                if ( null != this.Column )
                {
                    UltraGridLayout layout = this.Column.Band.Layout;
                    // Produces markup only when the layout uses fixed headers and the resolved
                    // indicator is Button; every other case returns an empty string.
                    if ( true == layout.UseFixedHeaders &&
                        ((FixedHeaderIndicator.Button == this.FixedHeaderIndicatorResolved)))
                    {
                        string btn_image = string.Empty;
                        string altText;
                        // Fixed headers show the on image and unfixed ones the off image; the alt
                        // attribute is written only for Section508Compliant layouts.
                        if ( this.Fixed )
                        {
							btn_image = layout.ImageUrls.FixedHeaderOnImageResolved;
							altText = layout.Section508Compliant ? string.Format("alt='{0}' ", string.Empty) : "";
                        }
                        else
                        {
							btn_image = layout.ImageUrls.FixedHeaderOffImageResolved;
							altText = layout.Section508Compliant ? string.Format("alt='{0}' ", string.Empty) : "";
                        }

						return String.Format(BUTTON_IMAGE_TAG, btn_image, altText);
                    }
                }

                return string.Empty;
            }
        }

        #endregion //FixedHeaderIndicatorHTMLCode


        ///
        /// Copy
        ///
        ///
        ///
        public ColumnHeader CopyFrom( ColumnHeader source )
        {
			// Self-copy returns at once; otherwise base fields are copied first.
			if (source == this)
				return this;

			base.CopyFrom( (HeaderBase)source );

           this.ClickAction = source.ClickAction;
            // Goes through the setter, so copying can move this column within its collection.
            this.Fixed = source.Fixed;
            this.FixedHeaderIndicator = source.FixedHeaderIndicator;

            return this;
        }

		///
		///	
		///
		///
		///
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        internal override void Render(GridRendererBase renderer)
        {
            // Clears the renderer's shared builder, builds an indent of level inchar copies unless
            // Netscape or compact rendering, renders without rows and writes the result.
            StringBuilder sb = ((RenderDHTMLGrid)renderer).sbRender;
            sb.Remove(0, sb.Length);

            StringBuilder sbIndent = new StringBuilder();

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

		/// <summary>
		/// Same as the overload above but passes the rows collection on to the four-argument
		/// Render.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		internal void Render(GridRendererBase renderer, RowsCollection rows)
		{
			StringBuilder sb = ((RenderDHTMLGrid)renderer).sbRender;
			sb.Remove(0, sb.Length);

			StringBuilder sbIndent = new StringBuilder();

			if (this.Band != null && this.Band.Layout.IsNetscape() == false && this.Band.Layout.CompactRendering == false)
			{
				for (int k = 0; k < renderer.level; k++)
				{
					sbIndent.Append(renderer.inchar);
				}
			}

			this.Render(sb, renderer, sbIndent.ToString(), rows);
			renderer.w(sb.ToString());
		}

        /// <summary>
        /// Does nothing unless the header has an image with a non-empty URL; the image renders into
        /// a temporary writer whose text is appended.
        /// </summary>
        internal void RenderHeaderImage( ColumnHeader header, System.Text.StringBuilder sb )
        {
            if ( null != header && null != header.Image && null != header.Image.Url && header.Image.Url.Length > 0)
            {
                HtmlTextWriter tw = new HtmlTextWriter(new StringWriter());

                header.Image.Render(tw);
                tw.Flush();
                sb.Append(tw.InnerWriter.ToString());
                tw.Close();
            }
        }

        /// <summary>
        /// Renders the HTML for this object.
        /// </summary>
        /// <param name="res">The <see cref="System.Text.StringBuilder"/> to append the rendered HTML to.</param>
        /// <param name="renderer">The renderer associated with the current rendering task.</param>
        /// <param name="indent">The indent value to use during HTML creation.</param>
        internal override void Render(System.Text.StringBuilder res, GridRendererBase renderer, String indent)
        {
            // Delegates with a null rows collection.
            this.Render(res, renderer, indent, null);
        }

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		internal void Render(System.Text.StringBuilder res, GridRendererBase renderer, String indent, RowsCollection rows)
		{
			RenderDHTMLGrid grid = renderer as RenderDHTMLGrid;
			if (grid == null) return;

			UltraGridColumn column = this.Column;
			UltraGridBand band = this.Band;
			// A header with no band writes nothing.
			if (band == null)
				return;
			UltraGridLayout layout = band.Layout;
			bool shouldIndent = (indent != null) && (indent.Length > 0);

			if (column != null && column.ServerOnly)
				return;

			// if group by column, render header only on the last level.
			if (column != null && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No &&
				column.IsGroupByColumn && layout.ViewType == ViewType.OutlookGroupBy)
			{
				// Same rule as footers: only the last sorted column renders, and only when every
				// band column is grouped.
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

			if (column != null)
			{
				grid.RenderColumnHeaderPreArea(res, column);
			}
			else // we have to generate arbitrary id! This happens for colspan headers
				 // but note column= null causes exceptions for static summaries! 
			{
				// Column-less headers, such as spanning ones, get an id built from the layout
				// name, "_hb_", the band index and the position in HeaderLayout, plus their own
				// title, key, style and class.
				res.Append(grid.concat(" id='", layout.Name, "_hb_", band.Index.ToString(), "_", band.HeaderLayout.IndexOf(this).ToString(), "'"));
				if (this.Title != null && this.Title.Length > 0)
				{
					res.Append(grid.concat(" title=\"", System.Web.HttpUtility.HtmlEncode(this.Title).Replace(" ", "&nbsp;"), "\""));
				}
				
				if (this.Key != null && this.Key.Length > 0)
				{
					res.Append(grid.concat(" key='", this.Key, "'"));
				}
				
				res.Append(" style='");
				string curnewline = grid.newLine;
				res.Append(grid.writeStyles(this.StyleMerged, string.Empty));
				grid.newLine = curnewline;
				res.Append("'");
				if (this.StyleMerged.CssClass != null && this.StyleMerged.CssClass.Length > 0)
					res.Append(" class=\"" + this.StyleMerged.CssClass + "\"");
			}

			// Same offset rule as footers: e.g. origX 4 with FirstNonFixedIndex 1 and fixed
			// headers on gives coloffs='3'.
			if (this.origX != -1)
			{
				int origXResolved = this.origX;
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

			// A band marked renderHiddenHeader writes only &nbsp; inside the cell.
			res.Append(">");
			// A hidden-header band writes only &nbsp;, with no caption, image, sort arrow or fix
			// button.
			if (band.renderHiddenHeader)
			{
				res.Append("&nbsp;");
			}
			else
			{

				if (column != null)
				{
					grid.RenderColumnHeaderBeforeText(res, column);
				}

				// A templated column with a header item renders that template in place of the
				// image and caption.
				if (column != null && column is TemplatedColumn && ((TemplatedColumn)column).HeaderItem != null && !grid.noTemplateRendering)
				{
					((TemplatedColumn)column).HeaderItem.RenderControl(new HtmlTextWriter(new StringWriter(res)));
				}
				else
				{
					// Writes the image before the caption.
					this.RenderHeaderImage(this, res);

					// With no caption, the sort arrow is shown by itself, or &nbsp; when the
					// column is unsorted.
					if (this.Caption == null || this.Caption.Length == 0)
					{
						// Display the sort indicator even when there is no caption text.
						//
						if (column != null && (column.SortIndicator == SortIndicator.Ascending || column.SortIndicator == SortIndicator.Descending))
						{
							// With no caption, the arrow is written alone.
							res.Append(column.SortIndicatorHTMLCode);
						}
						else
						{
							// An unsorted column with no caption still gets content so the cell
							// renders.
							res.Append("&nbsp;");
						}
					}
					else
					{
						// A non-wrapping merged header style wraps the caption and sort arrow in
						// nobr.
						if (column != null && column.HeaderStyleMerged.Wrap == false)
						{
							res.Append("<nobr>");
						}

						// Column captions go through ConvertToBrowserFriendly; column-less
						// captions are HTML-encoded with spaces turned into &nbsp; only when their
						// own style does not wrap, and are written as they are otherwise.
						if (column != null)
							res.Append(column.ConvertToBrowserFriendly(this.Caption));
						else
						{
							if (this.Style.Wrap == false)
								res.Append(System.Web.HttpUtility.HtmlEncode(this.Caption).Replace(" ", "&nbsp;"));
							else
								res.Append(this.Caption);
						}

						// Display the ascending and descending arrows that indicate the sort direction.
						//
						if (column != null && (column.SortIndicator == SortIndicator.Ascending || column.SortIndicator == SortIndicator.Descending))
						{
							// The arrow follows the caption after a space.
							res.Append(grid.concat(" ", column.SortIndicatorHTMLCode));
						}

						if (column != null && column.HeaderStyleMerged.Wrap == false)
						{
							res.Append("</nobr>");
						}
					}
				}

				// Fixed headers icon, so the column headers can be fixed or unfixed
				// by the user on the client.
				// 
				if (column != null && column.Band.Layout.UseFixedHeaders && FixedHeaderIndicator.Button == this.FixedHeaderIndicatorResolved)
				{
					// The fix button follows the content after a space;
					// FixedHeaderIndicatorHTMLCode repeats the same checks and picks the image
					// from Fixed.
					res.Append(" ");
					res.Append(this.FixedHeaderIndicatorHTMLCode);
				}				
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
