using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Marks a record that is read and written through native code rather than through this layer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RallatoThunkedAttribute : Attribute
	{
	}
}
