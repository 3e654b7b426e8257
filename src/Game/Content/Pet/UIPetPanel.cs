/*
 * Runs the drop-down list of battle pets under the badge. OnEnable subscribes to list changes and
 * fills the grid, and OnDisable unsubscribes, so the list refreshes only while it is visible. Each
 * grid child becomes a PetItem slot bound by index to PetManager.listPetBattle. Show plays DOTween
 * animations that move the open button and this panel relative to resting Y positions captured in
 * Awake.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util.SingleInstance;

namespace Src.Game.Content.Pet
{
    /// <summary>
    /// 出战列表展示
    /// </summary>
    public class UIPetPanel : MonoBehaviour
    {
        Transform close;
        Transform open;
        /// <summary>
        /// Resting Y positions recorded once in Awake; every animation offsets from these, so
        /// repeated opening and closing does not drift.
        /// </summary>
        float open_Old_Y;
        float self_Y;
        CanvasGroup cg;
        Transform grid;

        private void Awake()
        {
            // Open is searched from the parent, not from this panel's own children.
            open = UITools.RecursionSearch(transform.parent, "Open");
            close = UITools.RecursionSearch(transform, "Close");
            open_Old_Y = open.localPosition.y;
            self_Y = transform.localPosition.y;
            cg = GetComponent<CanvasGroup>();
            grid = UITools.RecursionSearch(transform, "Grid");
        }

        private void OnEnable()
        {
            GameEventManager.Instance.AddEvent(GameEventEnum.Pet_List_Change, UpdatePanel);
            UpdatePanel();
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.Pet_List_Change, UpdatePanel);
        }

        /// <summary>
        /// 刷新面板
        /// </summary>
        void UpdatePanel()
        {
            // key。位置;value.ID
            List<long> listPetBattle = PetManager.Instance.listPetBattle;
            // The number of slots is the grid's child count, and battle entries beyond it are not
            // shown. With 3 children and 2 ids, slots 0 and 1 show pets and slot 2 shows Empty.
            for (int i = 0; i < grid.childCount; i++)
            {
                var v = grid.GetChild(i).GetComponent<PetItem>();
                if (v == null)
                {
                    // The first refresh attaches PetItem to any child that lacks it.
                    v = grid.GetChild(i).gameObject.AddComponent<PetItem>();
                }
                if (i < listPetBattle.Count)
                {
                    PetInfo m = PetManager.Instance.GetPetById(listPetBattle[i]);
                    if (m != null)
                    {
                        switch (m.state)
                        {
                            // Rest and Fight both draw as Normal, and Reviveing draws as Die. Any
                            // other state leaves the slot showing what it had before.
                            case Pet_State.Rest:
                            case Pet_State.Fight:
                                v.Show(UIPetInfomation.Type.Normal, m);
                                break;
                            case Pet_State.Reviveing:
                                v.Show(UIPetInfomation.Type.Die, m);
                                break;
                        }
                    }
                    else
                    {
                        // The slot is not updated in this case, so it keeps its previous contents.
                        Debug.Log("宠物列表不存在出阵列表listPetBattle的ID:" + listPetBattle[i]);
                    }
                }
                else
                {
                    // 其余显示为空
                    v.Show(UIPetInfomation.Type.Empty,null);
                }
            }
        }
        
        /// <summary>
        /// 动画显示与隐藏
        ///  下拉面板
        /// </summary>
        public void Show(bool isShow)
        {
            // Clicks on the panel are blocked for the whole animation. Showing turns them back on
            // only at its very end, and hiding leaves them off.
            cg.blocksRaycasts = false;
            if (isShow) //显示
            {
                close.rotation = Quaternion.identity;
                open.DOScale(0.88f, 0.2f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
                open.DOLocalRotate(Vector3.back * 90.0f, 0.15f).SetEase(Ease.Linear);
                open.GetComponent<Image>().DOFade(0, 0.15f).SetEase(Ease.InQuint);
                // Show sequence: the open button pulses, turns, fades and drops 30 units. After
                // that the panel fades in and bounces down to 24 units below its resting Y.
                open.DOLocalMoveY(open_Old_Y - 30, 0.15f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    cg.DOFade(1, 0.15f).SetEase(Ease.Linear);
                    transform.DOLocalMoveY(self_Y - 24, 0.3f).SetEase(Ease.OutBounce).OnComplete(() =>
                    {
                        cg.blocksRaycasts = true;
                    });
                });
            }
            else //隐藏
            {
                // Hide sequence: the open button snaps back to its resting position and rotation
                // at once. The panel slides back to its resting Y, and the button's image fades in
                // afterwards. The group fades out and then deactivates this object, which runs
                // OnDisable.
                open.rotation = Quaternion.identity;
                open.localPosition = new Vector3(open.localPosition.x, open_Old_Y, open.localPosition.z);
                close.DOScale(0.88f, 0.2f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
                close.DOLocalRotate(Vector3.forward * 90.0f, 0.15f).SetEase(Ease.Linear);
                transform.DOLocalMoveY(self_Y, 0.4f).SetEase(Ease.InBounce).OnComplete(() =>
                {
                    open.GetComponent<Image>().DOFade(1f, 0.1f).SetEase(Ease.Linear);
                });
                cg.DOFade(0, 0.3f).SetEase(Ease.InQuint).OnComplete(() =>
                {
                    gameObject.SetActive(false);
                });
            }
        }
    }
}
