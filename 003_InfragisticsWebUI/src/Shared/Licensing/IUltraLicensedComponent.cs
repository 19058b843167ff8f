namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A component that keeps the licence its constructor validated.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}
}
