/*
 * Internal contract that answers yes/no queries about a tooth position, such as extracted,
 * crowned, implant or unerupted. ToDate is the only settable member.
 */
using System;

namespace Rallato.POAssist.Progress.Mouth
{
  interface IPerioMouthFilter
  {
    bool ToothIsExtracted(short toothPosition);
    bool ToothHasCrown(short toothPosition);
    bool ToothIsImplant(short toothPosition);
    bool ToothIsImpactedMesial(short toothPosition);
    bool ToothIsImpactedDistal(short toothPosition);
    bool ToothIsPontic(short toothPosition);
    bool ToothIsUnerupted(short toothPosition);

    DateTime ToDate { get; set; }
  }
}
