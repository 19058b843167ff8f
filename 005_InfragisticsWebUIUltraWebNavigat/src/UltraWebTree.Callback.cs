namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Web.UI;

	public partial class UltraWebTree
	{
		/// <summary>
		/// Writes the child nodes of a node loaded on demand, as the tree renders them, for the
		/// smart callback response. displayChain is the node's id ("_2_1"): the ids of the
		/// children continue it; iLevel is the node's depth.
		/// </summary>
		internal void WriteNodesToHtml(Node node, string id, int iLevel, string displayChain, HtmlTextWriter tw)
		{
			rp.webTree = this;
			if (rp.UniqueID == null || rp.UniqueID.Length == 0)
			{
				rp.UniqueID = this.UniqueID;
				rp.CleanName();
			}
			RenderDhtmlTree r = new RenderDhtmlTree(rp);
			r.RenderChildren(node, iLevel, displayChain ?? id, tw);
		}
	}
}
