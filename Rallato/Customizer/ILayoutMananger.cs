using System;

namespace Rallato.Customizer
{
	/// <summary>
	/// A window whose dock panes and toolbars a LayoutManager arranges: it knows its built-in
	/// layouts and lists the user's own in its menu.
	/// </summary>
	public interface ILayoutMananger
	{
		/// <summary>Arranges the panes and toolbars as the built-in layout of that name.</summary>
		void ApplyReservedLayout(string layoutName);

		/// <summary>Lists the user's saved layouts, sorted by name, for the user to pick.</summary>
		void ShowCustomLayouts(string[] layoutNames);
	}
}
