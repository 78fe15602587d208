// Stands in for the Infragistics Appearance object: the look of a tool, item or control.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Colours, font, alignment and image of an element. Image is an Image, an image list index or null.
	/// </summary>
	public class Appearance
	{
		private object m_Image;
		private Color m_BackColor = Color.Empty;
		private Color m_BorderColor = Color.Empty;
		private Color m_BorderColor3DBase = Color.Empty;
		private FontData m_FontData = new FontData();
		private HAlign m_TextHAlign = HAlign.Default;

		/// <summary>Raised when the image changes, so the elements showing it refresh.</summary>
		internal event EventHandler Changed;

		public object Image
		{
			get { return m_Image; }
			set
			{
				m_Image = value;
				if (Changed != null)
					Changed(this, EventArgs.Empty);
			}
		}

		public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; } }
		public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; } }
		public Color BorderColor3DBase { get { return m_BorderColor3DBase; } set { m_BorderColor3DBase = value; } }
		public FontData FontData { get { return m_FontData; } }
		public HAlign TextHAlign { get { return m_TextHAlign; } set { m_TextHAlign = value; } }

		/// <summary>The horizontal text alignment by name ("Left", "Center", "Right").</summary>
		public string TextHAlignAsString
		{
			get { return m_TextHAlign.ToString(); }
			set { m_TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
		}

		/// <summary>The image as a drawable Image, looked up in the list when it is an index.</summary>
		internal static System.Drawing.Image ResolveImage(object image, System.Windows.Forms.ImageList list)
		{
			if (image is System.Drawing.Image)
				return (System.Drawing.Image)image;
			if (image != null && list != null && (image is int || image is short))
			{
				int index = Convert.ToInt32(image);
				if (index >= 0 && index < list.Images.Count)
					return list.Images[index];
			}
			return null;
		}

		/// <summary>The WinForms content alignment matching TextHAlign.</summary>
		internal ContentAlignment ContentAlignment
		{
			get
			{
				if (m_TextHAlign == HAlign.Center)
					return ContentAlignment.MiddleCenter;
				if (m_TextHAlign == HAlign.Right)
					return ContentAlignment.MiddleRight;
				return ContentAlignment.MiddleLeft;
			}
		}
	}

	/// <summary>
	/// Font name and size of an appearance.
	/// </summary>
	public class FontData
	{
		private string m_Name;
		private float m_SizeInPoints;

		public string Name { get { return m_Name; } set { m_Name = value; } }
		public float SizeInPoints { get { return m_SizeInPoints; } set { m_SizeInPoints = value; } }
	}
}
