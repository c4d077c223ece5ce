using CodeStage.AntiCheat.ObscuredTypes;

//조개(Pear)
public static class MoneyData
{
    public static int Pear
    {
        get { return ObscuredPrefs.GetInt("Pear", 0); }
    }

    //음수면 조개를 쓴다
    public static void Addpear(int _count)
    {
        ObscuredPrefs.SetInt("Pear", Pear + _count);
        ObscuredPrefs.Save();
    }
}
