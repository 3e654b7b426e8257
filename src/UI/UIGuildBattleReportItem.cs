/*
 * Fills one player row of a guild battle report. Child components are looked up once, on the first
 * UpdateItem call. Each call then sets the background stripe from teamside, writes name, kills,
 * deaths and score, and starts an asynchronous load of the head sprite chosen by career and sex.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIGuildBattleReportItem : MonoBehaviour
    {
        private Text textName;
        private Text textKill;
        private Text textDeath;
        private Text textScore;
        private GameObject Bg;
        private Image ioonHead;

        private bool bInit;

        void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();
            textKill = UITools.RecursionSearch(transform, "TextKill").GetComponent<Text>();
            textDeath = UITools.RecursionSearch(transform, "TextDeath").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            ioonHead = UITools.RecursionSearch(transform, "Head").GetComponent<Image>();
            Bg = UITools.RecursionSearch(transform, "ImageBg").gameObject;
        }

        public void UpdateItem(ProtoMessage.GuildChallengePlayerInfo info, int teamside)
        {
            if (!bInit)
            {
                Init();
            }
            // The flag is set after Init, so later calls reuse the cached references and do not
            // search the hierarchy again.
            bInit = true;
			//左边空白，右边紫
			if(teamside == 1 )
			{
				// In this branch teamside is 1, so the odd test always wins and the background is
				// hidden.
				if((teamside)%2==0)
				{
 				   Bg.SetActive(true);
				}
				else
				{
 				   Bg.SetActive(false);
				}
			}
			//左边紫，右边空白
			else{
				// Here teamside is anything except 1. Even values such as 2 hide the background,
				// and odd values such as 3 show it.
				if((teamside)%2==0)
				{
 				   Bg.SetActive(false);
				}
				else
				{
 				   Bg.SetActive(true);
				}			
			}

            textName.text = info.name;
            textKill.text = info.killNumber.ToString();
            textDeath.text = info.deathNumber.ToString();
            textScore.text = info.killIntegral.ToString();

            // The sprite arrives later through the callback, so the head keeps its previous sprite
            // until the load completes.
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)info.job, (ProtoMessage.Sex_Type)info.sex), p =>
            {
                ioonHead.sprite = p;
            });
        }

        private void SetHeadSprite(Sprite sprite)
        {
            ioonHead.sprite = sprite;
        }
    }
}
