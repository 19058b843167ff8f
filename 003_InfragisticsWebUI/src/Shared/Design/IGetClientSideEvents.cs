namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Lets the client-side event editor find a control's client name and its event settings.
	/// </summary>
	public interface IGetClientSideEvents
	{
		string GetClientSideControlName();
		object GetClientSideEvents();
	}
}
