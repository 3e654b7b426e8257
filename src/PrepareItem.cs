/*
 * A reserve-pet icon that shows a pet's portrait and, when clicked, asks PetEmbattleData to move
 * that pet into the call-out list. Show writes to the icon found in Awake, so it must run after
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using UIFrameWork;
using Util.Resources;
using Util.SingleInstance;

public class PrepareItem : MonoBehaviour
{
	private Image icon;
	private PetInfo info;
    // Use this for initialization
    void Awake()
    {
    	icon = UITools.RecursionSearch(this.transform,"Icon").GetComponent<Image>();
    }

    // Start is called before the first frame update
    void Start()
    {
       	UIEventListener.Get(this.gameObject).OnClick = OnClickItem;
    }

    private void OnClickItem(GameObject obj)
    {
    	// If outShow is already full, AddOutShow returns without changing anything.
    	PetEmbattleData.Instance.AddOutShow(info);
    }

    public void Show(PetInfo petInfo)
    {
    	info = petInfo;
    	var def = Util.SingleInstance.SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);
    	//导入头像
    	Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_iconName,(s)=>{icon.sprite = s;});
    }
}
