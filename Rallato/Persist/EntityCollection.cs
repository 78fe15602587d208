using System;
using System.Collections;

namespace Rallato.Persist
{
	/// <summary>
	/// The records a query returns, in the order the database gave them; empty when no row matched.
	/// </summary>
	[Serializable]
	public class EntityCollection : ArrayList
	{
		/// <summary>
		/// Adds the records of another collection after these.
		/// </summary>
		public void Append(EntityCollection other)
		{
			AddRange(other);
		}

		/// <summary>
		/// A new collection holding the same records.
		/// </summary>
		public override object Clone()
		{
			EntityCollection copy = new EntityCollection();
			copy.AddRange(this);
			return copy;
		}
	}
}
