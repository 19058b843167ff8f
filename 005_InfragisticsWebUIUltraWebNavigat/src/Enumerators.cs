namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;

	/// <summary>
	/// Walks every node or item of a collection depth first, children before the next sibling,
	/// optionally starting after a given one.
	/// </summary>
	internal class LeafEnumerator : IEnumerator
	{
		private LeafCollection root;
		private Leaf start;
		private Leaf current;
		private bool started;

		internal LeafEnumerator(LeafCollection root, Leaf startAfter)
		{
			this.root = root;
			this.start = startAfter;
		}

		public object Current
		{
			get
			{
				if (current == null)
					throw new InvalidOperationException();
				return current;
			}
		}

		public bool MoveNext()
		{
			if (!started)
			{
				started = true;
				current = start != null ? LeafCollection.GetNextLeafDepthFirst(start) : root.Index(0);
			}
			else if (current != null)
				current = LeafCollection.GetNextLeafDepthFirst(current);
			return current != null;
		}

		public void Reset()
		{
			started = false;
			current = null;
		}
	}

	/// <summary>
	/// Every node of a tree, depth first.
	/// </summary>
	public class NodeEnumerator : IEnumerator
	{
		private LeafEnumerator e;

		public NodeEnumerator(UltraWebTree tree) : this(tree, null) {}

		public NodeEnumerator(UltraWebTree tree, Node startAfter)
		{
			e = new LeafEnumerator(tree.Nodes, startAfter);
		}

		public object Current { get { return e.Current; } }
		public bool MoveNext() { return e.MoveNext(); }
		public void Reset() { e.Reset(); }
	}

	/// <summary>
	/// Every item of a menu, depth first.
	/// </summary>
	public class ItemEnumerator : IEnumerator
	{
		private LeafEnumerator e;

		public ItemEnumerator(UltraWebMenu menu) : this(menu, null) {}

		public ItemEnumerator(UltraWebMenu menu, Item startAfter)
		{
			e = new LeafEnumerator(menu.Items, startAfter);
		}

		public object Current { get { return e.Current; } }
		public bool MoveNext() { return e.MoveNext(); }
		public void Reset() { e.Reset(); }
	}
}
