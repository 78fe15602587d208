/*
 * Plain holder of the bounds for TxTreatmentPraticeLoader: patient name and provider ranges, plus
 * case and procedure filters passed on to each patient's TreatmentCases.
 */
using System;

namespace Rallato.POAssist.Progress.TxCases
{
	public class TxTreatmentPraticeFilter
	{
        /// <summary>
        /// A null, empty or "&lt;ALL&gt;" value turns that bound off.
        /// </summary>
        public String BeginPatientName = null;
        public String EndPatientName = null;
        public String BeginProvider = null;
        public String EndProvider = null;
        public TxProcedureFilter ProcedureFilter = null;
        public TxCaseFilter CaseFilter = null;

        public TxTreatmentPraticeFilter() {}
    }


}
