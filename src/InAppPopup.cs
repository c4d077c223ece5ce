using UnityEngine;
using UnityEngine.UI;

public enum E_QuestReward
{
    Pear,
}

//인앱 상품 구매 확인 팝업
public class InAppPopup : AnimationPopup
{
    [SerializeField]
    Image icon;
    [SerializeField]
    Text countText;
    [SerializeField]
    Text costText;

    System.Action onBuy;

    public void Init(E_QuestReward _e_QuestReward, int _icon, int _count, float _cost, System.Action _onBuy)
    {
        icon.sprite = Resources.Load<Sprite>("Icon/" + _e_QuestReward + "_" + _icon);
        countText.text = _count.ToString();
        costText.text = _cost.ToString();
        onBuy = _onBuy;
    }

    //구매 버튼
    public void Buy()
    {
        onBuy();
        ClosePopup();
    }
}
