/*
 * Tracks a two-part long note by listening to the hit events of its notes and recording, in order,
 * which part was hit. A Perfect or Good on the current part marks it and advances nowNote. A Miss
 * before both parts are done shows the miss image, fails every remaining note and blocks further
 * hits. The static isPlay is shared by all instances: it becomes true after the first part and
 * false after the second part or a miss.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Spine.Unity;
public class RhythmGameLongNote : MonoBehaviour
{
    [SerializeField] private Image missImage;
    [SerializeField] private RhytymGameNote [] originNotes;
    private int nowNote;
    private bool isMiss;
    private bool[] isGood = new bool[2];
    public bool[] IsGood {
        get { return isGood; }
    }
    private static bool isPlay = false;
    public static bool IsPlay {
        get { return isPlay; }
    }


    void Start()
    {
        for (int i = 0; i < originNotes.Length; i++)
        {
            originNotes[i].PerfectEvent += Perfect;
            originNotes[i].GoodEvent += Good;
            originNotes[i].MissEvent += Miss;
        }

        
    }

    public void Miss()
    {
        // After both parts are hit, nowNote is 2 and any later event returns here, so a miss
        // cannot undo a finished note.
        if (nowNote >= isGood.Length)
            return;
        if (isGood[nowNote])
            return;
        if (isMiss)
            return;

        isMiss = true;
        missImage.gameObject.SetActive(true);
        for (int i = nowNote; i < originNotes.Length; i++)
        {
            originNotes[i].Miss(false);
        }
        isPlay = false;
    }

    public void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            
        }
    }

    public void Good()
    {
        if (nowNote >= isGood.Length)
            return;
        if (isMiss)
            return;
        if (isGood[nowNote])
            return;

        isGood[nowNote] = true;

        if(nowNote == 0)
            isPlay = true;
        else
            isPlay = false;

        nowNote++;
    }
    public void Perfect()
    {
        if (nowNote >= isGood.Length)
            return;
        if (isMiss)
            return;
        if (isGood[nowNote])
            return;

        isGood[nowNote] = true;

        if (nowNote == 0)
            isPlay = true;
        else
            isPlay = false;

        nowNote++;
    }
}
