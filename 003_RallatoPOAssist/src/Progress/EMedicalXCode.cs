/*
 * Int-backed codes where None (0) is the default of an unset value.
 */
namespace Rallato.POAssist.Progress
{
  public enum EMedicalXCode : int
  {
    None = 0,
    MedicalInsurance = 1,
    XCodeExists = 2,
    MedicalClaimExists = 3
  }
}
