/// <summary>
/// The hero's hit points, which Hero.Hurt lowers by one for each unshielded hit.
/// </summary>
public class HeroInfo
{
    public int Hp;
}
