// Stand-in for the chart engines' common contract (Rallato.Chart.IChartEngine): what the chart
// window and the imaging service call on the 2D or 3D tooth chart, whichever is shown.
using System;

using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Chart
{
	/// <summary>
	/// A tooth chart: shows a mouth and lets the user select tooth positions.
	/// </summary>
	public interface IChartEngine
	{
		event SelectionChangedHandler SelectionChanged;

		/// <summary>
		/// Selected tooth positions (1-32); null clears the selection.
		/// </summary>
		short[] SelectedToothPositions { get; set; }

		IChartMouthFilter Mouth { get; set; }
		EChartViewFlavor ChartView { get; set; }
		bool SelectionEnabled { get; set; }
		bool RightClickEnabled { get; set; }
	}
}
