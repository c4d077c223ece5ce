/*
 * Shows one passive skill's icon, level and shell cost, and levels it up when pressed. Start turns
 * the GameObject name into the skill index, and Init fills the fields from SkillData. LevelUp
 * spends shells and raises the level, then reruns Init and CheckCanBuy so the next cost is shown;
 * if the player is short, it opens the shell shop tab instead. The static isJumping flag is shared
 * by every button, so only one level-up dance plays at a time.
 */
using Brinolor;
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
    //스킬 버튼 한개 하나의 클래스

    public class SkillButton : MonoBehaviour
    {
        [Header("SkillIndex")]
        [SerializeField]
        Image skillIcon;       //스킬 아이콘
        [SerializeField]
        Text skillName;        //스킬 이름
        [SerializeField]
        Text skillLevel;       //스킬 레벨
        [SerializeField]
        Text costText;      //스킬 도토리 가격
        [SerializeField]
        Text discriptText;
        LanguageTransText discriptTransText;
        [SerializeField]
        Button buyButton;


        [Header("Particle")]
        [SerializeField]
        ParticleSystem touchParticle;

        [SerializeField]
        ParticleSystem lepieParticle;
        int skillValue;     //이 클래스의 스킬 번호
        int skillCost;
        [Header("Lepie")]
        [SerializeField]
        LepieDanceTest lepieDance;
        [SerializeField]
        UI_BBoing ui_BBoing;

        [Header("other")]
        [SerializeField]
        ToInApp toInApp;

        private void Start()
        {
            //번호를 받아온다.(+1로 넣어놨기 때문에 원래값으로 만들어준다)
            skillValue = int.Parse(name);
            // The object's name is the index plus one, so a button named "3" gives skillValue 2; a
            // name that is not a number makes int.Parse throw.
            skillValue--;


            Init();
            CheckCanBuy();
        }
        private void OnEnable()
        {

            // On the first enable this runs before Start, while skillCost is still 0, so Start
            // repeats the check once the cost is known.
            CheckCanBuy();

            gameObject.transform.localScale = Vector3.one;
        }



        public void CheckCanBuy()
        {
            // The button is grey when the cost exceeds MoneyData.Pear and blue otherwise; an exact
            // match counts as affordable.
            if (skillCost > MoneyData.Pear)
            {
                Debug.Log("Gary");
                buyButton.targetGraphic.color = new Color(0.454901960f, 0.454901960f, 0.454901960f);
            }
            else
            {
                buyButton.targetGraphic.color = new Color(0.16078432f, 0.7294118f, 1f);
            }
            
        }


        //레벨업 버튼을 누를때

        public void LevelUp()
        {

            // This uses the same rule as CheckCanBuy; when shells are short, the shop opens on the
            // shell tab and nothing is spent.
            if (skillCost > MoneyData.Pear)
            {
                toInApp.ToPear();
                return;
            }

            //해당 스킬 데이터의 레벨을 올린다.
            SkillData.Instance.LevelUp((E_SkillPassive)skillValue);


            //간단한 파티클
            lepieParticle.Play();
            touchParticle.Play();
            //립이 춤추게

            //버튼의 조개 삭감
            MoneyData.Addpear(-skillCost);

            // Refreshes cost, level and colour after the level-up so the next price is shown.
            Init();
            CheckCanBuy();
            //립이 딩딩 거림
            if(isJumping == false)
            {
                // isJumping is static, so a press on any button while a dance plays skips this
                // step; StopDance clears the flag 1.2 seconds later through Invoke by method name.
                lepieDance.ChangeDance(3001,1);
                isJumping = true;
                Invoke("StopDance", 1.2f);
            }
            ui_BBoing.Bboing();

            SoundControl.PlaySound(E_SoundType.LevelUp);
        }


        static bool isJumping = false;
        /// <summary>
        /// Returns Lepie to the home dance and lets the next level-up start a new one.
        /// </summary>
        public void StopDance()
        {
            lepieDance.ChangeDance(LepieDanceTest.GetHomeDanceValue, 1);
            lepieDance.SetRepeat(LepieDanceTest.GetHomeDanceValue);
            isJumping = false;
        }


        //설정
        public void Init()
        {


            //스킬 아이콘 설정
            skillIcon.sprite = IconContainer.GetSkillIcon(skillValue + 1);

            //스킬 코드스트
            skillCost = SkillData.Instance.GetCost((E_SkillPassive)skillValue);
            
            //스킬 한글화
            discriptTransText = new LanguageTransText(discriptText,
                SkillData.Instance.GetSkillDiscript((E_SkillPassive)skillValue,E_Language.Korea),
                SkillData.Instance.GetSkillDiscript((E_SkillPassive)skillValue,E_Language.English)
                );


            //스킬 비용을 업데이트한다.

            if (costText != null)
            {
                costText.text = skillCost.ToString();
            }

            //스킬 레벨
            skillLevel.text = "LV. " + SkillData.Instance.GetLevel(skillValue).ToString();
        }
    }
    
}
