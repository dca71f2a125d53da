namespace System.Windows.Forms
{
	/// <summary>
	/// How ActivityBar draws its items.
	/// </summary>
	public enum BarItemStyles
	{
		Circle,
		Square,
		Solid
	}
}
