/*
 * Tests a procedure against two inclusive date ranges, one on its creation date and one on its
 * entry date.
 */
using System;

using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.TxCases
{
    public class TxProcedureFilter
    {
        private DateTime m_beginCreateRange = DateTime.MinValue;
        private DateTime m_endCreateRange = DateTime.MaxValue;
        private DateTime m_beginEntryRange = DateTime.MinValue;
        private DateTime m_endEntryRange = DateTime.MaxValue;

        public TxProcedureFilter(DateTime beginRangeCreateDate, DateTime endRangeCreateDate, 
                                 DateTime begingRangeEntryDate, DateTime endRangeEntryDate)
        {
            m_beginCreateRange = beginRangeCreateDate;
            m_endCreateRange = endRangeCreateDate;
            m_beginEntryRange = begingRangeEntryDate;
            m_endEntryRange = endRangeEntryDate;
        }

        /// <summary>
        /// Creation dates compare by calendar day only, so an end bound at midnight of a day still
        /// accepts a procedure created that afternoon; the entry Date keeps its time of day, so the
        /// same bound there would reject it.
        /// </summary>
        public bool ProcedureInRange(ProcedureContainer procedure)
        {
            if (procedure.CreateDate.Date >= m_beginCreateRange.Date && procedure.CreateDate.Date <= m_endCreateRange.Date &&
                procedure.Date >= m_beginEntryRange && procedure.Date <= m_endEntryRange)
            {
                return true;
            }

            return false;
        }
    }
}
