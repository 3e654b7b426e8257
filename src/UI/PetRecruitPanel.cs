/*
 * Runs the pet recruit (lottery) screen: it checks costs and bag space, sends the request, spins a
 * ring of images while waiting, and shows the result. The buttons publish Pet_Recruit_OnClick with
 * a 1-based type, which reaches OnClickRecruit. RequestSend hides the buttons, starts the RunZhuan
 * coroutine and asks PetManager to recruit. When Pet_Recruit comes back, ShowResult stops the spin
 * after 2.5 s and shows the result after 3 s. The _response and isRuning fields connect the
 * coroutine and the response: if no response arrives before the spin ends, the buttons come back
 * without a result.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class PetRecruitPanel : UIBase
    {
        public GameObject longGuang;
        public RectTransform zhuanPan;
        public GameObject buttons;

        public Image itemIcon;
        public Text itemTextHava;

        /// <summary>
        /// These are the recruit buttons, in child order. Index i matches useItems[i] and recruit
        /// type i + 1.
        /// </summary>
        UIRecruitItem[] _uiRecruitItems;
        private bool isRuning;
        private PetRecruitResponse _response;
        private int runIndex = 0;
        private Image[] zhuzis;
        private List<string> useItems;
        /// <summary>
        /// This is the item whose owned count appears in the header.
        /// </summary>
        private readonly int itemId = 2000017;
        /// <summary>
        /// This is the most steps one spin can take. At 0.1 s per step, that is about 5.6 s.
        /// </summary>
        private int runCout = 56;

        private string[] Zhuzi_Sprits = new string[] { "zhuzi_01", "zhuzi_02", "zhuzi_03", "zhuzi_lan" };
        private Tween _tween;
        private Coroutine _coroutine;
        private System.Action onBagUpdate;

        void Awake()
        {
            // Every active Image under zhuanPan, including one on zhuanPan itself, becomes a cell
            // of the ring. They take their order from the hierarchy.
            zhuzis = zhuanPan.transform.GetComponentsInChildren<Image>();
            // Global def 67 holds the recruit options, separated by ';'. From each one, the part
            // after '|' and before '@' is kept as that option's cost string. For example, "a|b@c"
            // gives "b".
            string[] prices = GlobalDefManager.Instance.GetDataByID(67).m_value.Split(';');
            _uiRecruitItems = buttons.GetComponentsInChildren<UIRecruitItem>(true);
            useItems = new List<string>();
            for (int i = 0; i < prices.Length; i++)
            {
                string useItem = prices[i].Split('|')[1].Split('@')[0];
                useItems.Add(useItem);
                // If there are more options than buttons, the extra options still go into useItems
                // but have no button to show them.
                if (i < _uiRecruitItems.Length)
                {
                    _uiRecruitItems[i].UpdateUI(useItem);
                }
            }
            // A change in the bag refreshes the owned counts on every button and the header count.
            // Kept in onBagUpdate so that OnDestroy removes it.
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, onBagUpdate = () =>
            {
                foreach (var item in _uiRecruitItems)
                {
                    item.UpdateHave();
                }
                UpdateItemNum();
            });
            // Both handlers are method groups, so OnDestroy can remove the same delegates.
            GameEventManager.Instance.AddEvent<PetRecruitResponse>(GameEventEnum.Pet_Recruit, ShowResult);
            GameEventManager.Instance.AddEvent<int>(GameEventEnum.Pet_Recruit_OnClick, OnClickRecruit);

            GoodsDef goods = GoodsDefManager.Instance.GetDataByID(itemId);
            ResourceManager.Instance.LoadSpriteAsset(goods.m_icon, (_sprite) =>
            {
                itemIcon.sprite = _sprite;
            });
            UpdateItemNum();
        }

        private void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, onBagUpdate);
            GameEventManager.Instance.RemoveEvent<PetRecruitResponse>(GameEventEnum.Pet_Recruit, ShowResult);
            GameEventManager.Instance.RemoveEvent<int>(GameEventEnum.Pet_Recruit_OnClick, OnClickRecruit);
        }

        private void UpdateItemNum()
        {
            int number = ItemBagPack.instance.GetItemNumber(itemId, Bag_Type.Bag);
            itemTextHava.text = Helper.GetLanguage(10020406) + ":" + number;
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // Each showing starts the ring at cell 0 with no spin running, and restores the glow
            // and the buttons.
            runIndex = 0;
            UIManager.Instance.ShowUI("ui_currency_panel");
            isRuning = false;
            longGuang.gameObject.SetActive(true);
            buttons.gameObject.SetActive(true);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel", false);
        }

        public void OnClickRecruit(int type)
        {
            // type is 1-based, so type 1 reads useItems[0]. Cost entries in the string are
            // separated by '_', and each entry has the form "itemId,count".
            string useItem = useItems[type - 1];
            string[] prices = useItem.Split('_');
            bool isYourItemEnough = false;
            // Any one entry that can be paid is enough, and the loop stops there. An id found in
            // CurrencyManager is checked against that currency; any other id is counted in the
            // bag.
            for (int i = 0; i < prices.Length; i++)
            {
                string[] price = prices[i].Split(',');
                int.TryParse(price[0], out var priceItemId);
                int.TryParse(price[1], out var priceNum);
                long hadNum = 0;
                if (CurrencyManager.instance.IsExist(priceItemId))
                {
                    hadNum = CurrencyManager.instance.GetCurrencyByType(priceItemId);
                }
                else
                {
                    hadNum = ItemBagPack.instance.GetItemNumber(priceItemId, Bag_Type.Bag);
                }
                if (hadNum >= priceNum)
                {
                    isYourItemEnough = true;
                    break;
                }
            }
            if (!isYourItemEnough)
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010413));
                return;
            }
            // Types 1 and 2 need one free bag slot, and types 3 and 4 need ten. Any other type
            // skips the bag check.
            if (type == 1 || type == 2)
            {
                if (!ItemBagPack.instance.IsBagCanAdd(1))
                {
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010414));
                    return;
                }
            }
            else if (type == 3 || type == 4)
            {
                if (!ItemBagPack.instance.IsBagCanAdd(10))
                {
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010414));
                    return;
                }
            }

            // For type 2, if the button shows none of its item, the player must confirm paying the
            // amount shown on that button in item 2000003 before the request is sent. The return
            // stops a second, unconfirmed send.
            if (type == 2)
            {
                //单抽，判断道具是否充足
                if (_uiRecruitItems[1].num < 1)
                {
                    //提示元宝是否能消耗
                    var text = _uiRecruitItems[1].textNumYuanbao;
                    int yuanbao = 0;
                    if (text != null)
                    {
                        int.TryParse(text.text, out yuanbao);
                    }
                    UITipsPanel.DoCostTipCheck(2000003, yuanbao, string.Format(Helper.GetLanguage(60001258), Helper.GetLanguage(60000804)), (value) =>
                    {
                        RequestSend(type);
                    });
                    return;
                }
            }
            else if (type == 3)
            {
                //十连抽
                if (_uiRecruitItems[2].num < 1)
                {
                    //提示元宝是否能消耗
                    var text = _uiRecruitItems[2].textNumYuanbao;
                    int yuanbao = 0;
                    if (text != null)
                    {
                        int.TryParse(text.text, out yuanbao);
                    }
                    UITipsPanel.DoCostTipCheck(2000003, yuanbao, string.Format(Helper.GetLanguage(60001258), Helper.GetLanguage(60000805)), (value) =>
                    {
                        RequestSend(type);
                    });
                    return;
                }
            }
            RequestSend(type);
        }

        private void RequestSend(int type)
        {
            buttons.gameObject.SetActive(false);
            longGuang.gameObject.SetActive(false);
            // A spin that is still running is stopped first, so two coroutines never move the same
            // images.
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
            }
            // Clearing the last response before the spin starts means the check at the end of
            // RunZhuan only sees the answer to this request.
            _response = null;
            _coroutine = StartCoroutine(RunZhuan());
            BaseManager<PetManager>.Instance.RequestPetRecruit(type);
        }

        public IEnumerator RunZhuan()
        {
            isRuning = true;
            int count = 0;
            // The loop ends when ShowResult clears isRuning or when runCout steps have passed. The
            // wait uses realtime, so the spin keeps going even when the game's timescale is 0.
            while (isRuning && count < runCout)
            {
                for (int i = 0; i < zhuzis.Length; i++)
                {
                    int index = i;
                    // The current cell gets the first sprite, the two cells behind it get the
                    // second and third as a trail, and all other cells get the last sprite. For
                    // example, with 8 cells and runIndex 10, cell 2 is the head and cells 1 and 0
                    // form the trail. The index copy keeps each asynchronous callback pointed at
                    // its own cell.
                    if (i == runIndex % zhuzis.Length)
                    {
                        ResourceManager.Instance.LoadSpriteAsset(Zhuzi_Sprits[0], (_sprite) =>
                        {
                            zhuzis[index].sprite = _sprite;
                        });
                    }
                    else if (i == (runIndex - 1) % zhuzis.Length)
                    {
                        ResourceManager.Instance.LoadSpriteAsset(Zhuzi_Sprits[1], (_sprite) =>
                        {
                            zhuzis[index].sprite = _sprite;
                        });
                    }
                    else if (i == (runIndex - 2) % zhuzis.Length)
                    {
                        ResourceManager.Instance.LoadSpriteAsset(Zhuzi_Sprits[2], (_sprite) =>
                        {
                            zhuzis[index].sprite = _sprite;
                        });
                    }
                    else
                    {
                        ResourceManager.Instance.LoadSpriteAsset(Zhuzi_Sprits[3], (_sprite) =>
                        {
                            zhuzis[index].sprite = _sprite;
                        });
                    }
                }
                yield return new WaitForSecondsRealtime(0.1f);
                runIndex++;
                count++;
            }
            // If the spin ran out and no response had arrived, the screen is restored so the
            // player is not left without buttons.
            if (_response == null)
            {
                longGuang.gameObject.SetActive(true);
                buttons.gameObject.SetActive(true);
            }
            yield return null;
        }

        private void ShowResult(PetRecruitResponse response)
        {
            // The delays let the spin show before the result. At 2.5 s the response is stored and
            // the spin stops. At 3 s the buttons come back, and a result panel opens only when
            // status == 1.
            Helper.AddTimerAction(2.5f, () =>
            {
                _response = response;
                isRuning = false;
                longGuang.gameObject.SetActive(true);
            });
            Helper.AddTimerAction(3f, () =>
            {

                buttons.gameObject.SetActive(true);
                if (response.status == 1)
                {
                    UIManager.Instance.ShowUI("ui_pet_lottery_result_panel", response.GoodList, response.type);
                }
            });
        }

        public void GoShopPet()
        {
            // The panel hides itself before it opens page 8 of the shop.
            HideSelf();
            UIManager.Instance.ShowUI("ui_shop_panel", 8);
        }
    }
}
