using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Allows Connection.GetEntitiesAdHoc, with a where clause built at run time, on the record class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AdHocFilterAttribute : Attribute
	{
	}
}
