namespace Infragistics.WebUI.Shared
{
	using System.ComponentModel;

	/// <summary>
	/// The licence a licensed component holds once validated. UltraLicenseProvider issues none:
	/// the project holds no licence key.
	/// </summary>
	public abstract class UltraLicense : License
	{
		public override void Dispose() {}
	}
}
