namespace Infragistics.WebUI.CalcEngine
{
	/// <summary>
	/// The kinds of error a calculation can give; UltraCalcErrorValue maps each to its message and
	/// display text, and any other value to the unknown-error texts.
	/// </summary>
	public enum UltraCalcErrorCode
	{
		Reference,
		Value,
		Div,
		NA,
		Num
	}
}
