namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Description whose text is the resource named by the key given; looked up once, on first read.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute(string description) : base(description) {}

		public override string Description
		{
			get
			{
				if (!loaded)
				{
					loaded = true;
					DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
