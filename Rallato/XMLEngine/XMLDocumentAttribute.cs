using System;

namespace Rallato.XMLEngine
{
	/// <summary>
	/// Names the XML document element that a record class is written as.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class XMLDocumentAttribute : Attribute
	{
		public XMLDocumentAttribute(string name)
		{
		}
	}
}
