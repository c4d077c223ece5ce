using System.Collections;
using UnityEngine;

namespace Brinolor
{
    //눌렀을 때 0.1초에 1.2배로 커졌다가 0.2초에 돌아온다
    public class UI_BBoing : MonoBehaviour
    {
        public void Bboing()
        {
            StopAllCoroutines();
            StartCoroutine(BboingRoutine());
        }

        IEnumerator BboingRoutine()
        {
            for (float t = 0; t < 0.2f; t += Time.deltaTime)
            {
                float scale = 1 + 0.2f * (1 - Mathf.Abs(t - 0.1f) / 0.1f);
                transform.localScale = new Vector3(scale, scale, 1);
                yield return null;
            }
            transform.localScale = Vector3.one;
        }
    }
}
