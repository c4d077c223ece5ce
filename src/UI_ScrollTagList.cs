using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//스크롤 버튼에서 한개만 선택되게 하고, 다른곳 태그를 눌렀을때는 선택해제되게 한다.


public class UI_ScrollTagList : MonoBehaviour
{
    [SerializeField]
    UI_ScrollTag[] ui_Tags;
    [SerializeField]
    Scrollbar scrollbar;

    [SerializeField]
    int maxShowTagCount;

    int nowIndex;

    public event System.Action<int> TagOnEvent;

    /// <summary>
    /// Only one tag is selected: all are cleared, then _index is set; an index out of range throws.
    /// </summary>
    public void TagOn(int _index)
    {
        nowIndex = _index;
        // Stops any scroll still running so two animations do not fight over the bar.
        StopAllCoroutines();
        StartCoroutine(SortTag());

        for(int i = 0; i < ui_Tags.Length; i++)
        {
            ui_Tags[i].Unselected();
        }

        ui_Tags[_index].Selected();

        // Listeners learn which tab opened, including tabs opened from code.
        if (TagOnEvent != null)
        {
            TagOnEvent(_index);
        }
    }
     
    public IEnumerator SortTag()
    {
        //정력 스크롤바 정렬
        int leftTag = ui_Tags.Length - maxShowTagCount;
        int startIndex = nowIndex;

        // The last maxShowTagCount tags share one scroll position; with 8 tags and 4 shown, index
        // 6 scrolls to 4/4 = 1.
        if (nowIndex > leftTag)
        {
            startIndex = leftTag;
        }

        float timeTemp = 0;
        
        if(scrollbar != null)
        {
            while(timeTemp < 0.3f)
            {
                // Eases in for about 0.3s; if every tag fits, leftTag is 0 and the target is the start.
                scrollbar.value = Mathf.Lerp(scrollbar.value, leftTag == 0 ? 0 : ((float)startIndex / leftTag), timeTemp * 2.7f);

                yield return null;
                timeTemp += Time.deltaTime;
            }
        }
    }
}
