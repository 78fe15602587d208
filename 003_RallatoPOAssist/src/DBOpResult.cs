namespace Rallato.POAssist
{
	/// <summary>
	/// The outcome of a database operation of a POAssist object, with additional information
	/// and a text for the user.
	/// </summary>
	public class DBOpResult
	{
		private EDBResult m_result = EDBResult.Undefined;
		private EDBAdditionalInformation m_additionalInformation = EDBAdditionalInformation.NoAdditionaInfo;
		private string m_additionalInfoText = string.Empty;

		public DBOpResult(EDBResult result)
		{
			m_result = result;
		}

		#region Public Properties
		public EDBResult Result
		{
			get { return m_result; }
			set { m_result = value; }
		}

		public EDBAdditionalInformation AdditionalInformation
		{
			get { return m_additionalInformation; }
			set { m_additionalInformation = value; }
		}

		public string AdditionalInfoText
		{
			get { return m_additionalInfoText; }
			set { m_additionalInfoText = value; }
		}
		#endregion
	}
}
