using UnityEngine;

//열고 닫히는 팝업의 기본
public class AnimationPopup : MonoBehaviour
{
    public virtual void OpenPopup()
    {
        gameObject.SetActive(true);
    }

    public virtual void ClosePopup()
    {
        gameObject.SetActive(false);
    }
}
