using Brinolor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
    //스테이지 이미지와 프로그레스바, 스테이지 글씨, 프로그레스 바에 표현되는 텍스트가 들어감
    public class StageInfo : MonoBehaviour
    {
        /// <summary>
        /// Stage icons, stage label and progress bar out of 50 stages.
        /// </summary>
        [Header("Icon")]
        [SerializeField]
        Sprite[] stageIconSprite;
        [SerializeField]
        Image[] stageIconImage;

        //이미지들을 밝거나 어둡게 해야해
        //현재 스테이지 +1번까지 밝아짐

        [Header("Tittle")]
        [SerializeField]
        Text stageText;

        [Header("ProgressBar")]
        [SerializeField]
        Image progressFill;
        float maxFill;
        [SerializeField]
        Text progressText;



        private void Awake()
        {
            //최대 길이
            maxFill = progressFill.rectTransform.rect.width;
        }


        private void Start()
        {
            Init();
        }

        public void Init()
        {
            // GetNowStage returns the next stage, so minus one is the count of cleared stages.
            int nowStage = StageDataContainer.GetNowStage() - 1;
            //스테이지 아이콘들을 스테이지에 따라 활성화해줌
            for (int i = 0; i < stageIconImage.Length; i++)
            {
                stageIconImage[i].sprite = stageIconSprite[i];
                // Icons past the cleared count are dimmed; the colour is never reset, so a later
                // Init cannot relight one.
                if (nowStage < i + 1)
                {
                    stageIconImage[i].color = new Color(0.3f, 0.3f, 0.3f);
                }
            }
            //스테이지 텍스트를 현재 스테이지로
            stageText.text = "STAGE " + nowStage.ToString();

            //프로그레스 텍스트를 현재 50스테이지 중 맞는 스테이지로
            progressText.text = "(" + (StageDataContainer.GetNowStage() - 1) + "/" + 50 + ")";

            SetFill();
        }

        public void SetFill()
        {
            // With 25 cleared and a 400px bar, width is 25/50*400 = 200.
            float fillWidth = ((StageDataContainer.GetNowStage() - 1) / 50f) * maxFill;
            //Init에서 데이터를 받아와서 프로그레스바를 설정
            StartCoroutine(SetFillRoutine(fillWidth));

        }



        public IEnumerator SetFillRoutine(float _width)
        {
            //Lerp로 부드럽고 재밌게

            float t = 0;

            while (t < 1)
            {
                // Each frame moves 60% of the remaining gap for about one second, so it eases in.
                progressFill.rectTransform.sizeDelta =
                    new Vector2(
                        Mathf.Lerp(progressFill.rectTransform.rect.width, _width,
                        0.6f)
                        , progressFill.rectTransform.rect.height);

                t += Time.deltaTime;
                yield return null;
            }
        }
    }
}
