namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Web.UI;

	/// <summary>
	/// The items of a menu or of one menu item. Like Nodes, items added while the collection
	/// tracks view state track too, and the whole collection is saved each time.
	/// </summary>
	[Serializable, PersistenceMode(PersistenceMode.InnerProperty)]
	public class Items : LeafCollection, IStateManager
	{
		private bool _isTrackingViewState;

		public Items() : base() {}

		public Items(Item ownerLeaf) : base(ownerLeaf) {}

		/// <summary>
		/// An index out of range gives null.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index >= base.Count || index < 0)
					return null;
				return (Item)this.List[index];
			}
		}

		public Item Add(Item item)
		{
			item._ownerLeafs = this;
			InnerList.Add(item);
			if (_isTrackingViewState)
				((IStateManager)item).TrackViewState();
			return item;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return _isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;
			foreach (Item item in InnerList)
				((IStateManager)item).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			if (InnerList.Count == 0)
				return null;
			ArrayList list = new ArrayList(Count);
			foreach (Item item in InnerList)
			{
				item.SetDirty();
				list.Add(((IStateManager)item).SaveViewState());
			}
			return list;
		}

		/// <summary>
		/// Rebuilds the collection from the saved list, one new item per entry.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			ArrayList state = savedState as ArrayList;
			if (state == null)
				return;
			Clear();
			foreach (object s in state)
			{
				Item item = new Item();
				if (_isTrackingViewState)
					((IStateManager)item).TrackViewState();
				Add(item);
				((IStateManager)item).LoadViewState(s);
			}
		}
	}
}
