// Stand-in for the 2D chart engine's quadrant picker (Rallato.Chart.Engine2D.QuadrantSelectionControl).
using System;

using Rallato.PORep;

namespace Rallato.Chart.Engine2D
{
	/// <summary>
	/// Buttons for the four quadrants.
	/// </summary>
	public class QuadrantSelectionControl : AreaButtonsControl
	{
		public QuadrantSelectionControl() : base(new string[] { "UR", "UL", "LL", "LR" })
		{
		}

		public EProcedureQuadrant[] SelectedQuadrants
		{
			get
			{
				int[] indexes = CheckedIndexes;
				EProcedureQuadrant[] quadrants = new EProcedureQuadrant[indexes.Length];
				for (int i = 0; i < indexes.Length; i++)
					quadrants[i] = (EProcedureQuadrant)(indexes[i] + (int)EProcedureQuadrant.UpperRight);
				return quadrants;
			}
		}
	}
}
