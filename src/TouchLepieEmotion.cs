using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//립이 닿았을때 일정한 확률로 랜덤한 이펙트가 터진다.
public class TouchLepieEmotion : MonoBehaviour
{

    [SerializeField]
    LepieDanceTest lepieDanceTest;

    bool isActive = false;

    public void SetLepie()
    {
        // Values 71 to 99 pass, so about 29% of touches react, and none while one is playing.
        if (isActive == false && Random.Range(0, 100) > 70)
        {
            StartCoroutine(EmotionRoutine());
        }
    }

    public IEnumerator EmotionRoutine()
    {
        isActive = true;

        Debug.Log("TRUEEEE");
        //현재 춤을 취쇼
        //립의 특정 춤을 시작해라
        lepieDanceTest.StopDance();

        lepieDanceTest.Dance(3003, 1);
        //일정 시간 딜레이 후
        yield return new WaitForSeconds(1f);
        //해당 애니메이션이 끝나기를 기다림
        yield return new WaitWhile(() => lepieDanceTest.IsAnimating);
        //립의 애니메이션을 다시 원래대로 하라고
        lepieDanceTest.Dance(LepieDanceTest.GetHomeDanceValue, 1000);
        Debug.Log("FALSEEEEE");
        isActive = false;
    }

    public void SetActiveFalse()
    {
        // Clears the lock when the coroutine is cut off and never reaches its own reset.
        isActive = false;
    }
}
