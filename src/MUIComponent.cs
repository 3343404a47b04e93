/// <summary>
/// The base of the interface's widgets.
/// </summary>
public class MUIComponent : MSprite
{
}
