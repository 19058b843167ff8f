namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// One product record a licensed component is sold in.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		public abstract string ProductName { get; }
		public abstract int MajorVersion { get; }
		public abstract int MinorVersion { get; }
	}
}
