using UnityEngine;

//리듬게임 노트 한개, 탭 판정을 이벤트로 알린다
public class RhytymGameNote : MonoBehaviour
{
    public event System.Action PerfectEvent;
    public event System.Action GoodEvent;
    public event System.Action MissEvent;

    bool isMiss = false;

    public void Perfect()
    {
        if (!isMiss && PerfectEvent != null)
            PerfectEvent();
    }

    public void Good()
    {
        if (!isMiss && GoodEvent != null)
            GoodEvent();
    }

    //놓친 노트는 사라진다, _isEvent 일 때만 MissEvent
    public void Miss(bool _isEvent)
    {
        isMiss = true;
        gameObject.SetActive(false);
        if (_isEvent && MissEvent != null)
            MissEvent();
    }
}
