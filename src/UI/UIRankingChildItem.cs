/*
 * Fills one row of a ranking list. Each of the four updateItem overloads takes a player,
 * equipment, pet or guild ranking entry, stores its id, sets the rank display through updateText1
 * and fills the three text columns. Player-based rows then set the avatar, frame and VIP badge
 * through UpdatePlayerInfo, while guild rows use the guild icon and hide the VIP badge. Sprites
 * load asynchronously, so images can change after a call returns.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util.Resources;
using UIFrameWork;
using Util.SingleInstance;
using Game;
namespace UI
{
    public class UIRankingChildItem : MonoBehaviour
    {
        /// <summary>
        /// 头象
        /// </summary>
        public Image imageTouxiang;
        /// <summary>
        /// 头象边框
        /// </summary>
        public Image imageBorder;
        /// <summary>
        /// VIP等级
        /// </summary>
        public Text textVip;
        /// <summary>
        /// 名次美术字
        /// </summary>
        public Image imageRank;
        /// <summary>
        /// 显示名词text
        /// </summary>
        public Text text1;
        /// <summary>
        /// 3列文本 分别用于于 玩家名称， 所属职业， 战力
        /// </summary>
        public Text text2;
        /// <summary>
        /// Second column: the career name for player rankings, the item name for equipment, the pet
        /// name for pets, and empty for guilds.
        /// </summary>
        public Text text3;
        /// <summary>
        /// Third column: the entry's data value, or the player name when a guild ranking has
        /// subType 202.
        /// </summary>
        public Text text4;
        /// <summary>
        /// 排行ID
        /// </summary>
        [System.NonSerialized]
        public long rankingId;
        /// <summary>
        /// 更新排行玩家信息
        /// </summary>
        /// <param name="playerInfo"></param>
        private void UpdatePlayerInfo(ModelPlayer playerInfo)
        {
            //更新头象
            string headIconName = playerInfo.headUrl;
            // With no headUrl, a local head sprite chosen by career and sex is used; otherwise the
            // image is downloaded from the headUrl.
            if (string.IsNullOrEmpty(headIconName))
            {
                ResourceManager.Instance.LoadSpriteAsset(
                    GameDefine.GetCareerHeadName((Career_Type)playerInfo.job, (Sex_Type)playerInfo.sex),
                    (Sprite sprite) =>
                    {
                        imageTouxiang.sprite = sprite;
                    });
            }
            else
            {
                AsyncImageDownload.Instance.SetAsyncImage(headIconName, imageTouxiang);
            }

            //头像边框
            string frameIconName = playerInfo.headFrame;
            // The frame image is hidden when the player has no frame name and shown before its
            // sprite finishes loading otherwise.
            if (string.IsNullOrEmpty(frameIconName))
            {
                imageBorder.gameObject.SetActive(false);
            }
            else
            {
                imageBorder.gameObject.SetActive(true);
                ResourceManager.Instance.LoadSpriteAsset(frameIconName, (Sprite sprite) =>
                {
                    imageBorder.sprite = sprite;
                });
            }

            //玩家VIP等级
            if (playerInfo.vipLevel == 0)
            {
                // The parent of textVip is switched off, so the whole VIP badge is hidden for
                // level 0.
                textVip.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                textVip.transform.parent.gameObject.SetActive(true);
                textVip.text = playerInfo.vipLevel.ToString();
            }

        }
        /// <summary>
        /// 更新玩家数据
        /// </summary>
        public void updateItem(Ranking ranking, bool isMyItem, int subType)
        {
            // Keeps the entry's id in the public rankingId field so it can be read from the row
            // later.
            this.rankingId = ranking.id;
            //名次
            updateText1(ranking.sort, isMyItem);
            //名字
            text2.text = ranking.playInfo.pname;

            //名字
            text3.text = StringMananger.instance.s_career_name[ranking.playInfo.job];

            //战力
            text4.text = ranking.data.ToString();

            UpdatePlayerInfo(ranking.playInfo);
            
        }

        public void updateItem(EquipRanking ranking, bool isMyItem, int subType)
        {
            this.rankingId = ranking.id;
            // 名次
            updateText1(ranking.sort, isMyItem);
            // 名字
            text2.text = ranking.playInfo.pname;

            // The equipment's display name comes from the goods definition for the ranked item's
            // model id.
            GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(ranking.item.modelId);

            // 名字
            text3.text = goodsDef.m_name;

            // 战力
            text4.text = ranking.data.ToString();

            UpdatePlayerInfo(ranking.playInfo);

        }

        public void updateItem(PetRanking ranking, bool isMyItem , int subType)
        {
            this.rankingId = ranking.id;
            //名次
            updateText1( ranking.sort, isMyItem);
            
            //名字
            text2.text = ranking.playInfo.pname;

            //名字
            text3.text = ranking.petInfo.name;

            //战力
            text4.text = ranking.data.ToString();

            UpdatePlayerInfo(ranking.playInfo);
        }

        /// <summary>
        /// Guild rows never call UpdatePlayerInfo. Their third column shows the player's name for
        /// subType 202 and the data value for any other subType.
        /// </summary>
        public void updateItem(GuildRanking ranking, bool isMyItem, int subType)
        {
            this.rankingId = ranking.id;
            //名次
            updateText1( ranking.sort, isMyItem);
            
            //名字
            text2.text = ranking.guildName;

            //名字
            text3.text = string.Empty;

            //战力
            if (subType == 202)
                text4.text = ranking.playInfo.pname;
            else
                text4.text = ranking.data.ToString();

            // Since guild rows skip UpdatePlayerInfo, the VIP badge is hidden here directly.
            textVip.transform.parent.gameObject.SetActive(false);

            ResourceManager.Instance.LoadSpriteAsset(ranking.guildIcon, (Sprite _sprite) =>
                {
                    imageTouxiang.sprite = _sprite;
                }); 
        }

        /// <summary>
        /// Sort 0 shows language text 50010420 on the phb_xinxilan05 background, sorts 1 to 3 show
        /// a medal image, and any other sort shows its number. isMyItem changes the background only
        /// for sorts 1 to 3. For example, sort 2 with isMyItem false gives mingci_2 on
        /// phb_xinxilan_dier, and sort 7 gives the text "7" on phb_xinxilan_disi.
        /// </summary>
        private void updateText1(int sort, bool isMyItem)
        {
            // The background being swapped is the Image on the row itself.
            Image bg = GetComponent<Image>();
            switch (sort)
            {
                case 0:
                    text1.text = Util.Helper.GetLanguage(50010420);
                    imageRank.gameObject.SetActive(false);
                    // Each branch switches off the element the other branches use, so a reused row
                    // always shows either the text or the medal, never both.
                    if (!text1.IsActive())
                    {
                        text1.gameObject.SetActive(true);
                    }
                    ResourceManager.Instance.LoadSpriteAsset("phb_xinxilan05", delegate(Sprite _sprite)
                    {
                        bg.sprite = _sprite;
                    });
                    break;
                case 1:
                    ResourceManager.Instance.LoadSpriteAsset("mingci_1", delegate(Sprite _sprite)
                    {
                        imageRank.sprite = _sprite;
                    }, false);
                    text1.gameObject.SetActive(false);
                    if (!imageRank.IsActive())
                    {
                        imageRank.gameObject.SetActive(true);
                    }
                    ResourceManager.Instance.LoadSpriteAsset(isMyItem ? "phb_xinxilan05" : "phb_xinxilan_diyi", delegate(Sprite _sprite)
                    {
                        bg.sprite = _sprite;
                    });
                    break;
                case 2:
                    ResourceManager.Instance.LoadSpriteAsset("mingci_2", delegate(Sprite _sprite)
                    {
                        imageRank.sprite = _sprite;
                    }, false);
                    text1.gameObject.SetActive(false);
                    if (!imageRank.IsActive())
                    {
                        imageRank.gameObject.SetActive(true);
                    }
                    ResourceManager.Instance.LoadSpriteAsset(isMyItem ? "phb_xinxilan05" : "phb_xinxilan_dier", delegate(Sprite _sprite)
                    {
                        bg.sprite = _sprite;
                    });
                    break;
                case 3:
                    ResourceManager.Instance.LoadSpriteAsset("mingci_3", delegate(Sprite _sprite)
                    {
                        imageRank.sprite = _sprite;
                    }, false);
                    text1.gameObject.SetActive(false);
                    if (!imageRank.IsActive())
                    {
                        imageRank.gameObject.SetActive(true);
                    }
                    ResourceManager.Instance.LoadSpriteAsset(isMyItem ? "phb_xinxilan05" : "phb_xinxilan_disan", delegate(Sprite _sprite)
                    {
                        bg.sprite = _sprite;
                    });
                    break;
                default:
                    text1.text = sort.ToString();
                    imageRank.gameObject.SetActive(false);
                    if (!text1.IsActive())
                    {
                        text1.gameObject.SetActive(true);
                    }
                    ResourceManager.Instance.LoadSpriteAsset("phb_xinxilan_disi", delegate(Sprite _sprite)
                    {
                        bg.sprite = _sprite;
                    });
                    break;
            }
        }
	
        // Update is called once per frame
        void Update () {
	
        }
    }
}
