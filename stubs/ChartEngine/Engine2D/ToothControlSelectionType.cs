// Stand-in for the 2D chart engine's selection modes (Rallato.Chart.Engine2D.ToothControlSelectionType).
using System;

namespace Rallato.Chart.Engine2D
{
	/// <summary>
	/// How a click changes the selection of a Rallato2DTeethControl.
	/// </summary>
	public enum ToothControlSelectionType
	{
		/// <summary>
		/// A click adds the tooth to the selection or takes it out.
		/// </summary>
		Changes = 0,
		/// <summary>
		/// A click selects that tooth alone.
		/// </summary>
		SingleTooth = 1
	}
}
