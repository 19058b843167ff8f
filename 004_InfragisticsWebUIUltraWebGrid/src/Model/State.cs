using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// One change the client reports on post-back: what changed (Type, such as "ChangedCells" or
	/// "ExpandedRows"), where (Level, the row/cell path, and DataKey) and the new Value. The server
	/// keeps the previous value in OldValue once it has applied the change.
	/// </summary>
	public class StateChange
	{
		private string type;
		private string level;
		private string value;
		private string dataKey;
		private bool fireEvent = true;
		internal object OldValue;
		internal object Tag;
		internal bool Applied;

		public StateChange() { }

		public string Type { get { return this.type; } set { this.type = value; } }
		public string Level { get { return this.level; } set { this.level = value; } }
		public string Value { get { return this.value; } set { this.value = value; } }
		public string DataKey { get { return this.dataKey; } set { this.dataKey = value; } }

		/// <summary>Whether the change raises server events (false for changes the client only records).</summary>
		public bool FireEvent { get { return this.fireEvent; } set { this.fireEvent = value; } }
	}

	/// <summary>The changes reported by one post-back, in the order they were made.</summary>
	public class StateChanges : CollectionBase
	{
		public StateChange this[int index] { get { return (StateChange)this.List[index]; } }

		public int Add(StateChange change) { return this.List.Add(change); }
	}

	/// <summary>A cell with the value the client gave it.</summary>
	public class ChangedCellPair
	{
		private UltraGridCell cell;
		private object changedValue;

		public ChangedCellPair(UltraGridCell cell, object changedValue)
		{
			this.cell = cell;
			this.changedValue = changedValue;
		}

		public UltraGridCell Cell { get { return this.cell; } }
		public object ChangedValue { get { return this.changedValue; } }
	}

	/// <summary>Outcome the server sends back for an XmlHttp request.</summary>
	public enum XmlHTTPResponseStatus { Success, Fail }

	/// <summary>The answer to the client's XmlHttp request: status, message, a row to refresh.</summary>
	public class XmlHTTPResponse
	{
		public XmlHTTPResponseStatus ResponseStatus = XmlHTTPResponseStatus.Success;
		public string StatusMessage;
		public string Tag;
		public bool Cancel;
		public UltraGridRow Row;
	}
}
