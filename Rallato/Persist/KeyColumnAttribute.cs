using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Marks a mapped column as part of the row's key; several mark a composite key, in declaration order.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class KeyColumnAttribute : Attribute
	{
	}
}
