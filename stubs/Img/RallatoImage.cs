// Stand-in for the imaging service (Img.Image.RallatoImage), outside code that is not here: it reports
// imaging not installed unless Rallato.ini says [Image] Installed=1 (and Version=, the version it reports);
// then the chart can initialize it through ImagePane.Init, and its acquire, assign and setup calls only say
// what they were given. It holds no images.
// Used only by the chart: compiled by 001_RallatoChart/Chart.csproj.
using System;
using System.Globalization;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.Shared.Nondb;

namespace Img.Image
{
	/// <summary>
	/// The imaging service the chart connects to its patient and tooth chart.
	/// </summary>
	public class RallatoImage
	{
		#region Types
		/// <summary>
		/// The imaging modules the chart can switch to.
		/// </summary>
		public enum ModuleType
		{
			EasyIntraoral,
			AdvIntraoral,
			Cosmetic,
			VideoConference,
			Movies,
			PatientEducation,
			Slideshow,
			DigitalXray
		}

		public delegate void ImagesSelectedChangedHandler(object sender, int imagesSelected);
		public delegate void ViewBySelectedTeethChangedHandler(object sender, bool viewBySelectedTeeth);
		public delegate void ImageCountChangedHandler(object sender, int imageCount);
		#endregion

		#region Private data
		private static RallatoImage m_service = new RallatoImage();
		// The window message the service posts when its images change (an id in the WM_APP range)
		private const int IMG_REFRESH_MSG = 0x8000 + 0x0101;
		private bool m_initialized = false;
		private bool m_viewBySelectedTeeth = false;
		private ModuleType m_imageModule = ModuleType.EasyIntraoral;
		private Patient m_patient = null;
		private object m_chart = null;
		#endregion

		#region Events
		public event ImagesSelectedChangedHandler ImagesSelectedChanged;
		public event ViewBySelectedTeethChangedHandler ViewBySelectedTeethChanged;
		public event ImageCountChangedHandler ImageCountChanged;
		#endregion

		#region Public properties
		/// <summary>
		/// The one service of the program.
		/// </summary>
		public static RallatoImage Service
		{
			get { return m_service; }
		}

		/// <summary>
		/// Installed when the setting Image/Installed is 1.
		/// </summary>
		public bool ImageIsInstalled
		{
			get { return RegFuncs.GetAppSettingsInt("Image", "Installed", 0) == 1; }
		}

		/// <summary>
		/// Image/Version when installed, else 0.
		/// </summary>
		public float ImageVersion
		{
			get
			{
				float version;
				if (ImageIsInstalled && float.TryParse(RegFuncs.GetAppSettingsString("Image", "Version", ""),
					NumberStyles.Float, CultureInfo.InvariantCulture, out version))
					return version;
				return 0f;
			}
		}

		/// <summary>
		/// Installed and initialized by ImagePane.Init.
		/// </summary>
		public bool ImageIsInitialized
		{
			get { return ImageIsInstalled && m_initialized; }
		}

		/// <summary>
		/// Installed but not initialized yet.
		/// </summary>
		public bool ImageIsUninitialized
		{
			get { return ImageIsInstalled && !m_initialized; }
		}

		public int ImgRefreshMsg
		{
			get { return IMG_REFRESH_MSG; }
		}

		/// <summary>
		/// The patient whose images are shown.
		/// </summary>
		public Patient Patient
		{
			get { return m_patient; }
			set { m_patient = value; }
		}

		/// <summary>
		/// The tooth chart (the chart's engine) the images follow.
		/// </summary>
		public object Chart
		{
			get { return m_chart; }
			set { m_chart = value; }
		}

		/// <summary>
		/// Show only the images of the selected teeth; a change raises ViewBySelectedTeethChanged.
		/// </summary>
		public bool ViewBySelectedTeeth
		{
			get { return m_viewBySelectedTeeth; }
			set
			{
				if (m_viewBySelectedTeeth != value)
				{
					m_viewBySelectedTeeth = value;
					if (ViewBySelectedTeethChanged != null)
						ViewBySelectedTeethChanged(this, value);
				}
			}
		}

		public ModuleType ImageModule
		{
			get { return m_imageModule; }
			set { m_imageModule = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The images changed: with none kept here, the count and selection are 0.
		/// </summary>
		public void RefreshImages(IntPtr wParam, IntPtr lParam)
		{
			if (ImageCountChanged != null)
				ImageCountChanged(this, 0);
			if (ImagesSelectedChanged != null)
				ImagesSelectedChanged(this, 0);
		}

		public void DoAcquireIntraoralImage()
		{
			Tell("Acquire intraoral image", null);
		}

		public void DoAcquireDigitalXray(string[] teeth)
		{
			Tell("Acquire digital x-ray by sensor", teeth);
		}

		public void DoAcquirePhosphorPlate(string[] teeth)
		{
			Tell("Acquire x-ray by phosphor plate scanner", teeth);
		}

		public void DoAssignTeethToImages(string[] teeth)
		{
			Tell("Assign teeth to the selected images", teeth);
		}

		public void DoSetupImage()
		{
			Tell("Set up imaging", null);
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Initializes the service when it is installed (called by ImagePane.Init).
		/// </summary>
		internal void Initialize()
		{
			m_initialized = ImageIsInstalled;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Says what the call was given: the patient, the module and the teeth.
		/// </summary>
		private void Tell(string what, string[] teeth)
		{
			string text = what + "\nModule: " + m_imageModule.ToString();
			if (m_patient != null)
				text += "\nPatient: " + m_patient.Name_LFMP + " (" + m_patient.PatientId.ToString() + ")";
			if (teeth != null)
				text += "\nTeeth: " + string.Join(", ", teeth);
			MessageBox.Show(text, "Imaging (stand-in)", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion
	}
}
