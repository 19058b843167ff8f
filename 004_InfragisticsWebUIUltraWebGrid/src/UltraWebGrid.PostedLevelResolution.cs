/*
 * Turns posted-back client strings into grid objects and applies client state on the server.
 * Underscore-separated index paths such as "2_0_5" are walked from the top-level rows down through
 * child rows, with an offset for internal paging or virtual load-on-demand and optional data keys
 * tried before plain indices, to find a row, cell, column or child row collection. SetCellValue
 * converts posted text into the cell's column data type, with null and checkbox handling and a
 * value-list lookup for drop-down columns. ApplyPostBackAttribute and GetChangedPostBackValue read
 * the child nodes of the first node in the shared _valueXml document to expand or collapse rows
 * and to find the changed value of a cell in a given column.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Xml;
	using System.Security.Policy;
	using System.Globalization;
	using System.Security.Permissions;
	using System.Security.Cryptography;

	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Design;
	
	/// <summary>
	/// The UltraWebGrid class is the main class for the UltraWebGrid Web Form Editor control. It
	/// provides property and methods that allow you to format grid elements as well as specify layout.
	/// </summary>
	public partial class UltraWebGrid : BaseDataList, 
								IPostBackDataHandler, 
								IPostBackEventHandler, 
								IUltraLicensedComponent, 
								INamingContainer,
								IGetClientSideEvents, 
								IPlugInConsumer, 
								IProvideDesignTimeHtml, 
								ICanEditNavBar,
								Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization,
								Infragistics.WebUI.CalcEngine.IUltraCalcParticipant,
								IResolveStyles, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
	{
	#region ResolveRowLevel(string level, string[] dataKeys)
		/// <summary>
		/// Resolves a data row level that is supplied in server control parameter collection
		/// </summary>
		internal UltraGridRow ResolveRowLevel(string level, string[] dataKeys)
		{
			string[] levels;
			UltraGridRow row;
			int i;
			UltraGridRow _row;

			// Each underscore-separated part is a row index at one depth: "2_0_3" means top-level
			// row 2, its child 0, then that child's child 3.
			levels = level.Split('_');

			// Need to guard this in case only the bands were specified
			if (dataKeys != null && levels.Length != dataKeys.Length)
				dataKeys = null;

			row = null;
			if (dataKeys != null)
				row = this.Rows.FromDataKey(dataKeys[0].Split(','));

			if (row == null)
			{
				// int.Parse throws on a non-numeric part, so a malformed path raises an exception
				// rather than returning null.
				int rowNum = int.Parse(levels[0]);
				// The posted index is relative to the page shown on the client. With internal
				// paging on page 3 of size 20, index 5 becomes 5 + 2 * 20 = 45; with virtual
				// load-on-demand and rowToStart 100, index 105 becomes 5.
				if (this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.EnableInternalRowsManagement && !this.DisplayLayout.Pager.AllowCustomPaging && this.DisplayLayout.Pager.CurrentPageIndex > 1)
				    rowNum += ((this.DisplayLayout.Pager.CurrentPageIndex - 1) * this.DisplayLayout.Pager.PageSize);
				else
				if (this.DisplayLayout.XmlLoadOnDemandType == XmlLoadOnDemandType.Virtual && this.rowToStart > 0)
					rowNum -= this.rowToStart;
				row = DisplayLayout.Rows[rowNum];

			}
			// Each remaining part walks one level deeper, and the loop stops early once a level
			// yields no row.
			for (i = 1; i < levels.Length && row != null; i++)
			{
				//   _ODL_
				if (dataKeys != null)
				{
					// A matching data key wins over the posted index at this depth; when no row
					// matches the key, the index is used instead.
					_row = row.Rows.FromDataKey(dataKeys[i].Split(','));
					if (_row != null)
					{
						row = _row;
						continue;
					}
				}
				//  _ODL_ END
				row = row.Rows[int.Parse(levels[i])];
			}
			if (row == null)
			{
				return null;
			}
			return row;
		}
		#endregion

		#region ResolveCellLevel(string level)
		/// <summary>
		/// Resolves a data cell object by row collections passed through a
		/// sting like this: 0_0_0_10 where the last number is the column number and
		/// all other values the row path 
		/// </summary>
		internal UltraGridCell ResolveCellLevel(string level)
		{
			// Without a data key, the cell is found from the posted indices alone.
			return ResolveCellLevel(level, null);
		}
		internal UltraGridCell ResolveCellLevel(string level, string dataKey)
		{
			string[] levels, dataKeys;
			UltraGridRow row;
			int i;
			UltraGridRow _row;

			// The last part is the column index and all earlier parts form the row path, so
			// "0_2_7" is cell 7 of child row 2 of top-level row 0.
			levels = level.Split('_');
			#region << _ODL_ >>
			dataKeys = null;
			if (!IsNullOrEmpty(dataKey))
			{
				dataKeys = dataKey.Split('\u0004');
				if (dataKeys.Length != levels.Length-1)
					dataKeys = null;
			}
			row = null;
			if (dataKeys != null)
				row = this.Rows.FromDataKey(dataKeys[0].Split(','));
			#endregion

			if (row == null)
			{
				// The top-level index gets the same paging or virtual-scrolling adjustment as in
				// ResolveRowLevel.
				int rowNum = int.Parse(levels[0]);
				if (this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.EnableInternalRowsManagement && !this.DisplayLayout.Pager.AllowCustomPaging && this.DisplayLayout.Pager.CurrentPageIndex > 1)
				    rowNum += ((this.DisplayLayout.Pager.CurrentPageIndex - 1) * this.DisplayLayout.Pager.PageSize);
				else
				if (this.DisplayLayout.XmlLoadOnDemandType == XmlLoadOnDemandType.Virtual && this.rowToStart > 0)
					rowNum -= this.rowToStart;
				row = DisplayLayout.Rows[rowNum];
			}
			// The loop ends before the last part because that part names the column, not a row.
			for (i = 1; i < levels.Length-1 && row != null; i++)
			{
				//   _ODL_
				if (dataKeys != null)
				{
					_row = row.Rows.FromDataKey(dataKeys[i].Split(','));
					if (_row != null)
					{
						row = _row;
						continue;
					}
				}
				//  _ODL_ END
				row = row.Rows[int.Parse(levels[i])];
			}
			// A group-by row has no data cells to address, so it yields null instead of a cell.
			if (row == null || row is GroupByRow)
			{
				return (null);
			}
			// The column part is parsed only at the end, once the owning row is known.
			return (row.Cells[int.Parse(levels[levels.Length - 1])]);
		}
		#endregion

		#region ResolveColumnLevel(string level)
		/// <summary>
		/// Resolves a data column by band number _ column number
		/// </summary>
		internal UltraGridColumn ResolveColumnLevel(string level)
		{
			string[] levels;
			int bandIndex, columnIndex;

			levels = level.Split('_');
			// The first part is the band index and the second the column index within that band,
			// so "1_4" is column 4 of band 1.
			bandIndex = int.Parse(levels[0]);
			columnIndex = int.Parse(levels[1]);
			// Out-of-range indices give null rather than an exception; negative indices are not
			// checked here.
			if (bandIndex < this.Bands.Count && columnIndex < this.Bands[bandIndex].Columns.Count)
			{
				return (DisplayLayout.Bands[(int.Parse(levels[0]))].Columns[(int.Parse(levels[1]))]);
			}
			return (null);
		}
		#endregion

		#region ResolveRowsCollection(string rowLevel)
		/// <summary>
		/// Without a data key, the collection is found from the posted indices alone.
		/// </summary>
		internal RowsCollection ResolveRowsCollection(string rowLevel)
		{
			return ResolveRowsCollection(rowLevel, null);
		}
		
		internal RowsCollection ResolveRowsCollection(string rowLevel, string dataKey)
		{
			string[] levels, dataKeys;
			UltraGridRow row;
			int i;
			UltraGridRow _row;

			// The last part indexes into the returned collection and is not used here, so "2_0_7"
			// returns the child rows of row 0 under top-level row 2.
			levels = rowLevel.Split('_');
			if (levels.Length == 1)
			{
				// A single part means a top-level row, whose collection is the grid's top-level
				// rows.
				return DisplayLayout.Rows;
			}

			#region << _ODL_ >>
			dataKeys = null;
			if (!IsNullOrEmpty(dataKey))
			{
				dataKeys = dataKey.Split('\u0004');
				// As in ResolveCellLevel, keys must number one fewer than the parts, since the
				// last part has no row to key.
				if (dataKeys.Length != levels.Length-1)
					dataKeys = null;
			}
			row = null;
			if (dataKeys != null)
				row = this.Rows.FromDataKey(dataKeys[0].Split(','));
			#endregion

			if (row == null)
			{
				int rowNum = int.Parse(levels[0]);
				// The paging offset and rowToStart are applied as in the row and cell resolvers.
				if (this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.EnableInternalRowsManagement && !this.DisplayLayout.Pager.AllowCustomPaging && this.DisplayLayout.Pager.CurrentPageIndex > 1)
				    rowNum += ((this.DisplayLayout.Pager.CurrentPageIndex - 1) * this.DisplayLayout.Pager.PageSize);
				else
				if (this.DisplayLayout.XmlLoadOnDemandType == XmlLoadOnDemandType.Virtual && this.rowToStart > 0)
					rowNum -= this.rowToStart;
				row = DisplayLayout.Rows[rowNum];
			}
			// Only the parts before the last are walked, ending at the row that owns the
			// collection.
			for (i = 1; i < levels.Length-1 && row != null; i++)
			{
				//   _ODL_
				if (dataKeys != null)
				{
					_row = row.Rows.FromDataKey(dataKeys[i].Split(','));
					if (_row != null)
					{
						row = _row;
						continue;
					}
				}
				//  _ODL_ END
				row = row.Rows[int.Parse(levels[i])];
			}
			if (row == null)
			{
				return null;
			}

			// The child rows of the resolved row are returned, not the row itself.
			return row.Rows;
		}
		#endregion

		#region SetCellValue
		/// <summary>
		/// Stores posted text in a cell by converting it to the column's data type with the given
		/// culture, and returns false when conversion fails.
		/// </summary>
		private bool SetCellValue(UltraGridCell cell, string cellValue, CultureInfo usCulture)
		{
			// A null value is treated as empty, so it takes the null-text path below.
			if (cellValue == null)
				cellValue = string.Empty;

			// The switch selects on the full name of the column's data type; types not listed fall
			// to the default case.
			switch (cell.Column.DataType.ToString())
			{
				case "System.SByte":
					try
					{
						// Checkbox columns with a numeric type post "true" or "false" in any case,
						// stored as 1 or 0; this break leaves the switch, so the drop-down lookup
						// below still runs.
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (sbyte)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						// Empty text or the column's resolved null text becomes null only when the
						// column allows nulls; otherwise empty text reaches Convert and fails.
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToSByte(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						// Any conversion failure, such as "abc" or "300" for a byte, stores zero
						// and reports failure to the caller.
						cell.Value = sbyte.Parse("0");
						return false;
					}

					break;
				case "System.Int16":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (short)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						// Same null rule as the other numeric cases: empty or null text with
						// AllowNull stores null.
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToInt16(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = short.Parse("0");
						return false;
					}

					break;
				case "System.Int32":
					try
					{
						// Checkbox handling is the same as for the other numeric types, giving 1
						// for "true" and 0 for "false".
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (int)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved))
							&& cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToInt32(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						// On failure the cell is reset to 0 and false is returned, as in the other
						// integer cases.
						cell.Value = int.Parse("0");
						return false;
					}

					break;
				case "System.Int64":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (long)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							// Convert.ToInt64 uses the given culture's number format, so group and
							// decimal separators follow that culture.
							cell.Value = Convert.ToInt64(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = long.Parse("0");
						return false;
					}

					break;
				case "System.Byte":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (byte)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToByte(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						// As in the other integer cases, overflow and format errors both land
						// here.
						cell.Value = byte.Parse("0");
						return false;
					}

					break;
				case "System.UInt16":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (UInt16)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							// Negative text such as "-1" overflows the unsigned type and is caught
							// below.
							cell.Value = Convert.ToUInt16(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = UInt16.Parse("0");
						return false;
					}

					break;
				case "System.UInt32":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (UInt32)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToUInt32(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = UInt32.Parse("0");
						return false;
					}

					break;
				case "System.UInt64":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (UInt64)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToUInt64(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = UInt64.Parse("0");
						return false;
					}

					break;
				// Floating-point types get the same checkbox and null handling as the integer
				// types.
				case "System.Single":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (Single)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToSingle(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						// A failed float conversion stores 0.0 and reports failure.
						cell.Value = Single.Parse("0.0");
						return false;
					}

					break;
				case "System.Double":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (double)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToDouble(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = Double.Parse("0.0");
						return false;
					}

					break;
				case "System.Decimal":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (Decimal)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							// Decimal conversion keeps the posted digits without binary rounding.
							cell.Value = Convert.ToDecimal(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = decimal.Parse("0");
						return false;
					}

					break;
				case "System.Boolean":
					try
					{
						// Boolean columns have no checkbox branch because Convert.ToBoolean
						// already accepts "true" and "false" in any case; text such as "1" throws
						// and stores false.
						if ((cellValue == null || cellValue.Length == 0 || cellValue.Equals(cell.Column.NullTextResolved)) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							cell.Value = Convert.ToBoolean(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = false;
						return false;
					}

					break;
				case "System.Char":
					try
					{
						if (cell.Column.Type == ColumnType.CheckBox)
						{
							if (cellValue.ToLower().Equals("true") || cellValue.ToLower().Equals("false"))
							{
								cell.Value = (char)(cellValue.ToLower().Equals("true") ? 1 : 0);
								break;
							}
						}
						if ((cellValue == null || cellValue.Length == 0 || cellValue == cell.Column.NullTextResolved) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							// Convert.ToChar needs text of exactly one character; longer or empty
							// text throws and is caught.
							cell.Value = Convert.ToChar(cellValue, usCulture);
						}
					}
					catch (System.Exception)
					{
						cell.Value = char.Parse("0");
						return false;
					}

					break;
				case "System.DateTime":
					try
					{
						// For DateTime, only format errors are caught, and on failure the cell
						// keeps its previous value.
						if ((cellValue == null || cellValue.Length == 0 || cellValue == cell.Column.NullTextResolved) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							// DateTime.Parse reads the text with the given culture's date formats.
							cell.Value = DateTime.Parse(cellValue, usCulture);
						}
					}
					catch (System.FormatException)
					{
						return false;
					}

					break;
				case "System.Guid":
					try
					{
						if ((cellValue == null || cellValue.Length == 0 || cellValue == cell.Column.NullTextResolved) && cell.Column.AllowNull)
						{
							cell.Value = null;
						}
						else
						{
							// The Guid constructor does not use the culture; malformed text throws
							// FormatException, and the cell keeps its previous value.
							cell.Value = new Guid(cellValue);
						}
					}
					catch (System.FormatException)
					{
						return false;
					}

					break;
				default:
					// Other types are not converted here; the text goes through the column's
					// ConvertFromBrowserFriendly and is assigned to Text instead of Value.
					if ((cellValue == null || cellValue.Length == 0 || cellValue == cell.Column.NullTextResolved) && cell.Column.AllowNull)
					{
						cell.Value = null;
					}
					else
					{
						cell.Text = cell.Column.ConvertFromBrowserFriendly(cellValue);
					}
					break;
			}

			// For drop-down columns with items, the stored value is replaced by the matching
			// item's own DataValue object.
			if (cell.Column.Type == ColumnType.DropDownList && cell.Column.ValueList != null && cell.Column.ValueList.ValueListItems.Count > 0)
			{
				for (int i = 0; i < cell.Column.ValueList.ValueListItems.Count; i++)
				{
					// An item matches when its data value equals the cell text while the list
					// displays data values, or equals the cell value's string form; the first
					// match wins.
					if (cell.Column.ValueList.ValueListItems[i].DataValue != null
						&& ((cell.Column.ValueList.DisplayStyle == ValueListDisplayStyle.DataValue
						&& cell.Column.ValueList.ValueListItems[i].DataValue.ToString() == cell.Text) 
						|| (cell.Value != null && cell.Column.ValueList.ValueListItems[i].DataValue.ToString() == cell.Value.ToString())))
					{
						cell.Value = cell.Column.ValueList.ValueListItems[i].DataValue;
						break;
					}
				}
			}
			// Success is reported even when no value-list item matched.
			return true;
		}
		#endregion

		#region ApplyPostBackAttribute
		internal void ApplyPostBackAttribute(string attrList)
		{
			// Nothing is applied when there is no posted XML, no attribute list, or while a page
			// change is in progress.
			if (_valueXml != null && _valueXml.ChildNodes.Count > 0 && attrList != null && attrList.Length > 0 && !bInsidePageChange)
			{
				string[] list;

				// The attribute list is a semicolon-separated set of node names to process, such
				// as "ExpandedRows;CollapsedRows".
				list = attrList.Split(';');

				XmlNodeList childNodes;
				
				childNodes = _valueXml.ChildNodes[0].ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					XmlNode node;

					node = childNodes[i];
					for (int x = 0; x < list.Length; x++)
					{
						if (node.Name == list[x])
						{
							// string.IsInterned returns the interned string or null; a null result
							// matches no case, so unknown names are skipped.
							switch (string.IsInterned(list[x]))
							{
								case "ExpandedRows":
								case "CollapsedRows":
									XmlNodeList rns;
									rns = node.ChildNodes;
									for (int j = 0; j < rns.Count; j++)
									{
										string[] rowLevels;
										int rowIndex;
										UltraGridRow row;

										rowLevels = ExtractRowPath(rns[j].Name + (rns[j].Attributes["level"] == null ? "" : "\u0005" + rns[j].Attributes["level"].Value));
										rowIndex = int.Parse(rowLevels[0]);
										// This paging offset applies only when internal rows
										// management is off and the page index is positive; page 3
										// of size 10 turns index 4 into 24.
										if (!DisplayLayout.EnableInternalRowsManagement && this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.Pager.CurrentPageIndex > 0)
											rowIndex += ((this.DisplayLayout.Pager.CurrentPageIndex - 1) * this.DisplayLayout.Pager.PageSize);
										row = DisplayLayout.Rows[rowIndex];
										if (row != null)
										{
											// start from 1 because the top level row was already resolved above
											for (int x1 = 1; x1 < rowLevels.Length; x1++)
											{
												// Each further index selects a child row one level
												// deeper, stopping when a level has no row.
												row = row.Rows[int.Parse(rowLevels[x1])];
												if (row == null)
												{
													break;
												}
											}
											if (row != null)
											{
												if (list[x].Equals("ExpandedRows"))
												{
													if (!row.Expanded)
													{
														// Expanded is set only when OnExpandRow returns
														// false, and rows already expanded are left alone.
														if (!OnExpandRow(row))
															row.Expanded = true;
													}
												}
												else
												{
													// shall collapse
													if (row.Expanded)
													{
														// Collapse follows the same rule: Expanded is
														// cleared only when OnCollapseRow returns false.
														if (!OnCollapseRow(row))
															row.Expanded = false;
													}
												}
											}
										}
									}
									break;
							}
						}
					}
				}
			}
		}
		#endregion

		#region GetChangedPostBackValue
		/// <summary>
		/// Finds the posted change for a cell in the given column and returns the cell with its
		/// posted value, or null when there is none.
		/// </summary>
		internal ChangedCellPair GetChangedPostBackValue(UltraGridColumn column, UltraGridCell cell)
		{
			if (_valueXml != null && _valueXml.ChildNodes.Count > 0)
			{
				// Changed cells are listed under a ChangedCells node among the children of the
				// document's first node.
				XmlNodeList childNodes = _valueXml.ChildNodes[0].ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					XmlNode node;

					node = childNodes[i];
					switch (string.IsInterned(node.Name))
					{
						case "ChangedCells":
							XmlNodeList cellNodes;

							cellNodes = node.ChildNodes;
							for (int j = 0; j < cellNodes.Count; j++)
							{
								string[] cellLevels;
								int cellIndex;

								// The last index from ExtractRowPath is the column and the rest
								// form the row path, as in ResolveCellLevel, but without any
								// paging offset.
								cellLevels = ExtractRowPath(cellNodes[j].Name + (cellNodes[j].Attributes["level"] == null ? "" : "\u0005" + cellNodes[j].Attributes["level"].Value));
								cellIndex = int.Parse(cellLevels[0]);
								UltraGridRow row;
								row = DisplayLayout.Rows[cellIndex];
								if (row != null)
								{
									// start from 1 because the top level row was already resolved above
									for (int x = 1; x < cellLevels.Length - 1; x++)
									{
										row = row.Rows[int.Parse(cellLevels[x])];
										if (row == null)
										{
											break;
										}
									}
									if (row != null)
									{
										UltraGridCell _cell = row.Cells[int.Parse(cellLevels[cellLevels.Length - 1])];
										if (_cell == null)
										{
											// A missing cell ends the scan of this ChangedCells
											// node.
											break;
										}

										// lame way to fix merged cell notification on server against client
										if (_cell.Column == column && (cell == null || cell == _cell))
										{
											// When a cell is given, its own entry is passed over
											// by clearing cell, so the next entry in the same
											// column is returned; a column with no later entry
											// gives null.
											if (cell != null)
												cell = null;
											else
											{
												// An entry with no value attribute reports an empty
												// string as its changed value.
												string changedValue = string.Empty;
												if (cellNodes[j].Attributes["value"] != null)
													changedValue = cellNodes[j].Attributes["value"].Value;

												return new ChangedCellPair(_cell, changedValue);
											}
										}
									}
								}
							}
							break;
					}
				}
			}
			return null;
		}
		#endregion


	}

}
