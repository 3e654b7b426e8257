/*
 * Fills one server-list row from a ServerInfo and makes the row select that server when clicked.
 * Children are found by index (0 new badge, 1 zone label, 2 name) and by name (State, and
 * HeadPanel with TextLevel, HeadIcon and HeadCareer), so the prefab must keep that layout. Sprites
 * load asynchronously and are assigned in callbacks. A click stores the server in LoginSystem and
 * GameGlobalData, raises SelectServer and saves the id to PlayerPrefs.
 */
using Game;
using ProtoMessage;
using UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIServerSelectItem : MonoBehaviour
    {
        public void UpdateServerInfo(ServerInfo _info)
        {
            transform.GetChild(0).gameObject.SetActive(_info.newstate);
            // The zone id is followed by a localized suffix text.
            transform.GetChild(1).GetComponent<Text>().text = _info.zoneid + Helper.GetLanguage(50020027);

            transform.GetChild(2).GetComponent<Text>().text = _info.name;
            // The State image is enabled and given its sprite only inside the load callback, after
            // the sprite has arrived.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetServerStateName(_info.state), delegate (Sprite sprite)
                {
                    Image img = transform.Find("State").GetComponent<Image>();
                    img.enabled = true;
                    img.sprite = sprite;
                }, true);


            Transform headRoot = transform.Find("HeadPanel");
            // A level of 0 or below hides the head panel; a positive level shows it with the level
            // text, a portrait chosen by job and sex, and a career icon.
            if (_info.level > 0)
            {
                headRoot.gameObject.SetActive(true);
                headRoot.Find("TextLevel").GetComponent<Text>().text = _info.level.ToString();
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((Career_Type)_info.job, (Sex_Type)_info.sex), delegate (Sprite sprite)
                {
                    Image img = headRoot.Find("HeadIcon").GetComponent<Image>();
                    img.enabled = true;
                    img.sprite = sprite;
                }, true);

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName((Career_Type)_info.job), delegate (Sprite sprite)
                {
                    Image img = headRoot.Find("HeadCareer").GetComponent<Image>();
                    img.enabled = true;
                    img.sprite = sprite;
                }, true);
            }
            else
            {
                headRoot.gameObject.SetActive(false);
            }

            // Clearing first stops a reused row from also firing handlers from earlier calls; the
            // new delegate captures this call's _info.
            transform.GetComponent<Button>().onClick.RemoveAllListeners();
            transform.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                _onServerItemClick(_info);
            });
        }

        private void _onServerItemClick(ServerInfo _info)
        {
            SingleInstance<LoginSystem>.Instance.CurServerInfo = _info;

            SingleInstance<GameGlobalData>.instance.m_loginServerID = _info.id;
            SingleInstance<GameGlobalData>.instance.m_loginServerName = _info.name;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.SelectServer);
            // The id is stored as an int under the key SelectServerID.
            PlayerPrefs.SetInt("SelectServerID", (int)_info.id);
        }
    }
}
