/*
 * Fills one world boss entry from a World_bossDef and caller values: name, head sprite, lock
 * state, selection mark, kill count and a state sprite. Child components are looked up by path
 * once, on the first update. Sprites are set in ResourceManager callbacks, so the images change
 * when loading completes rather than inside UpdateItem.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;

/// <summary>
/// 世界boss Item
/// </summary>
public class WorldBossItem : MonoBehaviour
{
    private Text textName;
    private Image imageHead;
    private Image imageSelect;
    private Image imageState;
    private Text textKillNum;
    private Image imageLock;
    private bool bInit = false;

    /// <summary>
    /// Each child path must exist under this transform, or Find returns null and GetComponent
    /// throws.
    /// </summary>
    private void Init()
    {
        this.textName = transform.Find("TextName").GetComponent<Text>();
        this.imageHead = transform.Find("ImageHead").GetComponent<Image>();
        this.imageSelect = transform.Find("SelectMask/SlotSelectMask").GetComponent<Image>();
        this.imageState = transform.Find("ImageState").GetComponent<Image>();
        this.textKillNum = transform.Find("TextKillNum").GetComponent<Text>();
        this.imageLock = transform.Find("Lock").GetComponent<Image>();
    }

    public void UpdateItem(World_bossDef def, bool islimit, int state, int num, int line)
    {
        if(!bInit)
          Init();
        bInit = true;
        MonsterDef mdef = SingleInstance<MonsterDefManager>.instance.GetDataByID(def.m_boss_id);
        // An unknown boss id logs and returns, leaving the item showing whatever it held before.
        if(mdef ==null)
        {
            DebugHelper.LogError("没有ID：" + def.m_boss_id+"的Boss", DebugTypeEnum.Base);
            return;
        }
        this.textName.text = mdef.m_name;
        string texWorldBossName = def.m_head_icon;
        ResourceManager.Instance.LoadSpriteAsset(texWorldBossName, (Sprite sprite) =>
        {
            this.imageHead.sprite =sprite;
        }, true);
        this.textName.text = SingleInstance<MonsterDefManager>.instance.GetDataByID(def.m_boss_id).m_name;
        // The else branch restores the lock and the head color, so a later call with false undoes
        // an earlier lock.
        if (islimit)
        {
            imageLock.gameObject.SetActive(true);
            imageHead.color = Color.gray;
        }
        else
        {
            imageLock.gameObject.SetActive(false);
            imageHead.color = Color.white;
        }
        // Reads the Toggle on this object at call time, so the mark does not follow later toggle
        // changes until UpdateItem runs again.
        bool isSelect = GetComponent<Toggle>().isOn;
        imageSelect.gameObject.SetActive(isSelect);
        string imgState = string.Empty;
        // States 0, 1 and 2 select three sprite names, and any other value keeps string.Empty.
        switch (state)
        {
            case 0:
                imgState = "text_yw_wsx";
                break;
            case 1:
                imgState = "text_yw_wjs";
                break;
            case 2:
                imgState = "text_yw_yjs";
                break;
        }
        this.textKillNum.text = num + "/" + line;
        ResourceManager.Instance.LoadSpriteAsset(imgState, (Sprite sprite) =>
        {
            this.imageState.sprite = sprite;
        }, true);

    }

}
