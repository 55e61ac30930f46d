/// <summary>
/// Wheel selector whose All value 3 equals the bitwise union of Front (1) and Back (2).
/// </summary>
public enum JWheelType
{
	Front = 1,
	Back = 2,
	All = 3
}
