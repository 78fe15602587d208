/*
 * Kinds of consent, with zero kept as the undefined value.
 */
namespace Rallato.PORep.Consents
{
    public enum EConsentType : int
    {
        Undefined = 0,
        TreatmentCaseConsent = 1
    }
}
