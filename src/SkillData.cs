using CodeStage.AntiCheat.ObscuredTypes;

//SkillButton 오브젝트 이름 - 1
public enum E_SkillPassive
{
    PerfectScore,
    ComboScore,
    FeverTime,
}

//스킬 레벨(1부터, 저장)과 표 Resources/SkillData.csv
public class SkillData
{
    private static SkillData instance = null;
    public static SkillData Instance {
        get {
            if (instance == null)
                instance = new SkillData();
            return instance;
        }
    }

    //num,cost,discript_k,discript_e
    readonly string[][] table = DataTable.Load("SkillData");

    public int GetLevel(int _skill)
    {
        return ObscuredPrefs.GetInt("Skill_" + _skill, 1);
    }

    //표의 가격 x 레벨
    public int GetCost(E_SkillPassive _skill)
    {
        return int.Parse(table[(int)_skill][1]) * GetLevel((int)_skill);
    }

    public void LevelUp(E_SkillPassive _skill)
    {
        ObscuredPrefs.SetInt("Skill_" + (int)_skill, GetLevel((int)_skill) + 1);
        ObscuredPrefs.Save();
    }

    public string GetSkillDiscript(E_SkillPassive _skill, E_Language _e_Language)
    {
        return table[(int)_skill][_e_Language == E_Language.Korea ? 2 : 3];
    }
}
