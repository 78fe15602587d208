/*
 * Byte-backed classification of a tooth as permanent or primary, optionally supernumerary.
 */
namespace Rallato.POAssist.Progress
{
  public enum EDentitionState : byte
  {
    Undefined = 0,
    Permanent = 1,
    Primary = 2,
    PermamentSuperNumerary = 3,
    PrimarySuperNumerary = 4
  }
}
