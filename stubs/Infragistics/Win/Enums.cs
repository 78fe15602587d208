// Stands in for the Infragistics enums of Infragistics.Win: DefaultableBoolean, HAlign, ValueListSortStyle.
namespace Infragistics.Win
{
	/// <summary>A boolean that may be left at its default.</summary>
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}

	/// <summary>Horizontal alignment.</summary>
	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right
	}

	/// <summary>How a value list sorts its items.</summary>
	public enum ValueListSortStyle
	{
		None,
		Ascending,
		Descending
	}
}
