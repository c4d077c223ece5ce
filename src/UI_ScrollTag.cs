/*
 * Switches one scroll tag between a selected and an unselected look, as driven by
 * UI_ScrollTagList. Selecting disables the button so it can't be pressed again, swaps the index
 * sprite, shows the chain object and hides both side lines; Unselected restores each of these.
 */
using UnityEngine;
using UnityEngine.UI;

//스크롤 버튼 한개의 Tag 신호들
public class UI_ScrollTag : MonoBehaviour
{
    [SerializeField]
    Button tagButton;
    [SerializeField]
    GameObject tagChainObject;

    [SerializeField]
    Image buttonIndexImage;
    [SerializeField]
    Sprite unselectedIndexSprite;
    [SerializeField]
    Sprite selectedIndexSprite;

    [SerializeField]
    Image leftLine;
    [SerializeField]
    Image rightLine;

    public Image LeftLine { get { return leftLine; } }
    public Image RightLine { get { return rightLine; } }

    public void Selected()
    {
        //버튼의 이미지를 바꾼다.
        tagButton.interactable = false;
        buttonIndexImage.sprite = selectedIndexSprite;
        // The chain object and the side lines are optional and null-checked; tagButton and
        // buttonIndexImage are used without a check.
        if(tagChainObject != null)
            tagChainObject.gameObject.SetActive(true);

        if(leftLine != null)
            leftLine.color = Color.clear;
        if (rightLine != null)
            rightLine.color = Color.clear;
        //tag체인을 보이게 한다.
    }

    //하지만 선택해제
    public void Unselected()
    {
        tagButton.interactable = true;
        buttonIndexImage.sprite = unselectedIndexSprite;
        if (tagChainObject != null)
            tagChainObject.gameObject.SetActive(false);

        if (leftLine != null)
            leftLine.color = Color.white;
        if (rightLine != null)
            rightLine.color = Color.white;
        //tag체인을 보이지 않게 한다.
   
    }

    //또 하지만 다른곳 태그를 눌렀을때는 선택해제
}
