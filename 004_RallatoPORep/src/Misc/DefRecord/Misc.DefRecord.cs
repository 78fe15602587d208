/*
 * Kinds of definition record, counted from Undefined at 0; explicit values pin some members and
 * leave gaps.
 */
namespace Rallato.PORep.Misc.DefRecord
{
    public enum EDefType : short
    {
        Undefined, BillingType, MedAlert, FollowUp, AltProcName, ApptCodeType, AdminCode, Payment = 6, RsStatus, InitReason, Adjustment, TableName, Prescriptions,
        /// <summary>
        /// 16 skips 15, and 28 further down skips 27.
        /// </summary>
        RecallStatus, ClaimFormat, GlobalError, ProcCodeCatagory = 16, PaintType, Abnormality,
        FeeNames, InsurancePercent, Security, Annotate, TaxDiscount = 23,Diagnosis,ProviderSpeciality,AttachmentCode,
        ReferralSpeciality=28,
        ProviderCodes=29
    };
}
