using UnityEngine;

public static class StageDataContainer
{
    //다음에 할 스테이지 (깬 스테이지 + 1)
    public static int GetNowStage()
    {
        return PlayerPrefs.GetInt("NowStage", 1);
    }
}
