/*
 * Decides whether a treatment case passes a filter on finance expiration date, priority and
 * status; TxTreatmentPraticeLoader assigns it to each patient's TreatmentCases.
 */
using System;

using Rallato.PORep;

namespace Rallato.POAssist.Progress.TxCases
{
    public class TxCaseFilter
    {
        private ECasePriority[] m_priorities = null;
        private ECaseStatus[] m_statuses = null;
        private DateTime m_beginRange = DateTime.MinValue;
        private DateTime m_endRange = DateTime.MaxValue;

        /// <summary>
        /// A null or empty priorities or statuses array accepts every value; the two date bounds
        /// are applied in every case.
        /// </summary>
        public TxCaseFilter(ECasePriority[] priorities, ECaseStatus[] statuses, 
                            DateTime beginFeeExpirationRange, DateTime endFeeExpirateionRange)
        {
            m_priorities = priorities;
            m_statuses   = statuses;
            m_beginRange = beginFeeExpirationRange;
            m_endRange   = endFeeExpirateionRange;
        }

        /// <summary>
        /// All three tests must pass, and later tests are skipped once one fails. The date range is
        /// inclusive at both ends and compares full date and time, so an end bound at midnight
        /// rejects a case expiring later that day. With a one-entry priority list, any case with
        /// another Priority fails without its status being checked.
        /// </summary>
        public bool CaseInRange(TxCase txcase)
        {

            bool tranPass = true;
            // see if finance expiration falls in range

            if (txcase.FinanceExpirationDate < m_beginRange || txcase.FinanceExpirationDate > m_endRange)
            {
                tranPass = false;
            }
        
            // check priority
            if (tranPass == true && m_priorities != null && m_priorities.Length > 0)
            {
                bool isPriInList = false;
                foreach (ECasePriority pri in m_priorities)
                {
                    if (txcase.Priority == pri)
                    {
                        isPriInList = true;
                        break;
                    }
                }

                if (isPriInList == false)
                {
                    tranPass = false;
                }
            }

            // check status
            if (tranPass == true && m_statuses != null && m_statuses.Length > 0)
            {
                bool isStatusInList = false;
                foreach (ECaseStatus status in m_statuses)
                {
                    if (txcase.Status == status)
                    {
                        isStatusInList = true;
                        break;
                    }
                }

                if (isStatusInList == false)
                {
                    tranPass = false;
                }
            }

            return tranPass;
        }
    }
}
