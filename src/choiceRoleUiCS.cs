/*
 * Splits the selected role's hero_synopsisText entry at commas. Fields 1 and 2 become the name and
 * synopsis, and addRoleBuff parses fields 4 and 5 as skill ids for addGameSkillBuff, so an entry
 * needs six fields.
 */
using UnityEngine;

//角色选择：名字,介绍,解锁价格,技能1,技能2
public class choiceRoleUiCS : MonoBehaviour
{
    public string roleName;
    public string synopsis;

    string[] Synopsis()
    {
        UtilsShare utils = UtilsShare.GetUtils();
        return utils.hero_synopsisText[utils.hero_role_id].Split(',');
    }

    public void setSynopsis()
    {
        string[] line = Synopsis();
        roleName = line[1];
        synopsis = line[2];
    }

    //角色技能加到跑步界面
    public void addRoleBuff()
    {
        string[] line = Synopsis();
        for (int i = 4; i < 6; i++)
        {
            UtilsShare.GetUtils().addGameSkillBuff(int.Parse(line[i]));
        }
    }
}
