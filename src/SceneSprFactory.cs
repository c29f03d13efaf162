/// <summary>
/// Holds only a public static counter that starts at zero.
/// </summary>
public class SceneSprFactory
{
    public static int SceneSprIDCounter = 0;
}
