/*
 * Fills one contested-site row: the site name and two fill bars with percentage labels. Each bar
 * is one guild's integral divided by the site's occupyIntegral.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIGuildBattleSiteItem : MonoBehaviour
    {


        private Text textName;
		private Text textProgressA;
		private Text textProgressB;
        private Image progressA,progressB;
        private bool bInit;
        void Init()
        {

            // Progress A is read from the "Right" child and progress B from the "Left" child.
            textName = transform.Find("TextName").GetComponent<Text>();
			textProgressA = transform.Find("Right/TextProgress").GetComponent<Text>();
            progressA = transform.Find("Right/Value").GetComponent<Image>();
			textProgressB = transform.Find("Left/TextProgress").GetComponent<Text>();
            progressB = transform.Find("Left/Value").GetComponent<Image>();

            // Both bars start empty until the first data arrives.
            progressA.fillAmount = 0;
            progressB.fillAmount = 0;
        }

        public void UpdateItem(ProtoMessage.ChallengeSite info)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;

            textName.text = info.name;

            // For example, 30 out of 120 gives a fill of 0.25 and a label of "25%". The cast to
            // int truncates, so 0.999 shows "99%". Image clamps fillAmount to 0–1, but the label
            // does not, so 150 out of 120 reads "125%".
            progressA.fillAmount = info.guildAIntegral /(float)info.occupyIntegral;
            progressB.fillAmount = info.guildBIntegral / (float)info.occupyIntegral;

            float ratioA = info.guildAIntegral / (float)info.occupyIntegral;
            float ratioB = info.guildBIntegral / (float)info.occupyIntegral; ;
            textProgressA.text = ((int)(ratioA*100)).ToString()+"%";
            textProgressB.text = ((int)(ratioB*100)).ToString()+"%";
        }

    }
}
