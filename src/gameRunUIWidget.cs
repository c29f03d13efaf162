/*
 * init sets the goal from myWalkMaxNum and empties the skill list; addSkillImageBuff then appends
 * to that list, repeats included.
 */
using UnityEngine;
using System.Collections.Generic;

//跑步界面：目标距离和角色技能
public class gameRunUIWidget : MonoBehaviour
{
    public float goal;
    public List<int> skillBuffs = new List<int>();

    public void init()
    {
        goal = UtilsShare.GetUtils().myWalkMaxNum;
        skillBuffs.Clear();
    }

    public void addSkillImageBuff(int id)
    {
        skillBuffs.Add(id);
    }
}
