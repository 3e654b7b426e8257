/*
 * Fills one opponent card in the arena challenge list and starts a challenge from it. UpdateItem
 * stores the player record, writes its texts, clears the toggle and replaces any earlier 3D model
 * with one loaded asynchronously. CheckOtherModel compares the loaded object's name with the
 * record held when the callback runs and destroys the object if they do not match.
 * OnClickChanllenge uses the stored record to send the enter request.
 */
using Game;
using Util;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIArenaFighterSelectItem : MonoBehaviour
    {
        public Image imageAdd;
        public Image imagePainting;
        public Image imageButton;
        public Text textLevel;
        public Text textName;
        public Text textCareer;
        public Text textFight;//战力
        public Text textRank;//名次
        public Toggle toggle;
        GameObject meshRole;
        //模型
        public Transform modelPos;

        ArenaOneChallengePlayer relationObj;

        public void UpdateItem(ArenaOneChallengePlayer info)
        {
            relationObj = info;
            textLevel.text = Helper.GetLanguage(60000077) + info.level;
            textName.text = info.name;
            textCareer.text = Util.SingleInstance.SingleInstance<StringMananger>.instance.GetCareerName((Career_Type)info.job);
            textFight.text = Helper.GetLanguage(10010500) + "：" + info.fight;
            textRank.text = Helper.GetLanguage(50010163) + "：" + info.rank;
            toggle.isOn = false;
            // Setting isOn raises onValueChanged only when the value changes, so this explicit
            // call lets listeners see false even if the toggle was already off.
            toggle.onValueChanged.Invoke(false);

            if (meshRole != null)
            {
                Destroy(meshRole);
            }
            GameDefine.GetCharacterMesh((Career_Type)relationObj.job, (Sex_Type)relationObj.sex, relationObj.weaponUpLevel, relationObj.IntensifyAwaken, LayerMask.NameToLayer("UIModelLayer"), relationObj.fashionModelId, relationObj.equipID, 0, (go) =>
            {
                UITools.AddModelShaderAdapter(go);
                // If the card was given another player before this load finished, the mesh names
                // differ and the model is destroyed instead of being attached.
                go = CheckOtherModel(go);
                if (go != null)
                {
                    meshRole = go;
                    Helper.AddChild(modelPos, meshRole.transform);
                }
            });
        }

        GameObject CheckOtherModel(GameObject go)
        {
            string meshName = GameDefine.GetCharacterMeshName((Career_Type)relationObj.job, (Sex_Type)relationObj.sex, relationObj.fashionModelId);

            if (!go.name.Contains(meshName))
            {
                Destroy(go);
                return null;
            }
            return go;
        }

        public void SetShowMode(bool showMesh)
        {
            if (modelPos != null)
            {
                modelPos.gameObject.SetActive(showMesh);
            }
            if (imagePainting != null)
            {
                imagePainting.gameObject.SetActive(!showMesh);
            }
        }

        public void OnClickChanllenge()
        {
            // With no cached response the null-conditional yields null, and null <= 0 is false, so
            // the challenge goes ahead. A count of 0 or less shows a tip and turns the toggle back
            // off.
            if (BaseManager<ArenaManager>.instance.response?.oneRemainCount <= 0)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(8180184));
                toggle.isOn = false;
                toggle.onValueChanged.Invoke(false);
                return;
            }

            if (relationObj != null)
            {
                ArenaManager.Instance.ReqArenaOneEnter(relationObj.id, relationObj.rank);
                //隐藏竞技场界面
                UIManager.Instance.HideUI("ui_arena_one_panel");
            }
        }
    }
}
