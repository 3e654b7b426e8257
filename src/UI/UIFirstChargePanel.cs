/*
 * Shows the first-recharge reward panel: a rotatable 3D preview of the player riding a mount, a
 * grid of reward items, and one recharge button whose action depends on a status value. OnLoaded
 * wires the button and subscribes UpdateRespone to the Recharge_First event. PreShow rebuilds the
 * preview model, hooks dragging and calls UpdateRespone. UpdateRespone reads the first-charge
 * record from VipManager, sets status (0 when there is no record, otherwise the record's status),
 * shows the matching button image and rebuilds the reward grid. The drag handler rotates whatever
 * model PreShow last created.
 */
using Game;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System.Collections.Generic;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;
using UnityEngine.UI;


namespace UI
{
    public class UIFirstChargePanel : UIBase
    {
        public Button buttonRecharge;
        public GridLayoutGroup gridLayoutGroup;
        public UIFirstChargeGoodItem firstChargeItem;
        public Image[] buttonImages;
        public GameObject imageDrag;
        public UIDepth imagePlayer;

        private int status;

        [SerializeField]
        private Transform meshPosition;
        private GameObject m_role_obj;
        public float rotateSpeed = 1f;

        public override void OnLoaded()
        {
            base.OnLoaded();
            // The click action follows the status set by UpdateRespone: 0 opens the VIP panel and
            // hides this one, 1 asks VipManager to claim the first-charge reward, and 2 does
            // nothing.
            buttonRecharge.onClick.AddListener(()=> {
                switch (status)
                {
                    case 0:
                        UIManager.Instance.ShowUI("ui_vip_panel", 0);
                        HideSelf();
                        break;
                    case 1:
                        VipManager.Instance.ReqGetFirstCharge();
                        break;
                    case 2:
                        break;

                }
                
            });
            // Registered once here, so each Recharge_First event re-runs UpdateRespone and
            // refreshes the status, button image and reward grid while the panel exists.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Recharge_First, UpdateRespone);

        }
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Destroys the previous preview so repeated PreShow calls do not stack models under
            // meshPosition.
            if (m_role_obj != null)
            {
                Destroy(m_role_obj);
            }
            // Draws the preview two sorting orders above this panel's Canvas, e.g. a canvas order
            // of 10 gives the model order 12.
            int sortOrder = GetComponent<Canvas>().sortingOrder + 2;
            imagePlayer.order = sortOrder;
            imagePlayer.UpdateOrder();
            MainCharacterInfo mInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            int mountId = 12000201;
            string mountMeshName = GameDefine.GetMountMeshName(mountId);
            // Loading is asynchronous and m_role_obj is only set inside this callback, so a drag
            // before it completes finds null and is ignored.
            SingleInstance<ResourceManager>.GetInstance().LoadGameObject(mountMeshName, (o) =>
            {
                GameObject mountGameObject = GameObject.Instantiate(o);
                m_role_obj = mountGameObject;
                Animator mountAnimator = mountGameObject.GetComponent<Animator>();
                CharacterMeshContrll mountMeshControl = mountGameObject.GetComponent<CharacterMeshContrll>();
                mountMeshControl.SetRenderMode(UnityEngine.Rendering.ShadowCastingMode.On, (int)StateEnum.Mount);
                // Passing false keeps the local transform, so the zeroed rotation and position
                // below put the mount exactly at meshPosition.
                mountGameObject.transform.SetParent(meshPosition, false);
                mountGameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
                mountGameObject.transform.localPosition = Vector3.zero;

                // The rider mesh is built in the mount state from the player's career, sex,
                // fashion, weapon and wings, then attached to the mount's riding bone.
                GameDefine.GetCharacterMesh(mInfo.m_career, mInfo.m_sex, 0, 0, (int)StateEnum.Mount, mInfo.Fashion, mInfo.WeaponID, mInfo.Wings, (obj) =>
                {
                    Helper.AddChild(mountMeshControl.m_ridingBone, obj.transform);
                    CharacterMeshContrll characterMeshContrll = obj.GetComponent<CharacterMeshContrll>();
                    SetWeaponEnable(characterMeshContrll, false);
                    Animator animator = obj.GetComponent<Animator>();
                    if (animator)
                    {
                        // Puts the rider's animator into the mount state and the riding pose that
                        // MainCharacterMountHelper gives for this mount.
                        animator.SetInteger("state", (int)StateEnum.Mount);
                        animator.SetInteger("skilltype", BaseManager<MainCharacterMountHelper>.instance.GetMountAnimationIndex(mountId));
                    }
                });

            }, true);
            UIEventDragListener.Get(imageDrag)._OnDrag = OnDragPlayer;
            UpdateRespone();
        }
        void OnDragPlayer(GameObject arg1, Vector2 arg2)
        {
            if (null != m_role_obj)
            {
                // Turns the model about world up by the negative horizontal drag times
                // rotateSpeed; a drag of 5 with speed 1 turns it by -5 degrees.
                m_role_obj.transform.Rotate(Vector3.up, -arg2.x * rotateSpeed);
            }
        }
        //武器显隐
        public void SetWeaponEnable(CharacterMeshContrll characterMeshContrll, bool state)
        {
            // Each weapon bone is checked for existence and for a child first; only its first
            // child is toggled.
            if (characterMeshContrll.m_mWeaponBone && characterMeshContrll.m_mWeaponBone.childCount > 0)
            {
                characterMeshContrll.m_mWeaponBone.GetChild(0).gameObject.SetActive(state);
            }
            if (characterMeshContrll.m_lWeaponBone && characterMeshContrll.m_lWeaponBone.childCount > 0)
            {
                characterMeshContrll.m_lWeaponBone.GetChild(0).gameObject.SetActive(state);
            }
        }

