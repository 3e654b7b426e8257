/*
 * Labels a worship figure with a localized prefix and its career name on one line and playerName
 * on the next, then loads the career icon. worship and playerName must be set before OnInit runs.
 */
using UnityEngine;
using Util;
using Util.Resources;

namespace Game
{
    public class HUDWorship : HUDBase
    {
        [SerializeField]
        TextMesh nameMesh;

        [HideInInspector]
        public string playerName;

        [HideInInspector]
        public Worship worship;

        [SerializeField]
        SpriteRenderer iconCareer;

        protected override void OnInit()
        {
            base.OnInit();

            SetColor(nameMesh, GameDefine.COLOR_HUDNPC);

            nameMesh.text = Helper.GetLanguage(60001294) +
                Util.SingleInstance.SingleInstance<StringMananger>.instance.GetCareerName(worship.m_info.Career)+ "\n"
                + playerName;

            ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerIconName(worship.m_info.Career), sprite =>
            {
                this.iconCareer.sprite = sprite;
            }, true);
        }
    }
}
