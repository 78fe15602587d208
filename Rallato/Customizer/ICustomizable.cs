using System;

namespace Rallato.Customizer
{
	/// <summary>
	/// A window or control whose settings are kept per user by Customization.Save and given back
	/// by Customization.Apply.
	/// </summary>
	public interface ICustomizable
	{
		/// <summary>Puts back the settings that GetSaveSetting gave.</summary>
		void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings);

		/// <summary>True when nothing is to be saved.</summary>
		bool SkipSave(CustomizationInfo CustInfo);

		/// <summary>The settings to keep (serializable), or null for none.</summary>
		object GetSaveSetting(CustomizationInfo CustInfo);

		/// <summary>The key the settings are kept under.</summary>
		string LookupKey { get; }
	}
}
