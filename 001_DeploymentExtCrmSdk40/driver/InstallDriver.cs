// Install driver: does the part of the setup host (installutil / the setup's custom action) and no
// more. Mono's installutil never sets Installer.Context, so this creates QuoteAdvantageInstaller,
// gives it an InstallContext whose TARGETDIR parameter names the install folder (the first argument,
// else the current folder) and calls Install. A failed install is reported and gives exit code 1.
using System;
using System.Collections;
using System.Configuration.Install;
using DeploymentExt;

namespace InstallDriver
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string targetDir = args.Length > 0 ? args[0] : Environment.CurrentDirectory;
			QuoteAdvantageInstaller installer = new QuoteAdvantageInstaller();
			installer.Context = new InstallContext(null, new string[] { "TARGETDIR=" + targetDir });
			try
			{
				installer.Install(new Hashtable());
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Install failed: " + ex.Message);
				return 1;
			}
			Console.WriteLine("Install done.");
			return 0;
		}
	}
}
