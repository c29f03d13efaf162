/// <summary>
/// A TSprite that adds nothing to its base.
/// </summary>
public class SceneSprite : TSprite
{
}
