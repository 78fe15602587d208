using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace Rallato.ESignControl
{
	/// <summary>
	/// A signature as pen strokes: the size of the box it was written in and the strokes as bytes
	/// (per stroke the number of points, then each point's x and y).
	/// </summary>
	public class InkData
	{
		#region Member variables
		private System.Drawing.Size m_size;
		private byte[] m_data;
		#endregion

		#region Constructors
		public InkData(System.Drawing.Size size, byte[] data)
		{
			m_size = size;
			m_data = data;
		}

		/// <summary>
		/// Writes strokes (an ArrayList of Point[]) drawn in a box of the given size.
		/// </summary>
		internal InkData(System.Drawing.Size size, ArrayList strokes)
		{
			m_size = size;
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			foreach (Point[] stroke in strokes)
			{
				writer.Write(stroke.Length);
				foreach (Point point in stroke)
				{
					writer.Write((short)point.X);
					writer.Write((short)point.Y);
				}
			}
			writer.Flush();
			m_data = stream.ToArray();
		}
		#endregion

		#region Public Properties
		public byte[] Data
		{
			get { return m_data; }
		}

		public System.Drawing.Size Size
		{
			get { return m_size; }
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Reads the strokes back as an ArrayList of Point[].
		/// </summary>
		internal ArrayList GetStrokes()
		{
			ArrayList strokes = new ArrayList();
			if (m_data == null)
				return strokes;
			BinaryReader reader = new BinaryReader(new MemoryStream(m_data));
			while (reader.BaseStream.Position + 4 <= reader.BaseStream.Length)
			{
				int count = reader.ReadInt32();
				Point[] stroke = new Point[count];
				for (int i = 0; i < count; i++)
				{
					short x = reader.ReadInt16();
					short y = reader.ReadInt16();
					stroke[i] = new Point(x, y);
				}
				strokes.Add(stroke);
			}
			return strokes;
		}
		#endregion
	}
}
