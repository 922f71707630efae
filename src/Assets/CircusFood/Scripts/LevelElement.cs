/// <summary>
/// A food or outfit's kind, name index and unlocking level.
/// </summary>
[System.Serializable]
public class LevelElement
{
	public TypeOfDressElement typeOfElement;
	public int nameOfElementIndex;
	public int level;
}
