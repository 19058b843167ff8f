namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Version strings of the web control assemblies, used to name their design assemblies.
	/// </summary>
	public sealed class AssemblyVersion
	{
		private AssemblyVersion() {}

		public const string Version = "6.1";
		public const string VersionWithPublicKey = "6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	}
}
