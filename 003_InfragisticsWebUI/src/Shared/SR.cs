namespace Infragistics.WebUI.Shared
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Texts of the shared assembly, from its embedded "Strings" resources. A name with no entry
	/// gives an empty string, which UCSR turns into its "Can't find resource" text.
	/// </summary>
	public sealed class SR
	{
		private static ResourceManager resources = new ResourceManager("Infragistics.WebUI.Shared.Strings", typeof(SR).Assembly);

		private SR() {}

		public static string GetString(string name)
		{
			return GetString(null, name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			string res = null;
			try
			{
				res = resources.GetString(name, culture);
			}
			catch (MissingManifestResourceException)
			{
			}
			if (res == null)
				return string.Empty;
			if (args != null && args.Length > 0)
				res = string.Format(culture, res, args);
			return res;
		}
	}
}
