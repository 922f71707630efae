/// <summary>
/// An enumeration with no named members, so only its default value zero exists.
/// </summary>
public enum SquareTypes
{
}
