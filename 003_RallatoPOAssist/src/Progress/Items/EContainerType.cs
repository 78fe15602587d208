/*
 * Internal byte-backed tag for the kind of progress item container; Undefined is zero.
 */
using System;

namespace Rallato.POAssist.Progress.Items
{
  internal enum EContainerType : Byte
  {  
    Undefined = 0,
    Perio = 1,
    Procedure = 2,
    Referral = 3,
    ClinicalNote = 4
  }
}
