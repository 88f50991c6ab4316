/// <summary>
/// Road kinds, numbered from None = 0 through FlickRoad = 9.
/// </summary>
public enum RoadType
{
	None,
	StraightRoad,
	DoubleRoad,
	SlideRoad,
	InterruptedRoad,
	ClimbRoad,
	LoopRoad,
	StropRoad,
	SpiralRoad,
	FlickRoad,
}
