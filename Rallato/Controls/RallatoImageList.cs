using System;
using System.Collections;
using System.Drawing;
using System.Resources;

namespace Rallato.Controls
{
	/// <summary>
	/// A list of images of any size, read from a resource set whose images are keyed by their
	/// index ("0", "1", ...).
	/// </summary>
	public class RallatoImageList
	{
		#region Private data
		private ArrayList m_images = new ArrayList();
		#endregion

		#region Public methods
		/// <summary>
		/// Reads the images "0", "1", ... up to the first missing key, making transparentColor
		/// transparent.
		/// </summary>
		public void Load(ResourceManager resources, Color transparentColor)
		{
			m_images.Clear();
			Bitmap image = resources.GetObject(m_images.Count.ToString()) as Bitmap;
			while (image != null)
			{
				image.MakeTransparent(transparentColor);
				m_images.Add(image);
				image = resources.GetObject(m_images.Count.ToString()) as Bitmap;
			}
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The image at index.
		/// </summary>
		public Image this[int index]
		{
			get { return (Image)m_images[index]; }
		}
		#endregion
	}
}
