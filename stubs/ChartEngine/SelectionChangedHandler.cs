// Stand-in for the chart engines' selection event (Rallato.Chart.SelectionChangedHandler).
using System;

namespace Rallato.Chart
{
	/// <summary>
	/// Raised by a chart engine when its selected tooth positions change.
	/// </summary>
	public delegate void SelectionChangedHandler(object sender, EventArgs e);
}
