/// <summary>
/// Ten game languages; their order gives each its number, with EN as 0.
/// </summary>
public enum Language
{
	EN, KR, JP, CN, TI, IN, RU, VI, PO, GE
}
