/*
 * Bit flags for a surface restoration's pits and cusps, with masks grouping pits by surface; e.g.
 * BuccalSurfaceReplacementPits 0x140 is MesiobuccalPit | DistobuccalPit.
 */
using System;
namespace Rallato.PORep.Progress
{
    [Flags]
    public enum SurfaceRestorationFlags
    {
        None = 0x0,
        MesialPit = 0x1,
        DistalPit = 0x2,
        MesiobuccalCusp= 0x4,
        MesiolingualCusp = 0x8,
        DistobuccalCusp = 0x10,
        DistolingualCusp = 0x20,
        MesiobuccalPit = 0x40,
        MesiolingualPit = 0x80,
        DistobuccalPit = 0x100,
        DistolingualPit = 0x200,
        /// <summary>
        /// 0x3C3 holds every pit bit and no cusp bit.
        /// </summary>
        AllPits = 0x3C3,
        OcclusalSurfaceReplacementPits = 0x3C3,
        MesialSurfaceReplacementPits = 0xC0,
        DistalSurfaceReplacementPits = 0x300,
        BuccalSurfaceReplacementPits = 0x140,
        LingualSurfaceReplacementPits = 0x280
    }

}
