using System;

namespace Rallato.Customizer
{
	/// <summary>
	/// What kind of settings are saved or applied.
	/// </summary>
	public enum ECustomizationType
	{
		/// <summary>The settings a window starts with before a user changes them.</summary>
		Factory = 0,
		/// <summary>A user's own settings, as the window was closed.</summary>
		User = 1,
		/// <summary>A layout a user saved under a name.</summary>
		Layout_User = 2
	}
}
