namespace Infragistics.WebUI.WebControls.SmartRenderer
{
	using System;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// A style registered with StyleRepository under its class name and priority. The repository's
	/// sorted lists order a control's styles by priority, then by class name.
	/// </summary>
	public class RankedStyle : IComparable
	{
		/// <summary>
		/// Priorities run from 0 to 1000; NORMAL is the middle one AddStyle uses.
		/// </summary>
		public sealed class Priority
		{
			private Priority() {}
			public const int NORMAL = 500;
		}

		private Style style;
		private string className;
		private int rank;

		public RankedStyle(Style style, string className, int priority)
		{
			this.style = style;
			this.className = className;
			this.rank = priority;
		}

		public Style Style { get { return style; } }

		public int CompareTo(object obj)
		{
			RankedStyle other = obj as RankedStyle;
			if (other == null)
				return 1;
			if (rank != other.rank)
				return rank.CompareTo(other.rank);
			return string.CompareOrdinal(className, other.className);
		}
	}
}
