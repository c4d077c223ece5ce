using UnityEngine;

//아이콘은 종류와 번호로 Resources/Icon 에서 찾는다
public static class IconContainer
{
    public static Sprite GetSkillIcon(int _skill)
    {
        return Resources.Load<Sprite>("Icon/Skill_" + _skill);
    }

    public static Sprite GetDanceIcon(int _dance)
    {
        return Resources.Load<Sprite>("Icon/Dance_" + _dance);
    }

    public static Sprite GetDressIcon(E_Dress _e_Dress, int _dress)
    {
        return Resources.Load<Sprite>("Icon/" + _e_Dress + "_" + _dress);
    }
}
