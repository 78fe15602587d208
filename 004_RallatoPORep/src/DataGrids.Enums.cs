namespace Rallato.PORep
{
	/// <summary>
	/// How a grid column starts out. The record classes name the visible state in several ways.
	/// </summary>
	public enum EDefaultColumnState
	{
		VisibleCol = 0,
		Show = VisibleCol,
		eVisibleCell = VisibleCol,
		Text = VisibleCol
	}

	/// <summary>
	/// Horizontal alignment of a grid cell; Default leaves it to the grid.
	/// </summary>
	public enum EColumnHAlign
	{
		Default = 0,
		Right = 1
	}

	/// <summary>
	/// Sorting offered on a grid column.
	/// </summary>
	public enum EColumnSortStyle
	{
		Unsorted = 0
	}
}
