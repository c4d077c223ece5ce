using UnityEngine;

//LepieDance에 횟수, 반복, 홈 춤을 더한 립
//몸 애니메이터는 이 오브젝트에 붙어 있다
public class LepieDanceTest : LepieDance
{
    int danceCount = 0;
    int repeatValue = 0;

    //저장된 홈 춤, 없으면 첫 번째 춤
    public static int GetHomeDanceValue {
        get { return PlayerPrefs.GetInt("HomeDance", 1); }
    }

    //몸 애니메이터의 상태가 정한 횟수만큼 돌 때까지
    public bool IsAnimating {
        get { return GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime < danceCount; }
    }

    public void Dance(int _danceValue, int _count)
    {
        Dance(_danceValue);
        danceCount = _count;
    }

    public void ChangeDance(int _danceValue, int _count)
    {
        StopDance();
        Dance(_danceValue, _count);
    }

    //쉬는 자세 (0)
    public void StopDance()
    {
        Dance(0, 0);
    }

    //StopRepeat 까지 계속 춘다
    public void SetRepeat(int _danceValue)
    {
        repeatValue = _danceValue;
        Dance(_danceValue, 1);
    }

    public void StopRepeat()
    {
        repeatValue = 0;
        StopDance();
    }

    void Update()
    {
        if (repeatValue != 0 && !IsAnimating)
            Dance(repeatValue, 1);
    }
}
