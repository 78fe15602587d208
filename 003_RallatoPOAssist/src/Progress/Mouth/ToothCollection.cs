using Rallato.POAssist.POACollection;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// A list of display teeth (a quadrant, an arch, a half or the whole mouth).
	/// </summary>
	public class ToothCollection : StronglyTypedBaseArrayClass
	{
		public ToothCollection() : base(typeof(DisplayTooth))
		{
		}
	}
}
