/*
 * Part of the grid control that maps posted client data back onto server rows and ties the grid
 * into a calculation manager. Posted key strings are converted to typed values through each band's
 * DataKeyField columns. Client row identifiers are turned into index paths and walked through the
 * layout's row collections, after adjusting for paging and for pending added and deleted rows.
 * Pending insertions and deletions are applied with cancellable events, and changed selections are
 * reported after a postback. The rowPath, addedRowsLevels and deletedRowsLevels fields link
 * ResolveRowPath and ApplyPendingInsertion, while calcManager and lastCalcManagerGridRegisteredTo
 * track which calculation manager currently holds the grid's references.
 */
using System;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Xml;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The UltraWebGrid control displays data from a data source in a customizable, tabular format. 	
	/// </summary>
	public partial class UltraWebGrid : BaseDataList, 
        IPostBackDataHandler, 
        IPostBackEventHandler, 
        IUltraLicensedComponent,
        Infragistics.WebUI.Design.IGetClientSideEvents,
        IPlugInConsumer, 
        Infragistics.WebUI.Design.IProvideDesignTimeHtml, 
        INamingContainer,
        ICanEditNavBar,
		ISupportPresetSerialization,
        IUltraCalcParticipant,
		IResolveStyles,
        Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
	{
        #region Properties

        /// <summary>
        /// Indicates if the grid is in the render mode
        /// </summary>
        internal bool IsRendertime
        {
            get { return isRendertime; }
        }

		#endregion Properties

        #region Data Change

            /// <summary>
            /// Create Data Key
            /// </summary>
            /// <param name="band">UltraGridBand</param>
            /// <param name="o">Object</param>
            /// <returns>Object</returns>
        private object[] CreateDataKeyArray(UltraGridBand band, object[] o)
        {
            

            // Conversion only happens when a key array and a band with a non-empty DataKeyField
            // are given. Otherwise the input array is returned as it came, including a null one.
            // For example, DataKeyField "OrderID, LineNo" yields the names "OrderID" and "LineNo"
            // once each piece is trimmed.
            if (o != null && band != null && band.DataKeyField != null && band.DataKeyField.Length > 0)
            {
                string[] keyFields = band.DataKeyField.Split(new char[] { ',' });
                for (int i = 0; i < keyFields.Length; i++)
                {
                    keyFields[i] = keyFields[i].Trim();
                }
                // A count mismatch returns the original values without converting any of them. For
                // example, two key field names with three posted values return the three values
                // untouched.
                if (keyFields.Length != o.Length)
                {
                    return o;
                }

                // A fresh array is filled, so the caller's array keeps its raw values. Element i
                // is converted according to the column named by key field i.
                object[] converted = new object[o.Length];

                for (int i = 0; i < keyFields.Length; i++)
                {
                    UltraGridColumn col = band.Columns.FromKey(keyFields[i]);
                    if (col == null)
                    {
                        // Unlike a count mismatch, a key field name with no matching column in the
                        // band is treated as an error and stops the conversion.
                        throw new NullReferenceException("The field " + keyFields[i] + " was not found in the ColumnsCollection for Band " + band.Index + ".  Please ensure this all columns of the DataKeyField are in the WebGrid and in the relevant band.");
                    }
                    string datatype = col.DataType;
                    // The switch matches the column's DataType as a full type name. Each typed
                    // case falls back to the raw value when its conversion throws, so one
                    // unparsable part never aborts the whole key.
                    switch (datatype)
                    {
                        case "System.DateTime":
                            try
                            {
                                // The DateTime and Guid cases cast the value to string first. A
                                // non-string value therefore throws inside the try and is kept as
                                // it was.
                                converted[i] = DateTime.Parse((string)o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Int16":
                            try
                            {
                                // For example, "42" becomes the short 42, while "70000" overflows
                                // Int16 and is kept as the string "70000".
                                converted[i] = Convert.ToInt16(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.UInt16":
                            try
                            {
                                converted[i] = Convert.ToUInt16(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Int32":
                            try
                            {
                                converted[i] = Convert.ToInt32(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.UInt32":
                            try
                            {
                                converted[i] = Convert.ToUInt32(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Int64":
                            try
                            {
                                converted[i] = Convert.ToInt64(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.UInt64":
                            try
                            {
                                converted[i] = Convert.ToUInt64(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Single":
                            try
                            {
                                converted[i] = Convert.ToSingle(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Decimal":
                            try
                            {
                                converted[i] = Convert.ToDecimal(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Double":
                            try
                            {
                                converted[i] = Convert.ToDouble(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.SByte":
                            try
                            {
                                converted[i] = Convert.ToSByte(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Byte":
                            try
                            {
                                converted[i] = Convert.ToByte(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Guid":
                            try
                            {
                                converted[i] = new Guid((string)o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Boolean":
                            try
                            {
                                // Convert.ToBoolean on a string accepts only "True" or "False" in
                                // any letter case. A value such as "1" throws and stays a string.
                                converted[i] = Convert.ToBoolean(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.Char":
                            try
                            {
                                // Convert.ToChar on a string needs exactly one character; any
                                // other length keeps the raw value.
                                converted[i] = Convert.ToChar(o[i]);
                            }
                            catch
                            {
                                converted[i] = o[i];
                            }
                            break;
                        case "System.String":
                            // String columns and any type not listed below are passed through
                            // without conversion.
                            converted[i] = o[i];
                            break;
                        default:
                            converted[i] = o[i];
                            break;
                    }
                }

                return converted;
            }
            return o;
        }

        #endregion Data Change

        #region Row Path Methods

        /// <summary>
        /// Turns a client row identifier into an array of index strings, one per hierarchy level.
        /// It accepts two shapes: a name followed by character code 5 and an underscore-separated
        /// level path, or a bare name whose own pieces carry the indexes.
        /// </summary>
        private string[] ExtractRowPath(string rowValue)
        {
            // Character code 5 separates the row name from the level path that callers append to
            // it.
            string[] parseArray = rowValue.Split((char)5);
            string[] path = null;

            if (parseArray.Length > 1)
            {
                path = parseArray[1].Split(new char[] { '_' });

                // With internal paging on and past the first page, the top-level index arrives
                // relative to the page and is shifted to an absolute index. For example, with
                // PageSize 20, CurrentPageIndex 3 and a posted "4", the result is 4 + 2 * 20 = 44.
                // Child indexes are left unchanged.
                if (this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.EnableInternalRowsManagement &&
                        !this.DisplayLayout.Pager.AllowCustomPaging &&
                        this.DisplayLayout.Pager.CurrentPageIndex > 1)
                {
                    path[0] = ((int.Parse(path[0]) + (this.DisplayLayout.Pager.CurrentPageIndex - 1) * this.DisplayLayout.Pager.PageSize))
                        .ToString();
                    
                }
            }
            else
            {
                // The bare name is split using the layout name and '_'. The first two pieces are
                // dropped and the rest are the indexes, so pieces [a, b, "2", "1"] give ["2",
                // "1"]. Fewer than three pieces means there are no indexes, and null is returned.
                path = SplitName(parseArray[0],this.DisplayLayout.Name,new char[]{'_'});
                
                if (path.Length < 3)
                    return null;

                string[] trimmedPath = new string[path.Length - 2];

                for(int i = 0, j = trimmedPath.Length; i<j; i++)
                {
                    trimmedPath[i] = path[i+2];
                }
                
                path = trimmedPath;
            }

            return path;
        }


        /// <summary>
        /// Returns true when both paths have the same length and agree on every element but the
        /// last, meaning they are siblings under one parent. For example, ["1","3"] and ["1","0"]
        /// match, while ["2","3"] and ["1","3"] do not. Two single-element paths always match as
        /// top-level siblings.
        /// </summary>
        private bool ValidateResolveParentRowPosition(string[] rp1, string[] rp2)
        {
            if (rp2.Length != rp1.Length)
                return false;

            for (int i = 0; i < rp2.Length - 1; i++)
            {
                if (rp2[i] != rp1[i])
                    return false;
            }

            return true;
        }

        #region Row Path Resolution

        /// <summary>
        /// This method is intended strictly for infragistics internal use, documentation is provided for informational purposes only.
        /// </summary>
        /// <persistenceMode>Attribute</persistenceMode>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal UltraGridRow ResolveRowPath(string[] rp, bool fParent)
        {
            // The path is kept in the rowPath field, which ApplyPendingInsertion later reads.
            // Because the same array object is stored, the decrements below also change the
            // caller's array.
            rowPath = rp;

            #region Pending added and deleted rows

            // addedRowsLevels is a flat list of pairs: a joined path string at even positions and
            // its pending row right after it. That is why the loop steps by 2. A match returns the
            // pending row without walking the collections.
            for (int i = 0; i < addedRowsLevels.Count; i += 2)
            {
                if (((string)addedRowsLevels[i]) == String.Join("_", rowPath))
                {
                    return (UltraGridRow)addedRowsLevels[i + 1];
                }
            }

            // Each pending deletion that is a sibling at or before the requested position lowers
            // the last index by one, because the client still counts the deleted rows. For
            // example, deletions ["0","2"] and ["0","1"] turn a requested ["0","5"] into
            // ["0","3"]. An index of 0 is never lowered.
            for (int k = 0; k < this.deletedRowsLevels.Count; k++)
            {
                string[] deletedLevel = (string[])deletedRowsLevels[k];

                if (this.ValidateResolveParentRowPosition(rowPath, deletedLevel))
                {
                    if (int.Parse(rowPath[rowPath.Length - 1]) >= int.Parse(deletedLevel[deletedLevel.Length - 1]) && int.Parse(rowPath[rowPath.Length - 1]) > 0)
                        rowPath[rowPath.Length - 1] = (int.Parse(rowPath[rowPath.Length - 1]) - 1).ToString();
                }
            }
            #endregion //Pending added and deleted rows

            int rpLength = rowPath.Length;
            UltraGridRow row = null;


            // A nested path cannot resolve when the grid has no top-level rows, so null is
            // returned early.
            if (DisplayLayout.Rows.Count == 0 && rpLength > 1)
            {
                return null;
            }

            // int.Parse throws a FormatException if a path element is not numeric.
            int index = int.Parse(rowPath[0]);

            // A single-element path with fParent set leaves row null, because a top-level row has
            // no parent row.
            if (rpLength > 1 || !fParent)
            {
                row = this.DisplayLayout.Rows[index];
            }

            // Walks down the child collections one level per element. With fParent set it stops
            // one level short and returns the parent. For example, ["2","1","3"] gives
            // Rows[2].Rows[1].Rows[3], or Rows[2].Rows[1] with fParent. The walk also ends early
            // if a level yields null.
            for (int j = 1, k = (rpLength - (fParent ? 1 : 0)); j < k; j++)
            {
                if (row == null)
                {
                    break;
                }

                row = row.Rows[int.Parse(rowPath[j])];
            }

            return row;
        }

        /// <summary>
        /// This method is intended strictly for infragistics internal use, documentation is provided for informational purposes only.
        /// </summary>
        /// <persistenceMode>Attribute</persistenceMode>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal UltraGridRow ResolveRowPath(string rowID, string levelAttribute, bool fParent)
        {
            // Appending the level attribute after character code 5 makes ExtractRowPath use the
            // explicit path. Without it, the row id itself is parsed.
            if (levelAttribute != null)
            {
                rowID = rowID + (char)5 + levelAttribute;
            }
            return ResolveRowPath(ExtractRowPath(rowID), fParent);
        }

        #endregion

        #endregion Row Path Methods

        #region Row Adding/Deleting Methods

        /// <summary>
        /// This method is obsolete and should not be used for future development
        /// </summary>
        /// <persistenceMode>Attribute</persistenceMode>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete and should not be used for future development")]
        public XmlNode SortPendingDeletions(XmlNode varAr)
        {
            // Bubble-sorts the DeletedRows child nodes so that deeper paths come first and
            // equal-depth paths run in descending index order. Removing them in that order leaves
            // the indexes of rows still waiting to be deleted unchanged. For example, "0_1", "0",
            // "0_3" become "0_3", "0_1", "0". A node with any other name makes the method return
            // null.
            if (varAr != null && varAr.Name.Equals("DeletedRows"))
            {
                XmlNodeList nl = varAr.ChildNodes;

                // Passes repeat until one makes no swap. Lists with zero or one node skip sorting
                // entirely.
                for (bool sorted = true; sorted && nl.Count > 1; )
                {
                    sorted = false;
                    for (int i = 0, j = nl.Count - 1; i < j; i++)
                    {
                        // The optional level attribute is appended after character code 5, just as
                        // the string overload of ResolveRowPath does.
                        string[] pathOne = this.ExtractRowPath(
                            nl[i].Name +
                            (nl[i].Attributes["level"] != null ? (char)5 + nl[i].Attributes["level"].Value : string.Empty));

                        string[] pathTwo = this.ExtractRowPath(
                                nl[i + 1].Name +
                                (nl[i + 1].Attributes["level"] != null ? (char)5 + nl[i + 1].Attributes["level"].Value : string.Empty));

                        if (pathOne.Length < pathTwo.Length)
                        {
                            sorted = true;
                            // ChildNodes is a live list, so after RemoveChild the position nl[i]
                            // holds the following node. Inserting after it swaps the two
                            // neighbours.
                            XmlNode xn = varAr.RemoveChild(nl[i]);
                            varAr.InsertAfter(xn, nl[i]);
                        }
                        else if (pathOne.Length == pathTwo.Length)
                        {
                            for (int path = 0; path < pathOne.Length; path++)
                            {
                                // Equal-depth paths are compared level by level, and the first
                                // differing level decides. An ascending pair is swapped, and a
                                // descending pair stops the comparison.
                                int iOne = int.Parse(pathOne[path]);
                                int iTwo = int.Parse(pathTwo[path]);

                                if (iOne < iTwo)
                                {
                                    sorted = true;
                                    XmlNode xn = varAr.RemoveChild(nl[i]);
                                    varAr.InsertAfter(xn, nl[i]);
                                    break;
                                }
                                else if (iOne > iTwo)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
                varAr = null;

            return varAr;
        }

        /// <summary>
        /// This method is obsolete and should not be used for future development
        /// </summary>
        /// <persistenceMode>Attribute</persistenceMode>
		[EditorBrowsable(EditorBrowsableState.Never)]	
        [Obsolete("This method is obsolete and should not be used for future development")]
        public bool ApplyPendingDeletion(UltraGridRow row)
        {
            // The row is marked Deleted before the events fire so handlers see that state. The
            // earlier state is restored if either handler cancels.
            DataChanged oldDataChanged = row.DataChanged;
            row.DataChanged = DataChanged.Deleted;

            bool fCancelAction = false;

            // OnDeleteRow is raised first with -1, and OnDeleteRowBatch only runs when the first
            // handler did not cancel.
            fCancelAction = OnDeleteRow(row, -1);

            if (!fCancelAction)
                fCancelAction = OnDeleteRowBatch(row, -1);

            if (!fCancelAction)
            {
                // The active row, the active cell and the selection entry are cleared before
                // removal so the layout no longer points at a detached row.
                if (row == this.DisplayLayout.ActiveRow)
                    this.DisplayLayout.ActiveRow = null;

                if (this.DisplayLayout.ActiveCell != null && this.DisplayLayout.ActiveCell.Row == row)
                    this.DisplayLayout.ActiveCell = null;

                if (this.DisplayLayout.SelectedRows.Contains(row))
                    this.DisplayLayout.SelectedRows.Remove(row);

                row.ParentCollection.Remove(row);
            }
            else
                row.DataChanged = oldDataChanged;

            // Returns true when the row was removed and false when a handler cancelled the
            // deletion.
            return !fCancelAction;
        }

        /// <summary>
        /// This method is intended strictly for infragistics internal use, documentation is provided for informational purposes only.
        /// </summary>
        /// <persistenceMode>Attribute</persistenceMode>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete and should not be used for future development")]
        public UltraGridRow ApplyPendingInsertion(UltraGridRow row, bool insOverride, int insIndex)
        {
            // A null row means the new row goes into the top-level collection.
            RowsCollection rows = null;

            bool addAsGridRow = false;

            if (row == null)
                rows = DisplayLayout.Rows;
            else
            {
                if (this.DisplayLayout.Pager.AllowPaging)
                {
                    // With paging, a top-level row is treated as an insert position rather than a
                    // parent when the last resolved rowPath had one element and the row lies
                    // beyond the current page. For example, with internal management, page 2 and
                    // size 10, this means Index > 19. Without internal management the limit is
                    // PageSize - 1.
                    addAsGridRow = ((row.Band.Index == 0) &&
                        (this.rowPath != null && this.rowPath.Length == 1) &&
                        ((this.DisplayLayout.EnableInternalRowsManagement && row.Index > this.DisplayLayout.Pager.CurrentPageIndex * DisplayLayout.Pager.PageSize - 1) ||
                        (!this.DisplayLayout.EnableInternalRowsManagement && row.Index > this.DisplayLayout.Pager.PageSize - 1)));
                }

                if (addAsGridRow)
                {
                    rows = DisplayLayout.Rows;
                }
                else
                {
                    // Otherwise the row is the parent: it is expanded, and the new row goes into
                    // its child collection.
                    row.Expanded = true;
                    rows = row.Rows;
                }
            }

            // The new row follows the layout's view-state tracking, and it joins its collection
            // before its band and cells are set.
            UltraGridRow newRow = new UltraGridRow(DisplayLayout.IsTrackingViewState);

            newRow.setParentCollection(rows);

            try
            {
                // The child collection of the new row gets the next band when one exists. A
                // NullReferenceException here, such as from a collection without a band, is
                // rethrown as an InvalidOperationException with a localized message.
                if (rows.Band.Index < DisplayLayout.Bands.Count - 1)
                {
                    newRow.Rows.Band = this.DisplayLayout.Bands[
                        rows.Band.Index + 1];
                }
            }
            catch (NullReferenceException)
            {
                throw new System.InvalidOperationException(
                    string.Format(SR.GetString("LE_InsertIntoNullBand"),
                    SR.GetString("Band"), DisplayLayout.Bands.Count));
            }

            // One cell is created per column of the band. Each cell is added to the row before
            // cell.Column is read for its default value, and it is flagged as changed so the new
            // values count as edits.
            for (int i = 0, j = rows.Band.Columns.Count; i < j; i++)
            {
                UltraGridCell cell = new UltraGridCell();
                newRow.Cells.Add(cell);
                cell.Value = cell.Column.DefaultValue;
                cell.DataChanged = true;
            }

            newRow.DataChanged = DataChanged.Added;
            // This reads as (addAsGridRow && row != null) || insOverride. An index of -1 inserts
            // at the position of the given row; otherwise the new row is appended.
            if (addAsGridRow && row != null || insOverride)
            {
                rows.Insert(insIndex == -1 ? row.Index : insIndex, newRow);
            }
            else
            {
                rows.Add(newRow,true,false);
            }

            bool fCancelAction = false;

            // The index is captured before the events so the code can tell whether a handler
            // changed the collection.
            int newRowIndex = newRow.Index;
            fCancelAction = OnAddRow(newRow);

            if (!fCancelAction)
                fCancelAction = OnAddRowBatch(newRow);
            // A cancelled insert removes the row and returns null. If a different row now sits at
            // the captured index, the pending-added pairs are dropped and that row is returned
            // instead.
            if (fCancelAction)
            {
                rows.Remove(newRow);
                newRow = null;
            }
            else if(rows[newRowIndex] != newRow)
            {
                //The row was deleted in OnAddRow() or OnAddRowBatch()
                this.addedRowsLevels.Clear();
                newRow = rows[newRowIndex];
            }

            return newRow;
        }

        /// <summary>
        /// Obsolete method
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        [Obsolete("Obsolete method")]
        private UltraGridRow ApplyPendingInsertion(UltraGridRow row)
        {
            // Inserts without an override at index -1 and turns an InvalidOperationException into
            // a null result.
            try
            {
                return this.ApplyPendingInsertion(row, false, -1);
            }
            catch (System.InvalidOperationException)
            {
                return null;
            }
        }

        #endregion Row Adding/Deleting Methods

		#region IPostBackDataHandler Members
        /// <summary>
        /// This method is intended strictly for infragistics internal use, documentation is provided for informational purposes only.
        /// </summary>
        /// <persistenceMode>Attribute</persistenceMode>
        public virtual void RaisePostDataChangedEvent()
		{
            // Posted state changes are applied first so the selection collections reflect the
            // postback. Those collections are then compared with the snapshots taken earlier.
            this.ProcessChanges(this.DisplayLayout.StateChanges, true);
			
            // Change is detected by count only: a different selection with the same count is not
            // flagged here. These checks only ever set the flags to true.
            if ( (oldSelRows == null && this.DisplayLayout.SelectedRows.Count > 0) ||
                 (oldSelRows != null && oldSelRows.Count != this.DisplayLayout.SelectedRows.Count) )
                this.selRowsChanged = true;

            if ( (this.oldSelCells == null && this.DisplayLayout.SelectedCells.Count > 0) ||
                 (this.oldSelCells != null && this.oldSelCells.Count != this.DisplayLayout.SelectedCells.Count) )
                this.selCellsChanged = true;

            if ( (this.oldSelCols == null && this.DisplayLayout.SelectedColumns.Count > 0) ||
                 (this.oldSelCols != null && this.oldSelCols.Count != this.DisplayLayout.SelectedColumns.Count) )
                this.selColsChanged = true;

            // Columns, then cells, then rows are reported. When a handler returns true, the posted
            // selection is cleared and the earlier selection is reapplied.
            if (this.selColsChanged)
            {
                if (OnSelectedColumnsChange(this.DisplayLayout.SelectedColumns))
                {
                    this.DisplayLayout.SelectedColumns.Clear();

                    if (this.oldSelCols != null)
                    {
                        foreach (UltraGridColumn col in this.oldSelCols)
                        {
                            col.Selected = true;
                        }
                    }
                }
            }

            if (this.selCellsChanged)
            {
                if (OnSelectedCellsChange(this.DisplayLayout.SelectedCells))
                {
                    this.DisplayLayout.SelectedCells.Clear();

                    if (this.oldSelCells != null)
                    {
                        foreach (UltraGridCell cell in this.oldSelCells)
                        {
                            cell.Selected = true;
                        }
                    }
                }
            }

            if (this.selRowsChanged)
            {
                if (OnSelectedRowsChange(this.DisplayLayout.SelectedRows))
                {
                    this.DisplayLayout.SelectedRows.Clear();

                    if (this.oldSelRows != null)
                    {
                        foreach (UltraGridRow row in this.oldSelRows)
                        {
                            row.Selected = true;
                        }
                    }
                }
            }

            // The update event fires last, after all selection events, and only when gridUpdated
            // is set.
            if (this.gridUpdated)
                OnUpdateGrid(this);
		}

		#endregion
       
		#region Update
        internal bool IsDesign 
        { 
            get 
            {
                // Returns true when either the grid's own site or the page's site is in design
                // mode. Without any site, as at run time, it returns false.
                if (
                    (this.Site != null && this.Site.DesignMode) ||
                    (this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode)
                    ) 
                {
                    return true;
                }
            
                return false; 
            } 
        }
		#endregion Update

		#region Exporter

        /// <summary>
        /// Method used for Exporting a UltraWebGrid to a file.
        /// </summary>
        /// <param name="exporter">The <see cref="IUltraGridExporter"/> object that will be used for the export.</param>
        /// <persistenceMode>Attribute</persistenceMode>
		[EditorBrowsable(EditorBrowsableState.Never)]	
        public void Export(IUltraGridExporter exporter)
        {
			// Footer formulas are readied before BeginExport so footer values can be read during
			// traversal. EndExport receives true when the row traversal returned false.
			if (exporter == null)
                throw new ArgumentNullException(SR.GetString("LE_NullExporterObject"));

            this.ReadyFooterFormulas();

            exporter.BeginExport(this.DisplayLayout, this.Rows);

            bool fCancel = !this.Rows.InternalTraverseRowsHelper(exporter);

            exporter.EndExport(fCancel);
        }
        #endregion Exporter
		#region IResolveStyles Members

		/// <summary>
		/// Cell and column styles are delegated to the Resolver property. The Context member below
		/// uses the resolver field directly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]GridItemStyle IResolveStyles.Resolve(Infragistics.WebUI.UltraWebGrid.UltraGridCell cell)
		{
			return this.Resolver.Resolve(cell);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]GridItemStyle IResolveStyles.Resolve(Infragistics.WebUI.UltraWebGrid.UltraGridColumn column)
		{
			return this.Resolver.Resolve(column);
		}

	
		/// <summary>
		/// Without a resolver, reads return StyleContext.Default and writes are ignored.
		/// </summary>
		StyleContext IResolveStyles.Context
		{
			get
			{
				if (this.resolver != null)
					return this.resolver.Context;
				else
					return StyleContext.Default;
			}

			set
			{
				if (this.resolver != null)
					this.resolver.Context = value;
			}
		}
		#endregion IResolveStyles Members

        #region UltraCalcManager support

        // Used by FormulaRef and FormulaTargetRef to clear their caches when a child
        // value has been dirtied.
        // 
        internal void OnCalcReferenceDirtied(object sender, UltraCalcReferenceEventArgs e)
        {
            // The handler acts only on references that belong to this grid. Unanchored references
            // are unwrapped first so the type checks see the underlying reference.
            IUltraCalcReference reference = e.Reference;

            // Handle unanchored references
            if (reference is RefUnAnchored)
                reference = ((RefBase)(RefUnAnchored)reference).WrappedReference;

            // Does this reference belong to this grid?
            if (reference is UltraWebGridRefBase && this == ((UltraWebGridRefBase)reference).Grid)
            {
                // yep. Is it the Formula reference?
                if (reference is FormulaRefBase)
                {
                    // increment the dirty counter
                    FormulaRefBase formulaRef = (FormulaRefBase)reference;
                    formulaRef.valueDirtyCounter++;
                }
                // or is it a target reference
                else if (reference is FormulaTargetRefBase)
                {
                    // get reference to the container & supporting object
                    FormulaTargetRefBase formulaTargetRef = (FormulaTargetRefBase)reference;
                    // Setting the target's verified counter one below the formula's dirty counter
                    // makes the two differ, so the target counts as stale. For example, a formula
                    // counter of 5 sets the target to 4.
                    FormulaRefBase formulaRef = formulaTargetRef.ContainingFormulaRef;

                    // tickle the verified counter
                    if (formulaRef != null) formulaTargetRef.verifiedValueDirtyCounter = formulaRef.valueDirtyCounter - 1;
                }
            }
        }

        private void ReadyFooterFormulas()
        {
            // Reads HasActiveFormula on every footer across all bands and discards the value.
            // Export calls this only so that each getter has run before traversal.
            for( int i = 0, bandsCount = this.Bands.Count; i < bandsCount; i++ )
            {
                ColumnsCollection cols = this.Bands[i].Columns;
                for ( int j = 0, colCount = cols.Count; j < colCount; j++ )
                {
                    UltraGridColumn col = cols[j];
                    if (col.HasFooter)
                    {
                        ColumnFooter footer = col.Footer;
                        bool dummy = footer.HasActiveFormula;
                    }
                }
            }
        }
        
        internal void RegisterWithCalcManager()
        {
            // Work happens only when calcManager differs from the manager last registered to. The
            // old registration is removed first, and then the dirty event, the participant and the
            // root reference are added to the new manager.
            if (this.lastCalcManagerGridRegisteredTo != calcManager)
            {
                UnRegisterFromCalcManager();

                try
                {
                    if (this.calcManager != null)
                    {
                        calcManager.CalcEngineDirtyValue += new UltraCalcReferenceEventHandler(OnCalcReferenceDirtied);
                        calcManager.AddParticipant(this);

                        IUltraCalcReference rootRef = ((IUltraCalcParticipant)this).RootReference;
                        if (rootRef != null)
                            calcManager.AddReference(rootRef);
                    }
                    
                    // The layout is rehooked with lastCalcManagerGridRegisteredTo, which
                    // UnRegisterFromCalcManager has just set to null.
                    if (this.DisplayLayout != null)
                        this.DisplayLayout.RehookWithCalcManager(this.lastCalcManagerGridRegisteredTo);
                }
                finally
                {
                    // The finally block records the current manager even when registration throws,
                    // so the same manager is not retried on the next call. A null manager is
                    // recorded as well.
                    this.lastCalcManagerGridRegisteredTo = calcManager;
                }
            }
        }

        internal void UnRegisterFromCalcManager()
        {
            // Runs only when a registration is recorded. The dirty handler is removed from the
            // calcManager field, while the root reference and the participant are removed from the
            // manager last registered to.
            if (this.lastCalcManagerGridRegisteredTo != null)
            {
                IUltraCalcReference rootRef = ((IUltraCalcParticipant)this).RootReference;

                try
                {
                    calcManager.CalcEngineDirtyValue -= new UltraCalcReferenceEventHandler(OnCalcReferenceDirtied);

                    if (rootRef != null)
                        lastCalcManagerGridRegisteredTo.RemoveReference(rootRef);

                    lastCalcManagerGridRegisteredTo.RemoveParticipant(this);
                }
                finally
                {
                    // The record is cleared even if removal throws, so a later
                    // RegisterWithCalcManager call will register again.
                    this.lastCalcManagerGridRegisteredTo = null;
                }
            }
        }

        private void FindCalcManagerAndRegisterWithIt(Control container)
        {
            // Searches the direct children of container for a control whose type name ends in
            // "UltraWebCalcManager". The first match is assigned through the CalcManager setter;
            // otherwise the search moves to the parent until it runs out of parents.
            if (container != null)
            {
                ControlCollection ctlCollection = container.Controls;
                bool found = false;

                for (int i = 0, count = ctlCollection.Count; i < count; i++)
                {
                    Control ctl = ctlCollection[i];
                    Type ctlType = ctl.GetType();

                    if (ctlType.Name.EndsWith("UltraWebCalcManager"))
                    {
                        // The as cast gives null when the matched control does not implement
                        // IUltraCalcManager.
                        this.CalcManager = ctl as IUltraCalcManager;
                        found = true;
                        break;
                    }
                }

                // If none, recursively try our parent
                if (!found)
                {
                    container = container.Parent;
                    FindCalcManagerAndRegisterWithIt(container);
                }
            }
        }

        private void FindCalcManagerAndRegisterWithIt()
        {
            // At design time the site's container components are scanned by full type name. With
            // no break in the loop, the last match wins. At run time the search starts at the
            // grid's parent.
            if (this.IsDesign)
            {
                foreach (IComponent component in this.Site.Container.Components)
                {
                    if (component.GetType().FullName.EndsWith("UltraWebCalcManager"))
                    {
                        this.CalcManager = component as IUltraCalcManager;
                    }
                }
            }
            else
            {
                FindCalcManagerAndRegisterWithIt(this.Parent);
            }
        }

        /// <summary>
        /// Property: CalcManager
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUltraCalcManager CalcManager
        {
            get 
            { 
                return calcManager;
            }
            set 
            {
                // Setting the same manager does nothing. A new value unregisters from the old one
                // and registers right away unless the grid is still initializing.
                if (this.calcManager != value)
                {
                    UnRegisterFromCalcManager();
                    this.calcManager = value;

                    if (!this.Initializing)
                        RegisterWithCalcManager();
                }
            }
        }

        private bool Initializing
        {
            get
            {
                // Initializing is the inverse of bInitialized.
                return !this.bInitialized;
            }
        }

        // this is an optimization. If we create our UltraCalcRefs at rendertime (since we are not
        // always going to be in formula mode), it can cause ViewState issues when the formula is
		// accessed via the OnFormulaChanged event, because that occurs after trackviewstate is off.
        // Besides, it serves no purpose to rebuild the references repeatedly for Add/Removed
        // items of the collections. Therefore, we have had the UltraWebGrid constructor Add itself to
        // the calc manager (before .InitializeLayout is raised). Then, programmatic changes 
        // to the grid will back the references in memory and/or in viewstate.
        // 
        // The UltraCalcManager.RecreateReferences calls this method to reset any UltraCalcRefs
        // that it does not recreate automatically.
        void IUltraCalcParticipant.RecreateReference()
        {
            // Being called in the GridLayout c'tor!
            if (this.lo != null && !this.isDisposing)
            {
                // Skipped while lo is null or the grid is disposing; otherwise the layout rebuilds
                // its own calc reference.
                this.DisplayLayout.RecreateCalcReference();
            }
        }

        // Called to update the UltraCalcManager Dependency Tree
        IUltraCalcReference IUltraCalcParticipant.RootReference
        {
            get 
            {
                // The layout can be null in two scenarios:
                // 1) the grid is programmatically created at rendertime and 
                // 2) when the grid is data bound
                if (this.DisplayLayout == null)
                    return null;

                // The layout's reference is the root that RegisterWithCalcManager adds and
                // UnRegisterFromCalcManager removes.
                return this.DisplayLayout.CalcReference;
            }
        }

        // to stop settings from being written
        bool IUltraCalcParticipant.SuppressCalcSettings
        {
            get 
            {
                // Uses the runtime type, so subclasses are judged by their actual type. It returns
                // false only for a type whose full name starts with "Infragistics.WebUI" and ends
                // with "WebCombo", and true for the grid itself.
                string name = this.GetType().FullName;

                if (name.StartsWith("Infragistics.WebUI") && name.EndsWith("WebCombo"))
                    return false;

                return true;
            }
        }

        private ReferenceNode[] GetChildBandDesignerReferences(UltraGridBand childBand)
        {
            // Adds one node per column of the band, built with true. If a later band exists, a
            // node for that band is added, built with false, holding its own nodes from a
            // recursive call. The recursion ends at the last band. For example, three bands nest
            // band 1's columns with band 2 and its columns.
            ArrayList references = new ArrayList();
            ColumnsCollection cols = childBand.Columns;

            for (int i = 0, columnCount = cols.Count; i < columnCount; i++)
            {
                UltraGridColumn col = cols[i];
                references.Add(new ReferenceNode(col.CalcReference, null, true));
            }

            BandsCollection bands = this.DisplayLayout.Bands;
            if (childBand.Index < bands.Count - 1)
            {
                UltraGridBand childChildBand = this.DisplayLayout.Bands[childBand.Index + 1];
                references.Add(new ReferenceNode(childChildBand.CalcReference, GetChildBandDesignerReferences(childChildBand), false));
            }

            return (ReferenceNode[])references.ToArray(typeof(ReferenceNode));
        }

        /// <summary>
        /// Called by UltraCalc to obtain data for the Designer GUI
        /// </summary>
        /// <value>A ReferenceNode corresponding to the children for this IUltraCalcParticipant</value>
        ReferenceNode IUltraCalcParticipant.GetDesignerReferences(IFormulaProvider formulaProvider)
        {
            ReferenceNode refNode = null;

            // Columns and footers build their own nodes. Otherwise the tree comes from the bands:
            // one band uses UltraGridColumn.GetReferenceNode, several bands nest the child band
            // trees under band 0, and no bands leave the result null.
            if (formulaProvider is UltraGridColumn)
            {
                refNode = ((UltraGridColumn)formulaProvider).GetDesignerReferences();
            }
            else if (formulaProvider is ColumnFooter)
            {
                refNode = ((ColumnFooter)formulaProvider).GetDesignerReferences();
            }
            else if (this.DisplayLayout != null)
            {
                // The row anchored layout portion (this.DisplayLayout.RootReference) does not permits application references 
                BandsCollection bands = this.DisplayLayout.Bands;
                if (bands.Count == 1)
                {
                    refNode = UltraGridColumn.GetReferenceNode(bands[0]);
                }
                else if (bands.Count > 1)
                {
                    refNode = new ReferenceNode(
                        bands[0].CalcReference, GetChildBandDesignerReferences(bands[0]), false);
                }
            }

            // this reference is needed for the dependency tree for the designer
            if (refNode != null && this.DisplayLayout != null && this.DisplayLayout.CalcReference != null)
            {
                // A non-null node is wrapped under a node for the layout's reference when that
                // reference exists.
                ReferenceNode layoutNode = new ReferenceNode();
                layoutNode.Reference = this.DisplayLayout.CalcReference;
                layoutNode.ChildReferences = new ReferenceNode[] { refNode };
                refNode = layoutNode;
            }
            return refNode;
        }

        #endregion // UltraCalcManager support
		#region Indexers
        /// <summary>
        /// Retrieves an UltraGridRow with a certain path in the grid
        /// </summary>
        /// <param name="index">A string containing the hierarchical path to the desired UltraGridRow, i.e. "2_1_3"</param>
        /// <returns>The UltraGridRow corresponding to the provided list index</returns>
        internal UltraGridRow GetRowFromListIndex(string index)
        {
            // The underscore path is resolved entirely by the top-level rows collection.
            return this.Rows.GetRowFromPath(index);
        }
		#endregion Indexers

		#region INavBarEditable Members
        internal void RaiseComponentChanged()
        {
            // The flag blocks re-entry, so a change notification that leads back here is ignored
            // while one is in progress.
            if (insideOfRaiseComponentChange)
                return;

            insideOfRaiseComponentChange = true;

            // Reports the whole DisplayLayout property as changed, with null old and new values.
            PropertyDescriptor propDescriptor = TypeDescriptor.GetProperties(this)["DisplayLayout"];
            RaiseComponentChanged(propDescriptor, (object)null, (object)null);

            insideOfRaiseComponentChange = false;
        }

        internal void RaiseComponentChanged(PropertyDescriptor prop, object oldValue, object newValue)
		{
            // Notification only happens in design mode with a site, where the component change
            // service is taken from that site.
            if (false == this.IsDesign ||
                null == this.Site)
            {
                return;
            }

		    IComponentChangeService service = this.Site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

            service.OnComponentChanged(this, prop, oldValue, newValue);
        }
        #endregion
    }	
}
