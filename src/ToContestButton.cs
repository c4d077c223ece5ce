/*
 * Goes to StageChoice only when deck slots DanceDeck_0 through DanceDeck_5 are all saved; the
 * first missing slot stops the check and opens notMakeDeck instead.
 */
using UnityEngine;

public class ToContestButton : MonoBehaviour
{
    [SerializeField]
    AnimationPopup notMakeDeck;

    //배틀 시작하기 버튼을 누름
    public void CheckToContest()
    {

        //배틀 스테이지 안에 들어가서
        for (int i = 0; i < 10; i++)
        {
            if (PlayerPrefs.GetInt("DanceDeck_" + i.ToString(), -1) == -1)
            {
                break;
            }
            else
            {
                if (i >= 5)
                {
                    SceneMove.SceneChange_s("StageChoice");
                    return;
                }
            }
        }
        notMakeDeck.OpenPopup();


    }
}
