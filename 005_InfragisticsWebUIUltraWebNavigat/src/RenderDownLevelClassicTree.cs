namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Text;

	/// <summary>
	/// The classic-look down-level tree: as RenderDownLevelTree, but each depth is indented by
	/// non-breaking spaces (one per four pixels of Indentation) instead of a margin.
	/// </summary>
	internal class RenderDownLevelClassicTree : RenderDownLevelTree
	{
		public RenderDownLevelClassicTree(RenderProps props) : base(props) {}

		protected override string IndentAttribute()
		{
			return "";
		}

		protected override string IndentText()
		{
			StringBuilder sb = new StringBuilder();
			int n = _level * (rp.Indentation / 4);
			for (int i = 0; i < n; i++)
				sb.Append("&nbsp;");
			return sb.ToString();
		}
	}
}
