using System;

namespace Rallato.XMLEngine
{
	/// <summary>
	/// Names the XML node that a property is written as.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class XMLSingleNodeAttribute : Attribute
	{
		public XMLSingleNodeAttribute(string name)
		{
		}
	}
}
