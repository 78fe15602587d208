// Stand-in for the 2D chart engine's sextant picker (Rallato.Chart.Engine2D.SextantSelectionControl).
using System;

using Rallato.PORep;

namespace Rallato.Chart.Engine2D
{
	/// <summary>
	/// Buttons for the six sextants.
	/// </summary>
	public class SextantSelectionControl : AreaButtonsControl
	{
		public SextantSelectionControl() : base(new string[] { "1", "2", "3", "4", "5", "6" })
		{
		}

		public EProcedureSextant[] SelectedSextants
		{
			get
			{
				int[] indexes = CheckedIndexes;
				EProcedureSextant[] sextants = new EProcedureSextant[indexes.Length];
				for (int i = 0; i < indexes.Length; i++)
					sextants[i] = (EProcedureSextant)(indexes[i] + (int)EProcedureSextant.One);
				return sextants;
			}
		}
	}
}
