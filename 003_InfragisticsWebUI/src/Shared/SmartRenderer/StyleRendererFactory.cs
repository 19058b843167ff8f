namespace Infragistics.WebUI.WebControls.SmartRenderer
{
	/// <summary>
	/// Hands out the renderer that turns styles into CSS text. One renderer serves every context,
	/// at run time and design time alike.
	/// </summary>
	public sealed class StyleRendererFactory
	{
		private static readonly Renderer renderer = new Renderer();

		private StyleRendererFactory() {}

		public static Renderer GetStyleRenderingService(object context, bool designTime)
		{
			return renderer;
		}
	}
}
