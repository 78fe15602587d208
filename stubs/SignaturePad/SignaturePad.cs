// Stand-in for a signature pad device (the hardware a driver DLL drives). None is ever attached
// here, so Connected is false and signatures are written with the mouse in ESignControl.
namespace Rallato.ESignControl
{
	/// <summary>
	/// A signing pad (stand-in: never connected).
	/// </summary>
	public class SignaturePad
	{
		/// <summary>
		/// True when the pad is attached and answering.
		/// </summary>
		public bool Connected
		{
			get { return false; }
		}
	}
}
