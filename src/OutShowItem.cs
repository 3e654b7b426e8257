/*
 * A slot in the pet call-out row that switches its child objects between an empty, a locked and a
 * filled state. Awake finds those children by name, so Show must not run before Awake. Show stores
 * the pet it is given. In the filled state it also loads the pet's portrait and fight value.
 * Clicking the delete child passes the stored pet to PetEmbattleData.RemoveOutShow, which moves
 * the pet back to the reserve list and notifies observers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using UIFrameWork;
using Util.Resources;
using Util.Network;

/// <summary>
/// Pet call-out item.
/// </summary>
public class OutShowItem : MonoBehaviour
{
	private GameObject empty;
    private Image icon;
    private GameObject _lock;
    private GameObject del;
    private Text power;
    private PetInfo info;
    public enum Type
    {
    	Empty,
    	Normal,
    	Lock,
    }

    // Use this for initialization
    void Awake()
    {
		empty = UITools.RecursionSearch(this.transform,"Empty").gameObject;
		_lock = UITools.RecursionSearch(this.transform,"Lock").gameObject;
		del	  = UITools.RecursionSearch(this.transform,"Del").gameObject;
    	icon = UITools.RecursionSearch(this.transform,"Icon").GetComponent<Image>();
    	power = UITools.RecursionSearch(this.transform,"Power").GetComponent<Text>();
    }

    void Start()
    {	
    	// The handler reads info when the click happens, so it acts on whatever pet the latest
    	// Show call stored.
    	UIEventListener.Get(del).OnClick = (g)=>
    		{
    			if(info == null)
					Debug.Log("PetInfo is null!!");
    			else
    				PetEmbattleData.Instance.RemoveOutShow(info);
    		};
    }

    /// <summary>
    /// Show the specified type and info.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="info">Info.</param>
    public void Show(Type type,PetInfo info = null)
    {
    	// For Empty and Lock, info becomes the default null unless the caller passes a pet.
    	this.info = info;
    	switch(type)
    	{
    		case Type.Empty:
    			empty.SetActive(true);
    			_lock.SetActive(false);
    			del.SetActive(false);
    			icon.gameObject.SetActive(false);
    			power.gameObject.SetActive(false);
    			break;
    		case Type.Normal:
    			empty.SetActive(false);
    			_lock.SetActive(false);
    			del.SetActive(true);
    			icon.gameObject.SetActive(true);
    			power.gameObject.SetActive(true);
    			// Normal needs a non-null info, because SetInfomation dereferences it without a
    			// check.
    			SetInfomation(info);
    			break;
    		case Type.Lock:
    			empty.SetActive(false);
    			_lock.SetActive(true);
    			del.SetActive(false);
    			icon.gameObject.SetActive(false);
    			power.gameObject.SetActive(false);
    			break;
    	}
    }

    /// <summary>
    /// Sets the infomation.
    /// </summary>
    /// <param name="info">Info.</param>
    private void SetInfomation(PetInfo info)
    {
    	var def = Util.SingleInstance.SingleInstance<PetDefManager>.Instance.GetDataByID(info.modelId);
    	//导入头像
    	Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_iconName,(s)=>{icon.sprite = s;});
    	//更改属性
    	power.text = Util.BaseManager<Game.PetManager>.Instance.GetPetAttrTypeValue(info.petId, AttributeType.FIGHT).ToString();
    }
}
