// Stand-in for the signature pad device support: the list of signing devices set up for this
// workstation and the loader of a pad's driver DLL. No pad hardware is supported here, so the
// current device is always "DEFAULT" (none): the user signs in ESignControl with the mouse.
using System;

namespace Rallato.ESignControl
{
	/// <summary>
	/// Finds and loads the signing device chosen for this workstation (stand-in: there is none).
	/// </summary>
	public class SignatureDevice
	{
		/// <summary>
		/// The id of the chosen signing device; "DEFAULT" means no external device.
		/// </summary>
		public static string GetCurrentSigningDeviceId()
		{
			return "DEFAULT";
		}

		/// <summary>
		/// The path of the driver DLL of a device; empty, as no device driver is installed.
		/// </summary>
		public static string GetSigningDeviceDllPath(string deviceId)
		{
			return String.Empty;
		}

		/// <summary>
		/// The device of the driver DLL at dllPath; it never finds pad hardware attached.
		/// </summary>
		public static SignaturePad CreateDeviceInstance(string dllPath)
		{
			return new SignaturePad();
		}
	}
}
