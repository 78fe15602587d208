using System;

namespace Rallato.Customizer
{
	/// <summary>
	/// Tells a customizable what kind of settings it saves or gets back.
	/// </summary>
	public class CustomizationInfo
	{
		#region Fields
		private ECustomizationType m_Type;
		#endregion

		public CustomizationInfo(ECustomizationType type)
		{
			m_Type = type;
		}

		public ECustomizationType Type
		{
			get { return m_Type; }
		}
	}
}
