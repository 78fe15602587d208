/*
 * Internal, read-only set of flags for one tooth, such as extracted, crown, implant or hidden,
 * along with its EDentitionState.
 */
using System;

namespace Rallato.POAssist.Progress.Mouth
{
  interface IToothState
  {
    Boolean Extracted { get;  }
    Boolean Crown { get; }
    Boolean Implant { get; }
    Boolean ImpactedMesial { get;  }
    Boolean ImpactedDistal { get; }
    Boolean Pontic { get; }
    Boolean RetainerCrown { get; }
    Boolean Unerupted { get;  }
    EDentitionState DentitionState { get;  }
    Boolean Hidden { get;  }
  }
}
