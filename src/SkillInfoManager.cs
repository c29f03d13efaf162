/// <summary>
/// A lazily created single instance; InitSkill calls UtilsShare's getHeroHP and keeps no result.
/// </summary>
public class SkillInfoManager
{
    private static SkillInfoManager ins;

    public static SkillInfoManager GetIns()
    {
        if (ins == null)
        {
            ins = new SkillInfoManager();
        }
        return ins;
    }

    //根据所选角色计算技能加成
    public void InitSkill()
    {
        UtilsShare.GetUtils().getHeroHP();
    }
}
