/*
 * Computes footer summary text for grid columns and renders body cells as HTML table cells for a
 * DHTML grid renderer. For a formula footer, ColumnFooterSummary returns the text already stored
 * in the footer. Otherwise it walks the rows, converts each non-null cell value by the column's
 * data type, and computes a sum, average, minimum, maximum or count. It passes the result to the
 * FormatValueByColumn overload that matches its accumulator type. RenderCell decides whether a
 * cell is emitted at all, given group-by hiding, merging with the previous row and spans from
 * earlier cells, then clamps the cell's own spans and emits it. RenderCell carries state between
 * calls in mergedColumns and mergedCells, so the order in which rows are rendered affects which
 * cells are skipped.
 */
using Infragistics.WebUI.Shared;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Security;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Render DHTML grid with IE5 processbehaviors
	/// </summary>
	internal partial class RenderDHTMLGrid  : GridRendererBase
	{
		#region Cell and column Footers Support

		/// <summary>
		/// Returns null when there are no rows or the column has no data type, and otherwise a
		/// string that is empty when nothing could be summarized. The data type is matched by its
		/// full name, so a type not listed under a kind (for example DateTime under Sum, or Boolean
		/// under Avg) leaves summary null and yields an empty string.
		/// </summary>
		internal static string ColumnFooterSummary(RowsCollection rows, UltraGridColumn column, SummaryInfo si)
		{
			if(rows == null || column.DataType == null)
				return null;

			string summary = null;
			// Fixed culture from UltraWebGrid.USCulture, passed to the decimal, single and double
			// conversions so that string values parse the same way whatever the thread culture is;
			// the integer and DateTime conversions below do not pass it.
			CultureInfo ci = UltraWebGrid.USCulture;
 
			int colIndex = column.Index;
			// Formula footers already hold their computed text in rows.Footer, so no row walk
			// happens and the summary kind in si is ignored.
			if (SummaryInfo.Formula == column.Footer.Total)
			{
				// An errored formula result is wrapped in a span whose class joins the layout
				// name, band index and column index with hyphens; for example layout "G1", band 0
				// and column 3 give the class "G1-0-3".
				if(rows.Footer.IsError(colIndex))
				{
					UltraGridBand band   = column.Band;
					return string.Format(@"<span style=""height:100%;width:100%"" class=""{0}"">{1}</span>",
						string.Format("{0}-{1}-{2}", band.Layout.Name, band.Index.ToString(), colIndex.ToString(), footerErrorClassStr), 
						rows.Footer.GetFooterText(colIndex));
				}

				return rows.Footer.GetFooterText(colIndex);
			}

			// Rows are counted and fetched through GetNGRowsCount and GetNGRow; an empty result
			// returns an empty string for every summary kind, Count included.
			int count = GetNGRowsCount(rows);
			if (count < 1) return string.Empty;

			switch(si)
			{
				case SummaryInfo.Sum:
					// Integer types are widened to long. A value that fails conversion adds 0
					// instead of aborting the summary, because each catch leaves temp at its
					// starting value.
					switch(column.DataType.ToString())
					{
						case "System.SByte":
						case "System.Byte":
						case "System.Int16":
						case "System.UInt16":
						case "System.Int32":
						case "System.UInt32":
						case "System.Int64":
						case "System.UInt64":
							long simpleSUM = 0;
							for (int i=0; i< count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									long temp = 0;
									try
									{
										// No culture is passed here, unlike in the decimal and
										// floating-point branches.
										temp = Convert.ToInt64(iRow.GetCellValue(column));
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									simpleSUM += temp;
								} 
							}
							summary = FormatValueByColumn(column, simpleSUM);
							break;
						case "System.Decimal":
							decimal decimalSUM = (decimal)0;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									decimal temp = (decimal)0;
									try
									{
										temp = Convert.ToDecimal(iRow.GetCellValue(column), ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									decimalSUM += temp;
								} 
							}
							summary = FormatValueByColumn(column, decimalSUM);
							break;
						case "System.Single":
							float singleSUM = 0;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									float temp = 0;
									try
									{
										temp = Convert.ToSingle(iRow.GetCellValue(column), ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									singleSUM += temp;
								}
							}
							summary = FormatValueByColumn(column, singleSUM);
							break;
						// String columns are summed as doubles, so text such as "12.5" is parsed
						// with the fixed culture and non-numeric text adds 0.
						case "System.String":
						case "System.Double":
							double doubleSUM = 0;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									double temp = 0;
									try
									{
										temp = Convert.ToDouble(iRow.GetCellValue(column), ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									doubleSUM += temp;
								}
							}
							summary = FormatValueByColumn(column, doubleSUM);
							break;
						// Sum over a Boolean column counts the cells whose display text equals
						// "true", ignoring case. It reads GetCellText; the cell value is used only
						// for the null check.
						case "System.Boolean":
							int counter = 0;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									if ( string.Compare(iRow.GetCellText(column).ToString(), "true", true) == 0)
									{
										counter++;
									}
								}
							}
							// The count does not go through FormatValueByColumn, so the column's
							// format string does not apply to it.
							summary = counter.ToString();
							break;
					}
					break;
				case SummaryInfo.Avg:
					switch(column.DataType.ToString())
					{
						case "System.SByte":
						case "System.Byte":
						case "System.Int16":
						case "System.UInt16":
						case "System.Int32":
						case "System.UInt32":
						case "System.Int64":
						case "System.UInt64":
							// Average keeps a separate count that rises only after a successful
							// conversion, so unconvertible cells are left out of both the total
							// and the divisor.
							long simpleAVG = 0;
							int simpleCount = 0;
							for (int i=0; i< count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									long temp = 0;
									try
									{
										temp = Convert.ToInt64(iRow.GetCellValue(column));
										simpleCount++;
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									simpleAVG += temp;
								}
							}
							if (simpleCount != 0)
								summary = FormatValueByColumn(column, simpleAVG/simpleCount);
							break;
						case "System.Decimal":
							decimal decimalAVG = (decimal)0;
							int decimalCount = 0;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									decimal temp = (decimal)0;
									try
									{
										temp = Convert.ToDecimal(iRow.GetCellValue(column), ci);
										decimalCount++;
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									decimalAVG += temp;
								}
							}
							if (decimalCount != 0)
								summary = FormatValueByColumn(column, decimalAVG/decimalCount);
							break;
						case "System.Single":
							float singleAVG = 0;
							int singleCount = 0;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									float temp = 0;
									try
									{
										temp = Convert.ToSingle(iRow.GetCellValue(column), ci);
										singleCount++;
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									singleAVG += temp;
								}
							}
							if (singleCount != 0)
								summary = FormatValueByColumn(column, singleAVG/singleCount);
							break;
						case "System.String":
						case "System.Double":
							double doubleAVG = 0;
							int doubleCount = 0;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									double temp = 0;
									try
									{
										temp = Convert.ToDouble(iRow.GetCellValue(column), ci);
										doubleCount++;
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									doubleAVG += temp;
								}
							}
							if (doubleCount != 0)
								summary = FormatValueByColumn(column, doubleAVG/doubleCount);
							break;
						// Dates are averaged through their tick counts.
						case "System.DateTime":
							// The accumulator is a decimal because tick counts for present-day
							// dates are near 6e17, so about fifteen of them summed would pass
							// Int64.MaxValue.
							decimal decimalDateAVG = (decimal)0;
							int numRecords = 0;

							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									DateTime temp = DateTime.MinValue;
									try
									{
										temp = Convert.ToDateTime(iRow.GetCellValue(column));
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									// DateTime.MinValue marks a failed conversion, so it is
									// skipped, along with any cell whose real value is
									// DateTime.MinValue; numRecords counts only accepted dates.
									if (!temp.Equals(DateTime.MinValue))
									{
										decimalDateAVG += (decimal)temp.Ticks;
										numRecords ++;
									}
								}
							}
							if (numRecords != 0)
								return FormatValueByColumn(column, new DateTime((long)(decimalDateAVG/numRecords)));
							break;
					}
					break;

				case SummaryInfo.Min:
					switch(column.DataType.ToString())
					{
						case "System.SByte":
						case "System.Byte":
						case "System.Int16":
						case "System.UInt16":
						case "System.Int32":
						case "System.UInt32":
						case "System.Int64":
						case "System.UInt64":
							// Min starts from the type's largest value, and temp starts there too,
							// so a failed conversion cannot lower the minimum. If that start value
							// survives, no value was found and summary stays null.
							long simpleMIN = Int64.MaxValue;
							for (int i=0; i< count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									long temp = Int64.MaxValue;
									try
									{
										temp = Convert.ToInt64(iRow.GetCellValue(column));
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp < simpleMIN)
										simpleMIN = temp;
								}     
							}
							if (simpleMIN != Int64.MaxValue) 
								summary = FormatValueByColumn(column, simpleMIN);
							break;
						case "System.Decimal":
							decimal decimalMIN = Decimal.MaxValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									decimal temp = Decimal.MaxValue;
									try
									{
										temp = Convert.ToDecimal(iRow.GetCellValue(column), ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp < decimalMIN)
										decimalMIN = temp;
								}
							}
							if (decimalMIN != Decimal.MaxValue)
								summary = FormatValueByColumn(column, decimalMIN);
							break;
						case "System.Single":
							float singleMIN = Single.MaxValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									float temp = Single.MaxValue;
									try
									{
										temp = Convert.ToSingle(iRow.GetCellValue(column), ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp < singleMIN && !Single.IsNaN(temp))
										singleMIN = temp;
								}
							}
							if (singleMIN != Single.MaxValue)
								summary = FormatValueByColumn(column, singleMIN);
							break;
						case "System.String":
						case "System.Double":
							double doubleMIN = Double.MaxValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									double temp = Double.MaxValue;
									object value = iRow.GetCellValue(column);
									try
									{
										temp = Convert.ToDouble(value, ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp < doubleMIN && !Double.IsNaN(temp) )
										doubleMIN = temp;
								}
							}
							if (doubleMIN != Double.MaxValue)
								summary = FormatValueByColumn(column, doubleMIN);
							break;
						case "System.DateTime":
							DateTime dateMIN = DateTime.MaxValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									DateTime temp = DateTime.MaxValue;
									try
									{
										temp = Convert.ToDateTime(iRow.GetCellValue(column));
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									// DateTime.MinValue is ignored here, as in the average branch.
									// A failed conversion leaves temp at DateTime.MaxValue, which
									// can never pass the less-than test.
									if (temp < dateMIN && !temp.Equals(DateTime.MinValue))
										dateMIN = temp;
								}
							}
							if (dateMIN != DateTime.MaxValue)
								summary = FormatValueByColumn(column, dateMIN);
							break;
					}
					break;

				case SummaryInfo.Max:
					switch(column.DataType.ToString())
					{
						case "System.SByte":
						case "System.Byte":
						case "System.Int16":
						case "System.UInt16":
						case "System.Int32":
						case "System.UInt32":
						case "System.Int64":
						case "System.UInt64":
							// Max mirrors Min, using the smallest value of the type both as the
							// start and as the "nothing found" marker.
							long simpleMAX = Int64.MinValue;
							for (int i=0; i< count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									long temp = Int64.MinValue;
									try
									{
										temp = Convert.ToInt64(iRow.GetCellValue(column));
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp > simpleMAX)
										simpleMAX = temp;
								} 
							}
							if (simpleMAX != Int64.MinValue)
								summary = FormatValueByColumn(column, simpleMAX);
							break;
						case "System.Decimal":
							decimal decimalMax = Decimal.MinValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									decimal temp = Decimal.MinValue;
									try
									{
										temp = Convert.ToDecimal(iRow.GetCellValue(column), ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp > decimalMax)
										decimalMax = temp;
								}
							}
							if (decimalMax != Decimal.MinValue)
								summary = FormatValueByColumn(column, decimalMax);
							break;
						case "System.Single":
							float singleMax = Single.MinValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									float temp = Single.MinValue;
									try
									{
										temp = Convert.ToSingle(iRow.GetCellValue(column), ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp > singleMax && !Single.IsNaN(temp))
										singleMax = temp;
								}
							}
							if (singleMax != Single.MinValue)
								summary = FormatValueByColumn(column, singleMax);
							break;
						case "System.String":
						case "System.Double":
							double doubleMax = Double.MinValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									double temp = Double.MinValue;
									object value = iRow.GetCellValue(column);
									try
									{
										temp = Convert.ToDouble(value, ci);
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									if (temp > doubleMax && !Double.IsNaN(temp) )
										doubleMax = temp;
								}
							}
							if (doubleMax != Double.MinValue)
								summary = FormatValueByColumn(column, doubleMax);
							break;
						case "System.DateTime":
							DateTime dateMax = DateTime.MinValue;
							for (int i=0; i < count; i++)
							{
								UltraGridRow iRow = GetNGRow(rows, i);
								if (iRow != null && iRow.GetCellValue(column) != null)
								{
									DateTime temp = DateTime.MinValue;
									try
									{
										temp = Convert.ToDateTime(iRow.GetCellValue(column));
									}
									catch(InvalidCastException e){}
									catch(ArgumentException e){}
									catch(FormatException e){}
									catch(OverflowException e){}
									finally{}

									// No DateTime.MinValue exclusion is needed here: it equals the
									// start value and cannot pass the greater-than test.
									if (temp > dateMax)
										dateMax = temp;
								}
							}
							if (dateMax != DateTime.MinValue)
								summary = FormatValueByColumn(column, dateMax);
							break;
					}
					break;

				case SummaryInfo.Count:
					// Count reports the number of rows from GetNGRowsCount, including rows whose
					// cell is null or cannot be converted.
					summary = count.ToString();
					break;
			}

			// Branches that found nothing leave summary null, and it is turned into an empty
			// string here, so only the guard at the top returns null.
			if (summary != null)
				return summary;
			else
				return string.Empty;
		}


		/// <summary>
		/// Renders the column footer style class for the specified column.
		/// </summary>
		/// <param name="column"><see cref="UltraGridColumn"/> which has to be rendered the footer of.</param>
		internal override void RenderColumnFooterStyleClass(UltraGridColumn column)
		{
			// The class text comes entirely from ResolveColumnFooterStyleString.
			w( ResolveColumnFooterStyleString(column) );
		}

		/// <summary>
		/// A custom editor control is tried first, when the column type is Custom and the editor
		/// says it can render this value type. A null from RenderValue falls back to the column's
		/// Format inside a composite format item: Format "N2" with 1234.5 becomes "{0:N2}" and
		/// renders as 1,234.50 under an en-US culture. With no Format, ToString is used.
		/// </summary>
		private static string FormatValueByColumn(UltraGridColumn column, double val)
		{
			if (column.Type == ColumnType.Custom && column.editorControl!=null && column.editorControl.CanRenderType(typeof(double)))
			{
				string s = column.editorControl.RenderValue(val);
				if (s!=null)
				{
					return s;
				}
			}
			// Formatting here uses the current culture, not the fixed culture that
			// ColumnFooterSummary uses for parsing.
			if (column.Format != null && column.Format.Length > 0)
				return String.Format("{0:" + column.Format + "}", val); 
			else
				return val.ToString(); 
		}

		/// <summary>
		/// Same order as the double overload: editor control first, then Format, then ToString.
		/// </summary>
		private static string FormatValueByColumn(UltraGridColumn column, float val)
		{
			if (column.Type == ColumnType.Custom && column.editorControl!=null && column.editorControl.CanRenderType(typeof(float)))
			{
				string s = column.editorControl.RenderValue(val);
				if (s!=null)
				{
					return s;
				}
			}			if (column.Format != null && column.Format.Length > 0)
				return String.Format("{0:" + column.Format + "}", val); 
			else
				return val.ToString();
		}

		/// <summary>
		/// Receives integer sums, minimums and maximums, and the truncated integer average.
		/// </summary>
		private static string FormatValueByColumn(UltraGridColumn column, long val)
		{
			if (column.Type == ColumnType.Custom && column.editorControl!=null && column.editorControl.CanRenderType(typeof(long)))
			{
				string s = column.editorControl.RenderValue(val);
				if (s!=null)
				{
					return s;
				}
			}			if (column.Format != null && column.Format.Length > 0)
				return String.Format("{0:" + column.Format + "}", val); 
			else
				return val.ToString(); 
		}

		/// <summary>
		/// Receives decimal sums, averages, minimums and maximums, with the same fallback order.
		/// </summary>
		private static string FormatValueByColumn(UltraGridColumn column, decimal val)
		{
			if (column.Type == ColumnType.Custom && column.editorControl!=null && column.editorControl.CanRenderType(typeof(decimal)))
			{
				string s = column.editorControl.RenderValue(val);
				if (s!=null)
				{
					return s;
				}
			}			if (column.Format != null && column.Format.Length > 0)
				return String.Format("{0:" + column.Format + "}", val); 
			else
				return val.ToString(); 
		}

		/// <summary>
		/// For averaged dates, the value arrives here already rebuilt from the mean tick count.
		/// </summary>
		private static string FormatValueByColumn(UltraGridColumn column, DateTime val)
		{
			if (column.Type == ColumnType.Custom && column.editorControl!=null && column.editorControl.CanRenderType(typeof(DateTime)))
			{
				string s = column.editorControl.RenderValue(val);
				if (s!=null)
				{
					return s;
				}
			}			if (column.Format != null && column.Format.Length > 0)
				return String.Format("{0:" + column.Format + "}", val);
			else
				return val.ToString(); 
		}
		#endregion Cell and column Footers Support

		/// <summary>
		/// Emits nothing when the cell is null or server-only, is a hidden group-by column, is
		/// merged into the previous row, or is covered by an earlier cell's span. Otherwise it
		/// clamps the cell's spans and emits it.
		/// </summary>
		internal override void RenderCell(UltraGridRow row, UltraGridColumn column)
		{
			UltraGridCell cell = row.Cells[column.Index];
      
			if (cell == null)
				return;

			if (column.ServerOnly)
				return;

			// In OutlookGroupBy view with group-by columns hidden, a group-by column is skipped
			// unless it is the last sorted column of currentBand and every column of that band is
			// grouped. The check reads currentBand, not column.Band.
			if (column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No && 
				column.IsGroupByColumn && 
				lo.ViewType == Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy)
			{
				if (currentBand.SortedColumns.IndexOf(column) != currentBand.SortedColumns.Count - 1 ||
					currentBand.GrouppedColumnsCount() != currentBand.Columns.Count)
				{
					return;
				}
			}

			// Check the previous row value to determine if we need to merge.
			if (column.MergeCells && row.PrevRow != null)
			{
                // With internal rows management and paging both on, rows whose Index is at most
                // (CurrentPageIndex - 1) * PageSize are not merged. For CurrentPageIndex 3 and
                // PageSize 20, that covers every row with Index up to 40.
                bool skipMergeRow = false;
                if( lo.EnableInternalRowsManagement &&
                    lo.Pager.AllowPaging &&
                    row.Index <= ( lo.Pager.CurrentPageIndex - 1 ) * lo.Pager.PageSize )
                {
                    skipMergeRow = true;
                }
                
                // Merging needs a flat view, a previous row without children, or a non-expandable
                // band, together with equal values: both null, or Equals on the current value
                // returning true. A merged cell is not emitted, and its column is recorded in
                // mergedColumns.
                if ( ( skipMergeRow == false ) &&
                     ( ( lo.ViewType == Infragistics.WebUI.UltraWebGrid.ViewType.Flat || 
                        row.PrevRow.HasChildRows == false ) || 
                        row.Band.ExpandableResolved == Expandable.No ) &&
                        ( ( cell.Value == null && row.PrevRow.Cells[column.Index].Value == null ) ||
                            (cell.Value != null && cell.Value.Equals(row.PrevRow.Cells[column.Index].Value) == true) ) )
				{
					if (!mergedColumns.Contains(column)) 
					{
						mergedColumns.Add(column);
					}
					return;
				}
			}

			// Reaching this point means the run of equal values has ended for this column.
			if (mergedColumns.Contains(column))
			{
				mergedColumns.Remove(column);
			}
			
			// The index advances only when an entry is kept, because Remove shifts the following
			// entries down into position i.
			for (int i=0; i < mergedCells.Count; )
			{
				// continue to use this span
				UltraGridCell c = (UltraGridCell)mergedCells[i];
        
				// If multiple levels, then check the rows collection too
				if ( (cell.Band == c.Band &&
					cell.Column.Index >= c.Column.Index && 
					cell.Column.Index < c.Column.Index + c.ColSpan && 
					cell.Row.Index >= c.Row.Index && 
					cell.Row.Index < c.Row.Index + c.RowSpan && 
					cell.Row.ParentCollection == c.Row.ParentCollection) )
				{
					// The cell lies inside an earlier cell's rectangle. For example, a cell at
					// column 2, row 5 with ColSpan 2 and RowSpan 3 covers columns 2 to 3 and rows
					// 5 to 7 of the same rows collection, so nothing is emitted for cells in that
					// area.
					return;
				}
				else if (	cell.Band != c.Band || cell.Row.Index >= c.Row.Index + c.RowSpan)
				{
					// Remove the cell from the list of merged cells once we know it's not merged
					// anymore.
					// 
					mergedCells.Remove( c );
				}
				else
				{
					// and if this cell is still spanned, then just increment
					i++;
				}
                      
			}

            // Set the RowSpan and ColSpans here.
            //
			if ((cell.ColSpan > 1 && !cell.Column.Hidden && 
				!(cell.Column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No) && 
				!cell.Column.ServerOnly) 
				|| (cell.RowSpan > 1 && !cell.Row.Hidden))
			{
				// Specified spans could cause rowspans and colspans to overlap
				for (int i = 0; i < cell.ColSpan; i++)
				{
					// The column span stops at the first column past the band's end or at one with
					// MergeCells. Because i is 0 for the cell's own column, a MergeCells column is
					// held to a span of 1. Example: column 3 with ColSpan 4 in a band of 5 columns
					// stops at i = 2, giving ColSpan 2.
					if (cell.Column.Index + i >= cell.Row.Band.Columns.Count ||
						cell.Row.Band.Columns[cell.Column.Index + i].MergeCells)
					{
						cell.ColSpan = i;
                        if ( 0 == cell.ColSpan )
                            cell.ColSpan = 1;
                            
                        break;
					}
				}
				
				for (int i = 0; i < cell.RowSpan; i++)
				{
					// The row span likewise stops at the end of the parent collection or at a row
					// with child rows. This includes the cell's own row, so a row with children
					// forces RowSpan to 1.
					if (cell.Row.Index + i >= cell.Row.ParentCollection.Count ||
						cell.Row.ParentCollection[cell.Row.Index + i].HasChildRows)
					{
						cell.RowSpan = i;
                        if ( 0 == cell.RowSpan )
                            cell.RowSpan = 1;
                            
                        break;
					}
				}

				// save merged cell
				this.mergedCells.Add(cell);
						
				// Any spanning cell sets allowClientSort to false; nothing in this method sets it
				// back.
				this.allowClientSort = false;
			}
			
			// The calls follow markup order: the pieces of the opening tag with RenderCellPreArea
			// between them, then the content before the text, the text itself and the content
			// after it, then the closing tag.
			siw ("<td");
			RenderCellPreArea(row, column);			
			w(">");
			
			RenderCellBeforeText(cell);
			RenderCellText(cell);
			RenderCellAfterText(cell);
			
			swl("</td>");
		}			
			
			
		internal string GetRenderedCellText(UltraGridCell cell)
		{
			return this.GetRenderedCellText(cell, true);
		}

	}
}
