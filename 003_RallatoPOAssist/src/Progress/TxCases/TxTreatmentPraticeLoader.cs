/*
 * Finds, across all patients, the treatment cases that match a TxTreatmentPraticeFilter.
 * Lightweight patient records are screened by provider and name bounds, full Patient objects are
 * built only for those that pass, and each one's TreatmentCases gets the case and procedure
 * filters before its cases are read. Progress goes to an optional abort dialog, which can also end
 * the patient scan early.
 */
using System;
using System.Collections;

using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.Persist;
using Rallato.Shared.Nondb;


namespace Rallato.POAssist.Progress.TxCases
{
    public class TxTreatmentPraticeLoader
    {
        /// <summary>
        /// Status is posted every fifth patient, so the dialog's step count is the patient count
        /// divided by five; 23 patients give 4 steps, updated at patients 5, 10, 15 and 20.
        /// </summary>
        const int m_patientModNum = 5;

        private TxTreatmentPraticeLoader() {}

        /// <summary>
        /// Returns one TreatmentCases for each accepted patient whose AllCases is non-empty; an
        /// abort yields the patients found so far rather than an error.
        /// </summary>
        public static TreatmentCases[] LoadPraticeCasesByFilter(TxTreatmentPraticeFilter txfilter,  IAbortDlg abortDlg)
        { 
            EntityCollection ecoll = SmallPatientRecord.LoadAll();
            if (abortDlg != null)
                abortDlg.ResetAbortDlg(ecoll.Count / m_patientModNum, "Loading Patients");

            ArrayList txPatientList = FilterPatient(ecoll, txfilter, abortDlg);

            ArrayList txCasesList = FilterCases(txPatientList, txfilter);

            return (TreatmentCases[])txCasesList.ToArray(typeof( TreatmentCases ));
        }

        private static ArrayList FilterPatient(EntityCollection patients, TxTreatmentPraticeFilter filter, IAbortDlg abortDlg)
        {
            ArrayList txPatientList = new ArrayList();

            int nCurPatient = 0;
            int nTotalPatients = patients.Count;

            foreach (SmallPatientRecord record in patients)
            {
                // An abort ends the scan but keeps the patients already accepted.
                if (abortDlg != null && abortDlg.UserAborted())
                    break;

                nCurPatient++;

                if (abortDlg != null)
                {
                    if (nCurPatient % m_patientModNum == 0)
                    {
                        abortDlg.UpdateStatus(String.Format("Processing patient {0} of {1}", nCurPatient, nTotalPatients));
                    }
                }

                // check for provider match
                if (filter.BeginProvider != null && filter.BeginProvider != "" && filter.BeginProvider != "<ALL>" &&
                    String.Compare(record.PrimaryProviderId, filter.BeginProvider) == -1)
                {
                    continue; // no match
                }

                // Both provider bounds are inclusive, so an id equal to a bound passes, and ids
                // compare case-sensitively.
                if (filter.EndProvider != null && filter.EndProvider != "" && filter.EndProvider != "<ALL>" &&
                    String.Compare(record.PrimaryProviderId, filter.EndProvider) == 1)
                {
                    continue; // no match
                }

                // check for patient name
                if (filter.BeginPatientName != null && filter.BeginPatientName != "" && filter.BeginPatientName != "<ALL>" &&
                    String.Compare(record.Name_LFM, filter.BeginPatientName, true) == -1)
                {
                    continue; // no match
                }

                // Names compare against Name_LFM ignoring case; with bounds "m" and "p", "Martin"
                // passes, while "Parker" sorts after "p" and is dropped, so a one-letter end bound
                // excludes longer names beginning with that letter.
                if (filter.EndPatientName != null && filter.EndPatientName != "" && filter.EndPatientName != "<ALL>" &&
                    String.Compare(record.Name_LFM, filter.EndPatientName, true) == 1)
                {
                    continue; // no match
                }

                // we got to the end, we really load this patient
                txPatientList.Add(new Patient(record.PatientId));
            }

            return txPatientList;
        }

        /// <summary>
        /// The filters are assigned to each patient's TreatmentCases before AllCases is read;
        /// patients whose AllCases is empty are left out.
        /// </summary>
        private static ArrayList FilterCases(ArrayList patients, TxTreatmentPraticeFilter filter)
        {
            ArrayList txCaseList = new ArrayList();

            foreach (Patient patient in patients)
            {
                patient.Progress.TreatmentCases.CaseFilter = filter.CaseFilter;
                patient.Progress.TreatmentCases.ProcedureFilter = filter.ProcedureFilter;

                if (patient.Progress.TreatmentCases.AllCases.Length > 0)
                {
                    txCaseList.Add(patient.Progress.TreatmentCases);
                }
            }

            return txCaseList;
        }
    }

}
