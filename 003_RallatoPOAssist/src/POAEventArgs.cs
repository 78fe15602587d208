using System;

namespace Rallato.POAssist
{
	/// <summary>
	/// Arguments of an InfoChanged event: why the object changed, what kind of change, and the
	/// objects concerned (null when none are named).
	/// </summary>
	public class POAEventArgs : EventArgs
	{
		private EInfoChangedReason m_reason = EInfoChangedReason.Undefined;
		private EPOAEventSpecifics m_specifics = EPOAEventSpecifics.NoAdditionalInfo;
		private object[] m_modifiedObjects = null;

		public POAEventArgs(EInfoChangedReason reason)
		{
			m_reason = reason;
		}

		public POAEventArgs(EInfoChangedReason reason, EPOAEventSpecifics specifics)
		{
			m_reason = reason;
			m_specifics = specifics;
		}

		#region Public Properties
		public EInfoChangedReason Reason
		{
			get { return m_reason; }
			set { m_reason = value; }
		}

		public EPOAEventSpecifics Specifics
		{
			get { return m_specifics; }
			set { m_specifics = value; }
		}

		public object[] ModifiedObjects
		{
			get { return m_modifiedObjects; }
			set { m_modifiedObjects = value; }
		}
		#endregion
	}
}
