/*
 * Keeps the two pet lists of the embattle screen, pets sent out and pets held in reserve, and
 * moves pets between them. AddOutShow and RemoveOutShow change both lists together and then raise
 * ChangeObserver so views can redraw. SendEntryPetList sends the out-show pet ids with
 * mapInstanceID to the server. PetListAddSuccess closes the embattle panel and enters that
 * instance.
 */
using System;
using System.Collections.Generic;
using Util;
using ProtoMessage;
using UIFrameWork;
using Util.Network;
using ProtoBuf;

public class PetEmbattleData : BaseManager<PetEmbattleData>
{
	public int MaxCount;
    public int mapInstanceID;

	/// <summary>
	/// Gets the out show.
	/// </summary>
	/// <value>The out show.</value>
    public List<PetInfo> outShow = new List<PetInfo>();
    /// <summary>
    /// Gets the prepare.
    /// </summary>
    /// <value>The prepare.</value>
    public List<PetInfo> prepare = new List<PetInfo>();

    /// <summary>
    /// The event is static, so subscribers stay attached until they remove themselves.
    /// </summary>
    public static event Action ChangeObserver;


    public PetEmbattleData()
    {
    }

    public override void Init()
    {
        
    }

    public override void Dispose()
    {
		outShow.Clear();
		prepare.Clear();
    }

    public override void Free()
    {
        
    }

    private void DispatchChangeObserver()
	{
		if(ChangeObserver != null)
			ChangeObserver();
	}

	public void PetListAddSuccess()
	{
		UIManager.Instance.HideUI("ui_pet_embattle_panel");
		MapInstanceData.instance.Entry(mapInstanceID);
	}

    public void AddOutShow(PetInfo info)
    {
    	// Once outShow holds exactly MaxCount pets the call returns early, the pet stays in
    	// prepare and no event fires.
    	if(outShow.Count == MaxCount)
    		return;
    	outShow.Add(info);
		prepare.Remove(info);
		DispatchChangeObserver();
    }

    public void RemoveOutShow(PetInfo info)
    {
		// A pet that is not in outShow is still appended to prepare.
		outShow.Remove(info);
		prepare.Add(info);
		DispatchChangeObserver();
    }

    public void SendEntryPetList()
    {
    	PetBattleInstanceAddRequest request = new PetBattleInstanceAddRequest();
    	foreach(var item in outShow)
    	{
    		// Pet ids are added to the request in outShow order.
    		request.petId.Add(item.petId);
    	}
    	request.instanceModelId = mapInstanceID;

    	Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(MID.PetBattleInstanceAddReq,request);
    }
}
