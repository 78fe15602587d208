/*
 * Bit mask of tooth surfaces, pits and cusps for chart painting, plus the kinds of paint command;
 * each flag is its own power of two, so any set of them fits in one int.
 */
using System;

namespace Rallato.PORep.Chart
{
    [Flags]
    public enum Paint2DSurfMaskFlags
    {
        None               =     0,
        Mesial             =     1,
        Occlusal           =     2,
        Distal             =   4,
        Lingual            =   8,
        Facial             =  16,
        Class5             =  32,

        /// <summary>
        /// Pits and cusps start at 64, above the six surface bits, so Mesial | Occlusal | Distal
        /// stays 7.
        /// </summary>
        MesialPit          =             64,
        DistalPit          =            128,
        MesiobuccalCusp    =            256,
        MesiolingualCusp   =            512,
        DistobuccalCusp    =          1024,
        DistolingualCusp   =          2048,

        MesiobuccalPit     =         4096,
        MesiolingualPit    =         8192,
        DistobuccalPit     =        16384,
        DistolingualPit    =        32768,
    }

    public enum PaintCommandType
    {
        POLYGON = 1,
        POLYLINE = 2,
        CIRCLE = 3,
        COLORCHANGE = 4
    }
}
