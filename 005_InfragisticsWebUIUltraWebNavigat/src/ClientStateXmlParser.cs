namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Web.UI;
	using System.Xml;

	/// <summary>
	/// Applies the attributes of one element of the tree's posted client state to its target.
	/// For a node: Expanded="true" / Collapsed="true", Checked="true|false" and Text (an edit);
	/// for the tree: ScrollTop. Each change that alters the target adds its event to the list
	/// (ExpandNode, CollapseNode, CheckNode as Pairs; EditNode as a Triplet with the old text)
	/// when addEvents is set. Attributes handled by the caller (Add, Remove, Drop, nodeData,
	/// SelectedNode) and unknown ones are skipped.
	/// </summary>
	internal sealed class ClientStateXmlParser
	{
		private ClientStateXmlParser() {}

		public static void ProcessXmlData(UltraWebTree tree, XmlNode xmlnode, object target, bool addEvents, ArrayList eventList)
		{
			if (xmlnode == null || xmlnode.Attributes == null)
				return;
			Node node = target as Node;
			foreach (XmlAttribute a in xmlnode.Attributes)
			{
				if (node != null)
				{
					switch (a.Name)
					{
						case "Expanded":
							if (a.Value == "true" && !node.Expanded)
							{
								node.SetExpanded(true);
								Add(addEvents, eventList, new Pair(EventType.ExpandNode, node));
							}
							break;
						case "Collapsed":
							if (a.Value == "true" && node.Expanded)
							{
								node.SetExpanded(false);
								Add(addEvents, eventList, new Pair(EventType.CollapseNode, node));
							}
							break;
						case "Checked":
							bool check = a.Value == "true";
							if (check != node.Checked)
							{
								node.Checked = check;
								Add(addEvents, eventList, new Pair(EventType.CheckNode, node));
							}
							break;
						case "Text":
							string old = node.Text;
							if (a.Value != old)
							{
								node.Text = a.Value;
								Add(addEvents, eventList, new Triplet(EventType.EditNode, node, old));
							}
							break;
					}
				}
				else if (target is UltraWebTree && a.Name == "ScrollTop")
				{
					int top;
					if (int.TryParse(a.Value, out top))
						((UltraWebTree)target).ScrollTopPos = top;
				}
			}
		}

		private static void Add(bool addEvents, ArrayList eventList, object e)
		{
			if (addEvents && eventList != null)
				eventList.Add(e);
		}
	}
}
