/*
 * Wraps the shared SR string lookup for the calculation engine. When SR returns an empty string,
 * it substitutes a readable not-found message that includes the name.
 */
#region Using directives
using System.Globalization;
using System.Resources;
using Infragistics.WebUI.CalcEngine;
#endregion Using directives

namespace Infragistics.WebUI.CalcEngine
{
	#region UCSR (Infragistics.WebUI.Shared.SR wrapper)

	/// <summary>
	/// Class for resource data in the calculation engine
	/// </summary>
	internal sealed class UCSR 
	{
		/// <summary>
		/// Private so the class is used only through its static methods.
		/// </summary>
		private UCSR()
		{
		}
		public static string GetString(string name)
		{
			string s = Infragistics.WebUI.Shared.SR.GetString(name);
			if (s.Length == 0)
				return "Can't find resource " + name;
			return s;
		}

		/// <summary>
		/// The arguments go to SR for formatting; the not-found message ignores them.
		/// </summary>
		public static string GetString(string name, params object[] args) 
		{
			string s = Infragistics.WebUI.Shared.SR.GetString(name, args);
			if (s.Length == 0)
				return "Can't find resource " + name;
			return s;
		}

		/// <summary>
		/// With a culture, the not-found message also names the culture by its English name; a null
		/// culture gives the plain message.
		/// </summary>
		public static string GetString(CultureInfo culture, string name) 
		{
			string s = Infragistics.WebUI.Shared.SR.GetString(culture, name);
			if (s.Length == 0)
			{
				if (culture == null)
					return "Can't find resource " + name;
				else
					return "Can't find resource " + name + " for culture " + culture.EnglishName;
			}
			return s;
		}

		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
			string s = Infragistics.WebUI.Shared.SR.GetString(culture, name, args);
			if (s.Length == 0)
			{
				if (culture == null)
					return "Can't find resource " + name;
				else
					return "Can't find resource " + name + " for culture " + culture.EnglishName;
			}
			return s;
		}
	}

	#endregion //UCSR (Infragistics.WebUI.Shared.SR wrapper)
}
