/*
 * Read-only view of a patient's teeth, grouped as the whole mouth, each quadrant, each arch and
 * each side, together with the owning Patient. It also carries the change notifications of
 * IPOAssistInfoChanged and IPOAssistInfoChanging.
 */
using System;

namespace Rallato.POAssist.Progress.Mouth
{
  public interface IChartMouthFilter : IPOAssist, 
                                       IPOAssistInfoChanged, 
                                       IPOAssistInfoChanging
  {
    ToothCollection AllTeeth { get; }
    ToothCollection UpperLeftQuadrant { get; }
    ToothCollection UpperRightQuadrant { get; }
    ToothCollection LowerLeftQuadrant { get; }
    ToothCollection LowerRightQuadrant { get; }
    ToothCollection UpperArch { get; }
    ToothCollection LowerArch { get; }
    ToothCollection RightTeeth { get; }
    ToothCollection LeftTeeth { get; }

    Patient Patient { get; }
  }
}
