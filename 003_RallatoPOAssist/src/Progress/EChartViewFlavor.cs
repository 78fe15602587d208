using System;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// Define a flavor for controlling what part of the patient mouth should be considered in chart view Notification
	/// </summary>
	public enum EChartViewFlavor : short
	{ 
		/// <summary>
		/// Values are grouped by range: quadrants 1-4, arches 10-11, sides 20-21, full mouth 30,
		/// teeth 41-72.
		/// </summary>
		Undefined = 0, 
		
		/// <summary>
		/// Quadrants 
		/// </summary>
		QuadrantUR = 1, 
		QuadrantUL = 2, 
		QuadrantLL = 3, 
		QuadrantLR = 4, 
		
		/// <summary>
		/// Arches and mouth parts
		/// </summary>
		UpperArch = 10, 
		LowerArch = 11, 
		RightMouth = 20, 
		LeftMouth = 21, 
		FullMouth = 30,
		
		/// <summary>
		/// Specific tooth positions - see <see cref="Rallato.PORep.EToothIndex"/>
		/// </summary>
		ToothPos1 = 41, 
		ToothPos2 = 42,
		ToothPos3 = 43,
		ToothPos4 = 44,
		ToothPos5 = 45, 
		ToothPos6 = 46,
		ToothPos7 = 47,
		ToothPos8 = 48,
		ToothPos9 = 49,
		ToothPos10 = 50,
		ToothPos11 = 51,
		ToothPos12 = 52,
		ToothPos13 = 53,
		ToothPos14 = 54,
		ToothPos15 = 55,
		ToothPos16 = 56  ,
		ToothPos17 = 57,
		ToothPos18 = 58,
		ToothPos19 = 59,
		ToothPos20 = 60,
		ToothPos21 = 61,
		ToothPos22 = 62,
		ToothPos23 = 63,
		ToothPos24 = 64,
		ToothPos25 = 65,
		ToothPos26 = 66,
		ToothPos27 = 67,
		ToothPos28 = 68,
		ToothPos29 = 69,
		ToothPos30 = 70,
		ToothPos31 = 71,
		ToothPos32 = 72,

		/// <summary>
		/// Names of the chart's zoom menu (001), aliases of the areas above
		/// </summary>
		LowerUpperZoomedIn = UpperArch,
		LowerUpperZoomedOut = LowerArch,
		OnlyGraphicChart = FullMouth,
		GRAPHIC_CHART = FullMouth,

		/// <summary>
		/// Layers the planner's chart draws (005), combined as flags over the full mouth
		/// </summary>
		ChartViewModel = 0x100,
		ChartViewRestoration = 0x200,
		ChartViewSiteValues = 0x400,
		ChartViewFragments = 0x800,
		ChartViewGengivalMargin = 0x1000
	}
}
