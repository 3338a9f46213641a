/// <summary>
/// Area shapes numbered from 1: Single 1, Circle 2, Sector 3, Rectangle 4, All 5; 0 has no name.
/// </summary>
public enum AOEType
{
	Single = 1,
	Circle,
	Sector,
	Rectangle,
	All
}
