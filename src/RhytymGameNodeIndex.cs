/*
 * Pairs a note with two horizontal hit windows, each stored as fractions of a parent rect's width.
 * Init must run before Range is read, because it fills both windows from the note's local x and
 * width.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RhytymGameNodeIndex
{
    [SerializeField] RhytymGameNote rhytymGameNote;
    public RhytymGameNote RhytymGameNote {
        get { return rhytymGameNote; }
        set { rhytymGameNote = value; }
    }

    private Vector2[] range = new Vector2[2];
    public Vector2[] Range {
        get { return range; }
        set { range = value; }
    }

    [SerializeField] private bool isDown = true;

    public void Init(RectTransform _nodeRecttransform)
    {
        RectTransform tempRT = rhytymGameNote.GetComponent<RectTransform>();

        // Window 0 spans the note's own width, and window 1 adds 10 units on each side. For
        // example, a note 100 wide at x 200 in a parent 1000 wide gives 0.15 to 0.25 and 0.14 to
        // 0.26.
        range[0].x = (tempRT.localPosition.x - tempRT.rect.width / 2) / _nodeRecttransform.rect.width;
        range[0].y = (tempRT.localPosition.x + tempRT.rect.width / 2) / _nodeRecttransform.rect.width;

        range[1].x = (tempRT.localPosition.x - tempRT.rect.width / 2-10) / _nodeRecttransform.rect.width;
        range[1].y = (tempRT.localPosition.x + tempRT.rect.width / 2 + 10) / _nodeRecttransform.rect.width;

        for (int i = 0; i < range.Length; i++)
        {
            // A window that crosses an edge is shifted without changing its width, so -0.05 to
            // 0.05 becomes 0 to 0.1.
            if (range[i].x < 0)
            {
                range[i].y -= range[i].x;
                range[i].x -= range[i].x;
            }
            if (range[i].y > 1)
            {
                float shift = 1 - range[i].y;
                range[i].y += shift;
                range[i].x += shift;
            }
        }

    }
}
