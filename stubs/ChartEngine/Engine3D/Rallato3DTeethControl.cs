// Stand-in for the 3D tooth chart engine (Rallato.Chart.Engine3D.Rallato3DTeethControl), a renderer:
// it shows the 2D stand-in's tooth boxes; the chart uses it for its 3D and brush (paint) views.
using System;

using Rallato.Chart.Engine2D;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// The 3D tooth chart, drawn as the 2D stand-in draws it.
	/// </summary>
	public class Rallato3DTeethControl : Rallato2DTeethControl
	{
	}
}
