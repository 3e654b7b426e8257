/*
 * Turns hurt results into floating numbers and pools the number objects by kind. Init starts
 * loading one prefab per Type and empties the pool. For each hurt result, OnShowNumber decides
 * whether it concerns the local side, queues a number through EffectQueuePlay, and raises pet and
 * attack events. ShowNumber takes an object from the pool or instantiates a prefab, then calls
 * SetDamage and Play on its DamageAnimationController, which returns the object through
 * RecoverNumberPool when its animation ends.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using Util;
using Util.Resources;
using Util.SingleInstance;

public class DamageNumManager : BaseManager<DamageNumManager>
{

	public Dictionary<Type, List<UnityEngine.GameObject>> pooling = new Dictionary<Type, List<UnityEngine.GameObject>>();

	private UnityEngine.GameObject normal_Prefab;
	private UnityEngine.GameObject exp_Prefab;
	private UnityEngine.GameObject silver_Prefab;
	private UnityEngine.GameObject practice_Prefab;
	private UnityEngine.GameObject recoveryHP_Prefab;
	private UnityEngine.GameObject energy_Prefab;

	public long targetID;

	public override void Init()
	{
		// Each prefab is stored by its load callback, and until that callback has run the field
		// stays null.
		ResourceManager.Instance.LoadGameObject("DamageNumber", (UnityEngine.GameObject go) => { normal_Prefab = go; }, true);
		ResourceManager.Instance.LoadGameObject("ExpNumber", (UnityEngine.GameObject go) => { exp_Prefab = go; }, true);
		ResourceManager.Instance.LoadGameObject("SilverNumber", (UnityEngine.GameObject go) => { silver_Prefab = go; }, true);
		ResourceManager.Instance.LoadGameObject("PracticeNumber", (UnityEngine.GameObject go) => { practice_Prefab = go; }, true);
		ResourceManager.Instance.LoadGameObject("RecoveryNumber", (UnityEngine.GameObject go) => { recoveryHP_Prefab = go; }, true);
		ResourceManager.Instance.LoadGameObject("EnergyNumber", (UnityEngine.GameObject go) => { energy_Prefab = go; }, true);

		// Clearing drops the pooled references but does not destroy those objects.
		pooling.Clear();
	}

	/// <summary>
	/// 刷新血量(显示伤害值)
	/// </summary>
	public void OnShowNumber(List<HurtResultInfo> msgs, long casterID, Type type = Type.Normal)
	{
		foreach (var hurtresultInfo in msgs)
		{
			Game.CharacterUnitBase target = CharacterManager.instance.GetBaseCharacter(hurtresultInfo.TargetID);
			if (target != null)
			{
				foreach (var hurtResult in hurtresultInfo.hurtResult)
				{
					Damage_Type hurtType = (Damage_Type)hurtResult.hurtType;

					// 宠物
					bool isPet = PetManager.Instance.HasPet(hurtresultInfo.TargetID);

					// 佣兵
					bool isMercenary = MercenaryManager.Instance.HasMercenary(hurtresultInfo.TargetID);

					// 是自己（自己、宠物、目标）
					bool isSelf = PetManager.Instance.HasPet(casterID) || isPet
					|| casterID == MainCharacterBase.instance.mInfo.id
					|| hurtresultInfo.TargetID == casterID
					|| hurtresultInfo.TargetID == MainCharacterBase.instance.mInfo.id;

					// 自己 && 非佣兵
					if (isSelf && !isMercenary)
					{
						// Recovery uses the RecoveryHP kind. Every other hurt type, including
						// dodges and status effects, uses the Normal kind.
						if (hurtType == Damage_Type.recovery) // 恢复
						{
							EffectQueuePlay.Instance.PlayNumber(Type.RecoveryHP, target, hurtresultInfo.TargetID, hurtResult.hurtValue.ToString(), hurtResult.hurtType);
						}
						else
						{
							EffectQueuePlay.Instance.PlayNumber(Type.Normal, target, hurtresultInfo.TargetID, hurtResult.hurtValue.ToString(), hurtResult.hurtType);
						}

						// 宠物
						if (isPet && hurtType != Damage_Type.recovery && hurtType != Damage_Type.dodge)
						{
							// PetHurt is raised only for damage to a pet, with recovery and dodge
							// results excluded.
							GameEventManager.instance.OnEvent(Game.GameEventEnum.PetHurt, casterID);
						}
					}

					// 伤害目标是主角
					bool isHurtSelf = hurtresultInfo.TargetID == MainCharacterBase.instance.mInfoBase.ID;
					// Fires when the main character takes non-recovery, non-dodge damage from
					// another caster, whether or not a number was shown above.
					if (isHurtSelf && hurtType != Damage_Type.recovery && hurtType != Damage_Type.dodge && hurtresultInfo.TargetID != casterID)
					{
						GameEventManager.instance.OnEvent(Game.GameEventEnum.AttackMonster, casterID);
					}
				}
			}
		}
	}


	/// <summary>
	/// Pool key and prefab choice. Normal also carries the status icons chosen in SetDamage.
	/// </summary>
	public enum Type
	{
		Normal, Exp, Silver, Practice, RecoveryHP, Energy
	}



	/// <summary>
	/// Does nothing for a null target. Here isSelf means the target is the main character, which is
	/// a narrower test than the one in OnShowNumber.
	/// </summary>
	public void ShowNumber(Type type, Game.CharacterUnitBase target, string value, long targetID, int hurtType = -1)
	{
		if (target == null)
		{
			return;
		}

		// num is null for a Type not listed in GetNumberPool, so the calls below rely on a listed
		// Type.
		UnityEngine.GameObject num = GetNumberPool(type);
		num.SetActive(true);
		DamageAnimationController dac = num.GetComponent<DamageAnimationController>();

		bool isSelf = target.mInfoBase.ID == MainCharacterBase.instance.mInfoBase.ID;

		dac.SetDamage(type, value, isSelf, hurtType);
		dac.Play(target.m_transform.position, targetID);
	}


	UnityEngine.GameObject GetNumberPool(Type key)
	{
		// Takes the oldest pooled object. If it has been destroyed, Unity's null check is true,
		// the whole list is cleared along with any other entries, and a fresh instance is made.
		if (pooling.ContainsKey(key) && pooling[key].Count > 0)
		{
			var temp = pooling[key][0];
			if (temp == null)//预设体是否存在
			{
				pooling[key].Clear();
			}
			else
			{
				var go = pooling[key][0];
				pooling[key].RemoveAt(0);
				return go;
			}
		}


		switch (key)
		{
			case Type.Exp:
				return UnityEngine.Object.Instantiate(exp_Prefab);
			case Type.Normal:
				return UnityEngine.Object.Instantiate(normal_Prefab);
			case Type.Silver:
				return UnityEngine.Object.Instantiate(silver_Prefab);
			case Type.Practice:
				return UnityEngine.Object.Instantiate(practice_Prefab);
			case Type.RecoveryHP:
				return UnityEngine.Object.Instantiate(recoveryHP_Prefab);
			case Type.Energy:
				return UnityEngine.Object.Instantiate(energy_Prefab);
			default:
				return null;
		}
	}

	public void RecoverNumberPool(Type key, UnityEngine.GameObject go)
	{
		// Creates the list on the first return for a key. Objects are deactivated before pooling
		// so they stay hidden until ShowNumber activates them again.
		if (!pooling.ContainsKey(key))
		{
			pooling.Add(key, new List<UnityEngine.GameObject>());
		}

		go.SetActive(false);
		pooling[key].Add(go);
	}

	public override void Dispose()
	{

	}
	public override void Free()
	{

	}

}
