/*
 * Plain data record for one paint entry on one tooth, filled by MouthFilter's paint pass, one per
 * procedure or per comma-separated surface group, and passed to DisplayTooth.AddPaintInfo.
 */
using System;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.POAssist.Progress;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// Summary description for PaintInformation.
	/// </summary>
	public class PaintInformation
	{
		public PaintInformation()
		{
		}

		/// <summary>
		/// Defaults mean no tooth, no paint and no surfaces until MouthFilter sets them.
		/// </summary>
		public ERallatoToothNumber ToothNumber = ERallatoToothNumber.NotSet;
		public EPaintType      PaintType   = EPaintType.NoPaint;

		public EChartStatus    ChartStatus = EChartStatus.Unknown;
		public SurfaceRestorationFlags SurfaceRestorationFlag = SurfaceRestorationFlags.None;

		// Paint surface info
		public bool			Mesial     = false;
		public bool			Occulsal   = false;
		public bool			Distal     = false;
		public bool			Lingual    = false;
		public bool			Facial     = false;
		public bool			Classfive  = false;
	}
}