        void UpdateRespone()
        {

            // Hides every state image first so that only the one for the new status ends up
            // visible.
            foreach (var item in buttonImages)
            {
                item.gameObject.SetActive(false);

            }

            FirstCharge firstCharge = VipManager.Instance.GetFirstCharge();
            First_chargeDef first_ChargeDef = null;
            if (firstCharge==null)
            {
                status = 0;
                // With no record, status is 0 and the first entry in the enumeration of the
                // definition table is shown.
                foreach (var item in First_chargeDefManager.Instance.data.Values)
                {
                    first_ChargeDef = item;
                    break;
                }
            }
            else
            {
                status = firstCharge.status;
                // With a record, the definition comes from the record's modelID.
                first_ChargeDef = First_chargeDefManager.Instance.GetDataByID(firstCharge.modelID);
            }
               
            // status indexes buttonImages directly, so the array needs one entry for each status
            // value, 0 through 2.
            buttonImages[status].gameObject.SetActive(true);
            buttonRecharge.interactable = status != 2;

            if (first_ChargeDef != null)
            {
                List<GoodsDef> goodsDefList=null;
                List<int> numList=null;
                // Splits the box's reward string into parallel lists of goods definitions and
                // counts, read by index below.
                Helper.AwardStringToItemAndNum(BoxDefManager.Instance.GetDataByID(first_ChargeDef.m_vipBoxid).m_reward, out goodsDefList, out numList);
                var allItems = gridLayoutGroup.GetComponentsInChildren<UIFirstChargeGoodItem>();
                foreach (var item in allItems)
                {

                    // Old items are removed before the rebuild; Destroy takes effect at the end of
                    // the frame.
                    GameObject.Destroy(item.gameObject);
                }


                for (int i = 0; i < goodsDefList.Count; i++)
                {
                    UIFirstChargeGoodItem firstChargeItem1 = Instantiate<UIFirstChargeGoodItem>(firstChargeItem);
                    firstChargeItem1.transform.SetParent(gridLayoutGroup.transform);
                    firstChargeItem1.transform.localScale = Vector3.one;
                    firstChargeItem1.gameObject.SetActive(true);
                    // Each item gets the goods id, its count as text, and whether status is 2.
                    firstChargeItem1.UpdateUI(goodsDefList[i].m_id,numList[i].ToString(),status==2);
                }

               
            }


        }
    }
}
