// Stand-in for the 2D chart engine's surface picker (Rallato.Chart.Engine2D.SurfaceSelectionControl).
using System;

namespace Rallato.Chart.Engine2D
{
	/// <summary>
	/// Buttons for the tooth surfaces; the chosen letters are gathered into SurfacesString.
	/// </summary>
	public class SurfaceSelectionControl : AreaButtonsControl
	{
		private static readonly string[] SURFACES = new string[] { "M", "O", "D", "B", "F", "L", "I", "5" };
		private string m_surfacesString = "";

		public SurfaceSelectionControl() : base(SURFACES)
		{
		}

		public string SurfacesString
		{
			get { return m_surfacesString; }
		}

		/// <summary>
		/// Writes the letters of the checked surfaces into SurfacesString.
		/// </summary>
		public void AddSelectedSurfacesToString()
		{
			string surfaces = "";
			foreach (int i in CheckedIndexes)
				surfaces += SURFACES[i];
			m_surfacesString = surfaces;
		}
	}
}
