/// <summary>
/// The difficulty; Game divides by its value, so none is zero.
/// </summary>
public enum Level
{
	EASY = 1,
	MEDIUM = 2,
	HARD = 3
}
