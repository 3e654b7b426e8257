/*
 * Shows one level of the token reward track as two buttons: the top one for the ordinary reward
 * and the bottom one for the advanced reward. Refresh reads the first reward entry of each kind
 * and hides a slot whose career does not match the player. For the other slots it sets the icon,
 * quality frame, amount and the claimed, claimable and lock markers, and records whether each slot
 * is claimable. OnClick checks the player's token level and what has been claimed already. It then
 * either shows the item's tooltip or has XianWuManager show the request and sends it.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Game;
using Util.SingleInstance;
using Util.Resources;
using UIFrameWork;
using Util.Network;

public class XianWuColumn : MonoBehaviour
{
    [SerializeField]
    private Text mTopLevel;
    [SerializeField]
    private Button mTopItem;
    [SerializeField]
    private Text mBottomLevel;
    [SerializeField]
    private Button mBottomItem;
    private XianwutokenrewardDef data;

    /// <summary>
    /// This is the def's receive level, which OnClick compares against the player's token level.
    /// </summary>
    private int level;
    public bool isTopRed = false;
    public bool isBottomRed = false;

    public int index;

    public void InitUI()
    {
        mTopItem.onClick.AddListener(() => {
        });
        mBottomItem.onClick.AddListener(() => {
        });
    }


    /// <summary>
    /// True when either slot was claimable at the last Refresh. A slot skipped for career keeps its
    /// earlier flag.
    /// </summary>
    public bool IsRed
    {
        get
        {
            return isTopRed || isBottomRed;
        }
    }


    public void Refresh(XianwutokenrewardDef def)
    {
        string[] _spit = null;
        data = def;
        Button go = null;
        GameObject _go = null;
        
        mTopLevel.text = def.m_receive_level + Util.Helper.GetLanguage(50020002);
        mBottomLevel.text = def.m_receive_level + Util.Helper.GetLanguage(50020002);
        level = def.m_receive_level;
        // Pass 0 fills the top button from the ordinary rewards, and pass 1 fills the bottom
        // button from the advanced rewards.
        for (int i = 0; i < 2; i++)
        {
            if (i == 0)
            {
                _spit = def.m_ordinary_rewards.Split(';');
                go = mTopItem.GetComponent<Button>();
                _go = mTopItem.gameObject;
            }
            else
            {
                _spit = def.m_advanced_rewards.Split(';');
                go = mBottomItem.GetComponent<Button>();
                _go = mBottomItem.gameObject;
            }
            // Only the first ';'-separated reward is shown.
            string _reward = _spit[0];

            int _career = 0;
            int modelId = 0;
            int _count = 0;
            int _del = 0;
            // Each entry needs at least four comma fields: career, goods ID, count and a fourth
            // value shown as the amount. For example, "0,1001,1,5" fits any career, shows goods
            // 1001 and formats "5". Fewer fields throw.
            string[] _rewardSpit = _reward.Split(',');
            int.TryParse(_rewardSpit[0], out _career);
            int.TryParse(_rewardSpit[1], out modelId);
            int.TryParse(_rewardSpit[2], out _count);
            int.TryParse(_rewardSpit[3], out _del);
            //职业不匹配
            if(_career != 0 && _career != (int)MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_career)
            {
                _go.SetActive(false);
                continue;
            }


            GoodsDef goods = SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);
            
            Image imageQuality = _go.GetComponent<Image>();
            imageQuality.name = i.ToString();
          

            // Clearing first keeps repeated Refresh calls from stacking click handlers.
            imageQuality.GetComponent<Button>().onClick.RemoveAllListeners();
            // Copying i gives each lambda this pass's slot, since the loop variable is shared
            // between passes.
            int modeIndex = i;
            
            imageQuality.GetComponent<Button>().onClick.AddListener(()=> {
                OnClick(modeIndex.ToString(), modelId);
            });

            Image imageIcon = _go.transform.Find("ImageIcon").GetComponent<Image>();
            Image imageMask = _go.transform.Find("ImageMask").GetComponent<Image>();
            Text text = _go.transform.Find("Text").GetComponent<Text>();
            Image gou = _go.transform.Find("Gou").GetComponent<Image>();
            Image blackMask = _go.transform.Find("blackMask").GetComponent<Image>();
            Image red = _go.transform.Find("Red").GetComponent<Image>();
            Transform tfLock = _go.transform.Find("Lock");
            Transform tfLockBlack = _go.transform.Find("lockMask");
            Image textImg = _go.transform.Find("textImg").GetComponent<Image>();
            // A reward that has been claimed shows the check mark and the dark mask.
            bool isAlready = BaseManager<XianWuManager>.Instance.IsAlreadyItem(def.m_receive_level, i > 0);
            gou.gameObject.SetActive(isAlready);
            blackMask.gameObject.SetActive(isAlready);
            
            // A claimable reward lights the highlight mask and the red dot and sets the slot's
            // flag for IsRed.
            bool isGet = BaseManager<XianWuManager>.Instance.IsGetItem(def.m_receive_level, i > 0);
            imageMask.gameObject.SetActive(isGet);
            if (i > 0)
            {
                isBottomRed = isGet;
            }
            else
            {
                isTopRed = isGet;
            }
            if (red!= null)
            {
                red.gameObject.SetActive(isGet);
            }   
            if(tfLock != null)
            {
                // Both slots show a lock while the account is not advanced.
                tfLock.gameObject.SetActive(!BaseManager<XianWuManager>.Instance.data.isAdvanced);
            }
            if(tfLockBlack != null)
            {
                tfLockBlack.gameObject.SetActive(!BaseManager<XianWuManager>.Instance.data.isAdvanced);
            }

            // Sprites load asynchronously and are assigned when the callbacks run.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goods.m_quality), (Sprite _sprite) =>
            {
                imageQuality.sprite = _sprite;
            }, false);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goods.m_icon, (Sprite _sprite) =>
            {
                imageIcon.sprite = _sprite;
            }, false);
            text.text = Helper.FormatCopper(_del.ToString()); 
            // When the formatted amount is exactly "1", the label and its background image are
            // hidden.
            if (text.text == "1")
            {
                text.text = string.Empty;
                textImg.gameObject.SetActive(false);
            }
            else
            {
                textImg.gameObject.SetActive(true);
            }
            
        }
    }

    void OnClick(string name, int modelId)
    {
        int index = System.Convert.ToInt32(name);
        
        ProtoMessage.XianwuTokenReceiveRequest req = new XianwuTokenReceiveRequest();
        ProtoMessage.XianwuTokenListResponse xianwuTokenListResponse = BaseManager<XianWuManager>.Instance.data;
        // Below this column's level, the click only shows the reward item's tooltip.
        if (xianwuTokenListResponse.level < level)
        {
            //鲜侮等级不足显示tips
            UIItemSimpleTips.Show(modelId);
            return;
        }
        // Slot 0 asks for the ordinary reward. Slot 1 asks for the advanced reward only on an
        // advanced account. A level that has already been claimed is left out of the request.
        if(index == 0)
        {
            if(xianwuTokenListResponse.ordinaryRewardsList.Contains(level))
            {
                Debug.Log("已经领取过了 "+level);
            }
            else
            {
                req.ordinaryRewards.Add(level);
            }
        }
        else if(xianwuTokenListResponse.isAdvanced)
        {
            if (xianwuTokenListResponse.advancedRewardsList.Contains(level))
            {
                Debug.Log("已经领取过了 "+level);
            }
            else
            {
                req.advancedRewards.Add(level);
            }
        }
        // An empty request means there is nothing to claim, so the tooltip is shown instead. For
        // example, a level-10 column on an advanced account where level 10's ordinary reward has
        // already been claimed, clicked on the top slot, ends here.
        if(req.ordinaryRewards.Count == 0 && req.advancedRewards.Count == 0)
        {
            UIItemSimpleTips.Show(modelId);
            return;
        }

        if (xianwuTokenListResponse.isOpen)
        {
            // The request goes to XianWuManager.ShowPanel and XianWuReward.isGet is set before the
            // message is sent.
            BaseManager<XianWuManager>.Instance.ShowPanel(req);
            XianWuReward.isGet = true;
            SingleInstance<TCPConnection>.instance.Send(MID.XianwuTokenReceiveReq, req);
        }
        else
        {
            UIItemSimpleTips.Show(modelId);
        }
        return;
    }

}
