using System;

using Rallato.PORep;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The referral a patient's progress is related to: who referred (or was referred to), and
	/// the referral's id and id number.
	/// </summary>
	public class RelatedReferralInfo
	{
		#region Private data
		private EProviderReferralType m_providerReferralType = EProviderReferralType.To;
		private int m_referralId = 0;
		private string m_referralIdNumber = string.Empty;
		private EReferralType m_referralType = EReferralType.ByPatient;
		#endregion

		public RelatedReferralInfo()
		{
		}

		#region Public properties
		public EProviderReferralType ProviderReferralType
		{
			get { return m_providerReferralType; }
			set { m_providerReferralType = value; }
		}

		public int ReferralId
		{
			get { return m_referralId; }
			set { m_referralId = value; }
		}

		public string ReferralIdNumber
		{
			get { return m_referralIdNumber; }
			set { m_referralIdNumber = value; }
		}

		public EReferralType ReferralType
		{
			get { return m_referralType; }
			set { m_referralType = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Opens the old program's dialog that sets the referral the patient's progress is related to.
		/// </summary>
		public void LaunchSetRelatedDlg(int patientId)
		{
			LegacyHost.Ask(IntPtr.Zero, "the related referral", patientId);
		}

		/// <summary>
		/// Back to no referral.
		/// </summary>
		public void Clear()
		{
			m_providerReferralType = EProviderReferralType.To;
			m_referralId = 0;
			m_referralIdNumber = string.Empty;
			m_referralType = EReferralType.ByPatient;
		}

		/// <summary>
		/// True when other holds the same values.
		/// </summary>
		public bool CompareMemberwise(RelatedReferralInfo other)
		{
			return other != null && other.m_providerReferralType == m_providerReferralType
				&& other.m_referralId == m_referralId && other.m_referralIdNumber == m_referralIdNumber
				&& other.m_referralType == m_referralType;
		}
		#endregion
	}
}
