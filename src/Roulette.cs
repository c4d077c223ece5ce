using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//의상 네개는 E_Dress 순서, 조개와 티켓은 이름 뒤의 숫자만큼
public enum E_RouletteReward
{
    Hat,
    Cloth,
    Shoes,
    Acc,
    Pear_100,
    Pear_300,
    Pear_500,
    Pear_1000,
    Pear_1500,
    Pear_3000,
    Pear_5000,
    Ticket_1,
    Ticket_2,
    Ticket_3,
    Ticket_5,
}

//룰렛 한 칸
[System.Serializable]
public class RouletteElement
{
    [SerializeField]
    E_RouletteReward e_RouletteReward;
    public E_RouletteReward E_RouletteReward {
        get { return e_RouletteReward; }
    }

    //그 부위 의상 중 이 룰렛이 주는 것 하나
    public int GetRandomDress(E_RouletteType _e_RouletteType)
    {
        List<DressData> dresses = DressDataContainer.Dresses.FindAll(
            dress => dress.num / 250 == (int)e_RouletteReward && dress.roulette == _e_RouletteType);
        return dresses[Random.Range(0, dresses.Count)].num;
    }
}

public class Roulette : MonoBehaviour
{
    [SerializeField]
    E_RouletteType e_RouletteType;
    public E_RouletteType GET_E_RouletteType {
        get { return e_RouletteType; }
    }

    [SerializeField]
    RouletteElement[] rouletteElements;
    [SerializeField]
    Transform wheel;
    [SerializeField]
    Button button;
    [SerializeField]
    InAppRewardPopup inAppRewardPopup;

    //룰렛 버튼: 광고 룰렛은 광고를 보고, 조개 룰렛은 이름의 조개(500/1500)를 내고 돌린다
    public void Spin()
    {
        switch (e_RouletteType)
        {
            case E_RouletteType.Roulette_Ads:
                MoPubAdManager.Instance.ShowRewardedVideo(() => StartCoroutine(RoulleteRoutine()));
                return;
            case E_RouletteType.Roulette_500:
                MoneyData.Addpear(-500);
                break;
            case E_RouletteType.Roulette_1500:
                MoneyData.Addpear(-1500);
                break;
        }
        StartCoroutine(RoulleteRoutine());
    }

    public IEnumerator RoulleteRoutine()
    {
        button.interactable = false;

        //두 바퀴 돌고 뽑힌 칸에서 멈춘다 (약 2초)
        int pick = Random.Range(0, rouletteElements.Length);
        float angle = 720 + pick * 360f / rouletteElements.Length;
        float t = 0;
        while (t < 2)
        {
            t += Time.deltaTime;
            wheel.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(0, angle, t / 2));
            yield return null;
        }

        inAppRewardPopup.GetRouletteReward(this, rouletteElements[pick], e_RouletteType == E_RouletteType.Roulette_Ads);
    }

    //보상 팝업이 닫히면 다시 누를 수 있게
    public void ToButton()
    {
        button.interactable = true;
    }
}
