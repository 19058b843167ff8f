namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Mouse cursors a style can name. The renderers write the member name as the CSS cursor
	/// value; NotSet writes no cursor rule.
	/// </summary>
	public enum Cursors
	{
		NotSet,
		Auto,
		Default,
		Pointer,
		Hand,
		Crosshair,
		Move,
		Text,
		Wait,
		Help
	}

	/// <summary>
	/// A boolean setting that may be left to an owner's value.
	/// </summary>
	public enum DefaultableBoolean
	{
		NotSet,
		True,
		False
	}

	/// <summary>
	/// Direction of a Gradient; only LeftToRight renders as a horizontal gradient.
	/// </summary>
	public enum GradientType
	{
		LeftToRight,
		TopToBottom
	}

	/// <summary>
	/// How an expanding branch of a navigator is shown.
	/// </summary>
	public enum ExpandAnimation
	{
		None,
		Decelerate
	}

	/// <summary>
	/// The product family a licence record belongs to.
	/// </summary>
	public enum ProductType
	{
		NetAdvantage
	}
}
