namespace Infragistics.WebUI.Shared
{
	using System.Web.UI;

	/// <summary>
	/// The padding of the four sides of an element; an unset side is Unit.Empty.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Padding : BoxSides
	{
		public Padding() {}

		public Padding(bool trackViewState) : base(trackViewState) {}
	}
}
