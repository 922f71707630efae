/// <summary>
/// The two kinds of element that LevelElement can be.
/// </summary>
public enum TypeOfDressElement
{
	Hrana,
	Odeca
}
