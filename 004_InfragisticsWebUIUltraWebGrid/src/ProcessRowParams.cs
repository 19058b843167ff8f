using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Flags that control how rows are processed.
	/// </summary>
	public class ProcessRowParams
	{
		/// <summary>
		/// Specifies whether to skip processing of children rows for the currently
		/// processed row. By default the rows uplevel is not processed as well. Use the 
		/// SkipSiblings property to specify whether to process next siblkings.
		/// </summary>
		public bool SkipDescendants = false;

		/// <summary>
		/// Specifies whether to skip processing the next sibling rows to 
		/// the currently processing row.
		/// </summary>
		public bool SkipSiblings = false;

		/// <summary>
		/// Setting this flags to trus will terminate the current export operation.
		/// Note you can also cancel export via the BeforeExported and BeforeRowsExported
		/// cancel pararmeter.
		/// </summary>
		public bool TerminateExport = false;

		/// <summary>
		/// Clears all three flags so the same instance can be reused for the next row without
		/// carrying over a skip or a termination request.
		/// </summary>
		internal void Reset() {
			SkipDescendants = false;
			SkipSiblings = false;
			TerminateExport = false;
		}
	}
}
