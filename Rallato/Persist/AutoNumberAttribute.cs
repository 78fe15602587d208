using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Marks the key column whose value the database assigns on insert; Save reads it back into the record.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AutoNumberAttribute : Attribute
	{
	}
}
