/*
 * Fills one row of the secondary-skill list with a collectable's reward icon, quality frame, name
 * and description, and sets up its button. Awake looks up the child widgets by name, so it must
 * run before Show writes to them. A click either refuses with a tip or starts hunting or
 * collecting, and then closes the panel.
 */
using AI;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

public class SecondaryOperaItem : MonoBehaviour
{
    private Image quality;
    private Image icon;
    private Text name;
    private Text desc;
    private GameObject go;

    private void Awake()
    {
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
        go = UITools.RecursionSearch(transform, "Go").gameObject;
    }

    /// <summary>
    /// The type argument chooses which life skill's level is checked. When it is 3, a click hunts
    /// the monster instead of heading for a collect point.
    /// </summary>
    public void Show(CollectDef def, int type)
    {
        GoodsDef goodsDef = CollectionManager.instance.GetItem(def.m_reward);
        ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon,
            delegate(Sprite s) { icon.sprite = s; }, true);
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
            delegate(Sprite s) { quality.sprite = s; }, true);
        name.text = def.m_name;
        desc.text = def.m_descId.GetLanguage();
        // OnClick is assigned, not added to, so showing a row again replaces its old handler and
        // the click always uses the latest def and type.
        UIEventListener.Get(go).OnClick = delegate(GameObject go)
        {
            MainCharacterBase.instance.ChangeStateIdle();
            Lifeskills lifeskillsDef = BaseManager<SecondaryManager>.instance.GetExpData(type);
            // If the skill level is below the entry's required collect level, the click ends here.
            // The character is still set idle and a tip is shown, but nothing starts and the panel
            // stays open.
            if (lifeskillsDef.level < def.m_collectLevel)
            {
                string title;
                string expStr;
                SingleInstance<StringMananger>.instance.GetSecondaryTitle(type, out title, out expStr);
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, title + 60001221.GetLanguage());
                return;
            }

            if (type == 3)
            {
                BaseManager<MainCharacterAIHelper>.instance.AutoHunt(def.m_monsterID);
            }
            else
            {
                CollectionManager.instance.FindCollect(def, null);
            }

            UIManager.Instance.HideUI("ui_secondary_panel");
        };
    }
}
