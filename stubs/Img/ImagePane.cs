// Stand-in for the imaging service's pane (Img.Control.ImagePane), outside code that is not here: an empty
// pane whose Init initializes the stand-in service (Img.Image.RallatoImage) when imaging is installed.
// Used only by the chart: compiled by 001_RallatoChart/Chart.csproj.
using System.Windows.Forms;
using Img.Image;

namespace Img.Control
{
	/// <summary>
	/// The pane the chart docks for the patient's images.
	/// </summary>
	public class ImagePane : UserControl
	{
		/// <summary>
		/// Initializes the imaging service.
		/// </summary>
		public void Init()
		{
			RallatoImage.Service.Initialize();
		}

		/// <summary>
		/// Whether imaging was installed when the layout was saved: the saved layouts here hold no
		/// imaging state, so false (the chart then shows the image toolbar when imaging is installed).
		/// </summary>
		public bool ImageInstalledWhenSaved
		{
			get { return false; }
		}
	}
}
