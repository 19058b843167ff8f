namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;

	/// <summary>
	/// Fills a tree's nodes or a menu's items from a data source. Each record becomes one node
	/// or item at the current depth; the level for that depth names the columns read (text,
	/// target URL and frame, key, check box) and the relation that gives its children. A
	/// source of plain objects gives each one's text (or the named property).
	/// </summary>
	internal class DataBinding
	{
		internal RenderProps rp;
		private UltraWebTree tree;
		private UltraWebMenu menu;

		public DataBinding(UltraWebTree tree)
		{
			this.tree = tree;
			this.rp = tree.rp;
		}

		public DataBinding(UltraWebMenu menu)
		{
			this.menu = menu;
			this.rp = menu.rp;
		}

		public void DataBind(IEnumerable source, string dataMember, LeafCollection leafs)
		{
			DataBind(source, dataMember, leafs, null);
		}

		/// <summary>
		/// Binds the records, then expands the nodes whose ids (e.g. "_1_2") expandList holds.
		/// </summary>
		public void DataBind(IEnumerable source, string dataMember, LeafCollection leafs, ArrayList expandList)
		{
			int level = leafs.OwnerLeaf == null ? 0 : leafs.OwnerLeaf.Level + 1;
			string path = leafs.OwnerLeaf == null ? (dataMember ?? string.Empty) : leafs.OwnerLeaf.DataPath;
			Bind(source, leafs, level, path);
			if (expandList != null && tree != null)
				foreach (string id in expandList)
				{
					Node n = tree.GetNodeFromId(id);
					if (n != null)
						n.Expanded = true;
				}
		}

		private static string Read(object record, string column)
		{
			if (record == null)
				return null;
			if (column == null || column.Length == 0)
			{
				DataRowView drv = record as DataRowView;
				if (drv != null)
					return drv.Row.Table.Columns.Count > 0 ? Convert.ToString(drv[0]) : null;
				return record.ToString();
			}
			PropertyDescriptor pd = TypeDescriptor.GetProperties(record).Find(column, true);
			if (pd == null)
				return null;
			object v = pd.GetValue(record);
			return v == null || v is DBNull ? null : Convert.ToString(v);
		}

		private void Bind(IEnumerable source, LeafCollection leafs, int level, string path)
		{
			Level lv = rp.Levels[level];
			int i = 0;
			foreach (object record in source)
			{
				Leaf leaf = leafs is Items ? (Leaf)((Items)leafs).Add(new Item()) : ((Nodes)leafs).Add(new Node());
				leaf.Text = Read(record, lv.ColumnName);
				string url = lv.TargetUrlName == null ? null : Read(record, lv.TargetUrlName);
				if (url != null)
					leaf.TargetUrl = url;
				string frame = lv.TargetFrameName == null ? null : Read(record, lv.TargetFrameName);
				if (frame != null)
					leaf.TargetFrame = frame;
				if (lv.LevelKeyField != null)
				{
					string key = Read(record, lv.LevelKeyField);
					if (leaf is Node) ((Node)leaf).DataKey = key; else ((Item)leaf).DataKey = key;
				}
				if (lv.CheckboxColumnName != null)
				{
					string chk = Read(record, lv.CheckboxColumnName);
					bool b;
					leaf.Checked = chk != null && (bool.TryParse(chk, out b) ? b : chk == "1");
				}
				leaf.SetDataBound(true);
				leaf.SetDataItem(record);
				leaf.SetDataPath(path + "_" + (++i));
				if (tree != null) tree.OnNodeBound((Node)leaf);
				if (menu != null) menu.OnMenuItemBound((Item)leaf);
				DataRowView drv = record as DataRowView;
				if (drv != null && lv.RelationName != null && lv.RelationName.Length > 0 && (rp.MaxDataBindDepth < 0 || level + 1 < rp.MaxDataBindDepth))
				{
					DataView children = drv.CreateChildView(lv.RelationName);
					if (children.Count > 0)
						Bind(children, leaf.Leafs, level + 1, leaf.DataPath);
				}
			}
		}
	}
}
