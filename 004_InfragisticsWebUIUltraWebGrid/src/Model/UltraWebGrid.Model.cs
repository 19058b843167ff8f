using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		/// <summary>
		/// Operation codes of the collection changes recorded in view state (see
		/// CreateCollectionChangeTriplet): an item added, removed, moved, the collection cleared,
		/// or an item added by the grid itself (grouping).
		/// </summary>
		internal static class UltraGridTrackedOperations
		{
			internal const ushort ADD = 0;
			internal const ushort REMOVE = 1;
			internal const ushort MOVE = 2;
			internal const ushort CLEAR = 3;
			internal const ushort INTERNALADD = 4;
		}

		/// <summary>Namespace the "igtbl" prefix of the posted client state is read in.</summary>
		internal const string ClientStateNamespace = "urn:igtbl";

		/// <summary>
		/// Reads the client state posted back (the igtbl:UltraWebGrid document LoadPostData builds):
		/// each igtbl:StateChange element becomes a StateChange of <paramref name="changes"/>, its
		/// attributes setting the properties of the same name (Type, Level, Value, DataKey,
		/// FireEvent). The document is returned for the sections read later (ChangedCells,
		/// ExpandedRows, ...).
		/// </summary>
		internal static XmlDocument LoadClientState(string xml, StateChanges changes)
		{
			NameTable names = new NameTable();
			XmlNamespaceManager ns = new XmlNamespaceManager(names);
			ns.AddNamespace("igtbl", ClientStateNamespace);
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			XmlDocument doc = new XmlDocument(names);
			doc.XmlResolver = null;
			using (XmlReader r = XmlReader.Create(new StringReader(xml), settings, new XmlParserContext(names, ns, null, XmlSpace.None)))
				doc.Load(r);
			foreach (XmlNode n in doc.DocumentElement.ChildNodes)
			{
				if (n.NodeType != XmlNodeType.Element || n.LocalName != "StateChange")
					continue;
				StateChange sc = new StateChange();
				foreach (XmlAttribute a in n.Attributes)
				{
					switch (a.LocalName.ToLowerInvariant())
					{
						case "type": sc.Type = a.Value; break;
						case "level": sc.Level = a.Value; break;
						case "value": sc.Value = a.Value; break;
						case "datakey": sc.DataKey = a.Value; break;
						case "fireevent": sc.FireEvent = a.Value != "false" && a.Value != "0"; break;
					}
				}
				changes.Add(sc);
			}
			return doc;
		}
	}

	/// <summary>
	/// Stands for the data source when the grid rebuilds its items from view state: as many empty
	/// items as were bound before.
	/// </summary>
	internal sealed class DummyDataSource : ICollection
	{
		private int count;

		internal DummyDataSource(int count) { this.count = count; }

		public int Count { get { return this.count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < this.count; i++)
				array.SetValue(null, index + i);
		}

		public IEnumerator GetEnumerator() { return new object[this.count].GetEnumerator(); }
	}
}
