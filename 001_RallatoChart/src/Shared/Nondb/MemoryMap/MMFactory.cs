using System;
using System.Collections;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace Rallato.Shared.Nondb.MemoryMap
{
	/// <summary>
	/// Publishes values (window handles) under a name in memory shared with the other programs: a
	/// memory-mapped file named after the object in the temp folder, holding the value as 8 bytes.
	/// The maps stay open while the program runs.
	/// </summary>
	public class MMFactory
	{
		#region Private data
		private static MMFactory m_instance = new MMFactory();
		private Hashtable m_maps = new Hashtable();
		#endregion

		private MMFactory()
		{
		}

		/// <summary>
		/// The one factory of the program.
		/// </summary>
		public static MMFactory Instance
		{
			get { return m_instance; }
		}

		/// <summary>
		/// Publishes value under name, replacing what was there.
		/// </summary>
		public void AddObject(string name, IntPtr value)
		{
			MemoryMappedFile map = (MemoryMappedFile)m_maps[name];
			if (map == null)
			{
				map = MemoryMappedFile.CreateFromFile(Path.Combine(Path.GetTempPath(), name), FileMode.OpenOrCreate, null, 8);
				m_maps[name] = map;
			}
			using (MemoryMappedViewAccessor view = map.CreateViewAccessor())
				view.Write(0, value.ToInt64());
		}
	}
}
