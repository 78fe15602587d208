namespace Rallato.Shared
{
	/// <summary>
	/// The engine that draws the chart. The chart names its 2D engine in three ways.
	/// </summary>
	public enum EEngineFlavor
	{
		Unknown = 0,
		TwoD = 1,
		Engine2D = TwoD,
		PELNERO_ENGINE_2D = TwoD,
		Engine3D = 2,
		EngineBrush = 3,
		GraphicDevice_Dotnet = 4
	}
}
