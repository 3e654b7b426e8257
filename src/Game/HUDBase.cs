/*
 * Base component for a world-space name and health plate. On every LateUpdate it runs the subclass
 * update hook, then copies the main camera's rotation and scales itself by its distance from that
 * camera. Init, ChangeTitle and UpdateBlood only forward to protected virtual hooks that
 * subclasses override, and UpdateBlood first guards against a zero maximum. InstallBaseHUD finds a
 * child TextMesh by path and sets its text and one of three preset colors.
 */
using UnityEngine;
using UIFrameWork;
using DG.Tweening;

namespace Game
{
    public class HUDBase : MonoBehaviour
    {
        [HideInInspector]
        public long ownerID;

        protected TextMesh nameText;

        public float scaleMin;
        public float scaleRate = 0.09f;
        public float scaleMax = 0.84f;

        public bool dontLookAtCamera;
        public bool dontScaleWithCamera;

        private Camera hudCamera;

        public void Init()
        {
            OnInit();
        }

        public virtual void InstallBaseHUD(string name, int nameColor)
        {
            nameText = transform.Find("BattlePanel/NameMeshPro").GetComponent<TextMesh>();
            if (nameText != null)
            {
                nameText.text = name;

                // Values other than 0, 1 and 2 leave the mesh's current color as it is.
                switch (nameColor)
                {
                    case 0:
                        nameText.color = GameDefine.COLOR_HUDNAME00;
                        break;
                    case 1:
                        nameText.color = GameDefine.COLOR_HUDNAME01;
                        break;
                    case 2:
                        nameText.color = GameDefine.COLOR_HUDNAME02;
                        break;
                    default:
                        break;
                }
            }
        }

        public void ChangeTitle(int achieveId, string guildname, int nameColor, string guildIcon, int realmLevel, int guildPost)
        {
            OnTitleChanged(achieveId, guildname, nameColor, guildIcon, realmLevel, guildPost);
        }

        public void UpdateBlood(int curHp, int maxHp, bool immediately = false)
        {
            // A zero maximum becomes 1 so that subclasses can divide by maxHp; for example, curHp
            // 0 with maxHp 0 reaches the hook as 0 of 1.
            if (maxHp == 0)
            {
                maxHp = 1;
            }
            OnUpdateBlood(curHp, maxHp, immediately);
        }

        private void LateUpdate()
        {
            // The subclass hook runs every frame, even when no camera is found below.
            OnUpdate();

            // Camera.main is cached once it is found, and looked up again each frame until one
            // exists.
            if (hudCamera == null)
            {
                hudCamera = Camera.main;
                if (hudCamera == null)
                {
                    return;
                }
            }

            if (dontLookAtCamera == false)
            {
                transform.rotation = hudCamera.transform.rotation;
            }

            if (dontScaleWithCamera == false)
            {
                // Scale grows with distance: at 5 units with scaleRate 0.09 it is 0.45, while at
                // 20 units the value 1.8 is clamped down to scaleMax 0.84.
                float dis = Vector3.Distance(transform.position, hudCamera.transform.position) * scaleRate;
                transform.localScale = Vector3.one * Mathf.Clamp(dis, scaleMin, scaleMax);
            }
        }

        protected void SetColor(TextMesh textMesh, Color[] colors)
        {
            // Only the first entry of the array is used, so the array must have at least one
            // element.
            textMesh.color = colors[0];
        }

        private void OnDestroy()
        {

        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnUpdateBlood(int curHp, int maxHp, bool immediately)
        {
        }

        protected virtual void OnTitleChanged(int achieveId, string guildName, int nameColor, string guildIcon, int realmLevel, int guildPost)
        {
        }

        protected virtual void BeforeRemove()
        {
        }
    }
}
