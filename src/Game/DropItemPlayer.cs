/*
 * Spawns, tracks and removes the scene objects that show item drops. DoDrop and DoShow load a mesh
 * by name, clone it under a root container that is created on first use, and store the clone in
 * dicDropItems by item id. DoDrop also sets the clone up by its pick type: a ground effect and HUD
 * label, a click handler, or a collection registration. Later calls find objects by that id:
 * UnlockDropItem updates the HUD, DoPick hands the object to FollowPlay to fly to a target,
 * DoRemove destroys it and Free destroys them all. DoDropLocal spawns an untracked object that
 * flies straight to its target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using Util.Pool;
using Util.Resources;
using Util.SingleInstance;
using Object = UnityEngine.Object;

namespace Game
{
	public class DropItemPlayer
	{
		/// <summary>
		/// Root that every spawned drop is parented under; it stays null until DoDrop or DoShow
		/// first calls CreateContainer.
		/// </summary>
		private Transform container;

		/// <summary>
		/// Local position of the ground effect relative to its drop, 0.3 units above the drop's
		/// origin.
		/// </summary>
		private readonly Vector3 _vectorOffset = new Vector3(0f, 0.3f, 0f);

		/// <summary>
		/// Live drop objects keyed by item id. Entries are added by DoDrop and DoShow and leave
		/// through DoPick, DoRemove or Free; objects from DoDropLocal never enter it.
		/// </summary>
		private Dictionary<long, GameObject> dicDropItems = new Dictionary<long, GameObject>();

		/// <summary>
		/// Builds a named empty root at the world origin with no rotation and unit scale.
		/// </summary>
		private void CreateContainer()
		{
			GameObject gameObject = new GameObject();
			gameObject.transform.position = Vector3.zero;
			gameObject.transform.localEulerAngles = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
			gameObject.name = "DropItemContainer";
			this.container = gameObject.transform;
		}

		/// <summary>
		/// Destroys every tracked drop and empties the map, while the container itself is kept for
		/// later drops. The null check skips entries whose object was already destroyed elsewhere.
		/// </summary>
		public void Free()
		{
			foreach (GameObject gameObject in this.dicDropItems.Values)
			{
				if (gameObject != null)
				{
					UnityEngine.Object.Destroy(gameObject.gameObject);
				}
			}
			this.dicDropItems.Clear();
		}

		public void DoDrop(long itemId, Vector3 monsterPos, DropItemLocal dropItem, string meshName, GoodsDef goodsDef)
		{
			if (this.container == null)
			{
				this.CreateContainer();
			}
			// In the load callback the asset is cloned and placed at dropItem.realPosition.
			ResourceManager.Instance.LoadGameObject(meshName, delegate(GameObject obj)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(obj);
				gameObject.transform.SetParent(this.container);
				gameObject.transform.position = dropItem.realPosition;
				gameObject.transform.localEulerAngles = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				// Normal and Boss get the ground effect and a HUD label from goodsDef and the
				// drop's lock and owner data. Click gets a click handler, Collect gets a click
				// handler plus collection registration, and Body gets nothing extra.
				switch (dropItem.pickType)
				{
				case DropPickType.Normal:
					this.AddDropItemEffect(gameObject.transform);
					this.AddHud(goodsDef.m_id, gameObject.transform, dropItem.unlocked, dropItem.ownerList);
					break;
				case DropPickType.Body:
					break;
				case DropPickType.Click:
					this.SetClickItem(dropItem, gameObject);
					break;
				case DropPickType.Collect:
					this.SetCollectItem(dropItem, gameObject);
					break;
				case DropPickType.Boss:
					this.AddDropItemEffect(gameObject.transform);
					this.AddHud(goodsDef.m_id, gameObject.transform, dropItem.unlocked, dropItem.ownerList);
					break;
				}
				gameObject.SetActive(true);
				// Any entry already under this id is unlinked first so Add cannot throw on a
				// repeated id; the earlier object is not destroyed here.
				if (this.dicDropItems.ContainsKey(itemId))
				{
					this.dicDropItems.Remove(itemId);
				}
				this.dicDropItems.Add(itemId, gameObject);
				DropItemCycle dropItemCycle = gameObject.AddComponent<DropItemCycle>();
				dropItemCycle.dropItemId = itemId;
			}, true);
		}

		private void SetCollectItem(DropItemLocal dropItem, GameObject g)
		{
			BaseManager<CharacterManager>.instance.DelPerson(dropItem.monsterID);
			// SetClickItem runs first so a collider is sure to exist. The next
			// GetComponentInChildren then finds the same collider, which puts CollectionClick on
			// the same object as DropItemClick.
			this.SetClickItem(dropItem, g);
			Collider componentInChildren = g.GetComponentInChildren<Collider>();
			CollectionClick collectionClick = componentInChildren.gameObject.AddComponent<CollectionClick>();
			CollectionManager.CollectionData collectionData = new CollectionManager.CollectionData();
			collectionData.def = MonoSingleInstanceDontDestroy<CollectionManager>.instance.GetCollectDefByDropConfigID(dropItem.dropConfigID);
			collectionData.transform = g.transform;
			collectionClick.item = collectionData;
			// The data is registered under its collect definition id, and a click forwards it to
			// CollectionManager.OnClickCollection.
			MonoSingleInstanceDontDestroy<CollectionManager>.instance.AddCollect(collectionData, collectionData.def.m_id);
			collectionClick.OnClick = new Action<CollectionManager.CollectionData>(MonoSingleInstanceDontDestroy<CollectionManager>.instance.OnClickCollection);
		}

		private void SetClickItem(DropItemLocal dropItem, GameObject g)
		{
			// Uses the first collider in the hierarchy. If there is none, a BoxCollider is added
			// to the first MeshRenderer's object, or to the root when there is no renderer.
			Collider collider = g.GetComponentInChildren<Collider>();
			if (collider == null)
			{
				MeshRenderer componentInChildren = g.GetComponentInChildren<MeshRenderer>();
				if (componentInChildren != null)
				{
					collider = componentInChildren.gameObject.AddComponent<BoxCollider>();
				}
				else
				{
					collider = g.AddComponent<BoxCollider>();
				}
			}
			DropItemClick dropItemClick = collider.gameObject.AddComponent<DropItemClick>();
			dropItemClick.item = dropItem;
			// On a click, checks whether the main character's id is among the drop's owner ids. If
			// it is not, a MoveTips event carries localized text 1370070; if it is,
			// DropItemClickEvent is raised with the item id, drop id and clicked transform.
			dropItemClick.OnClick = delegate(DropItemLocal info, Transform t)
			{
				if (!(from o in info.ownerList.dropOwner
				select o.ownerId).ToList<long>().Contains(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id))
				{
					SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1370070));
				}
				else
				{
					SingleInstance<GameEventManager>.Instance.OnEvent<long, long, Transform>(GameEventEnum.DropItemClickEvent, info.item.id, info.dropId, t);
				}
			};
		}

		/// <summary>
		/// Places the goods' own drop mesh at endpos, with no HUD, effect or click handling.
		/// </summary>
		public void DoShow(long itemId, Vector3 endpos, GoodsDef goodsDef)
		{
			if (this.container == null)
			{
				this.CreateContainer();
			}
			ResourceManager.Instance.LoadGameObject(goodsDef.m_drop_meshname, delegate(GameObject obj)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(obj);
				gameObject.transform.SetParent(this.container);
				gameObject.transform.position = endpos;
				gameObject.transform.localEulerAngles = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				// If the prefab has GravityMotionPlay, its delay is set to 0 and its flyer node is
				// hidden.
				GravityMotionPlay component = gameObject.GetComponent<GravityMotionPlay>();
				if (component != null)
				{
					component.delay = 0f;
					component.flyer.gameObject.SetActive(false);
				}
				gameObject.SetActive(true);
				// This is a plain Add, with no earlier entry removed, so the id must not already
				// be tracked.
				this.dicDropItems.Add(itemId, gameObject);
			}, true);
		}

		/// <summary>
		/// Unknown ids do nothing. A tracked object is removed from the map but not destroyed here;
		/// FollowPlay destroys it on arrival, since its dontDestroyed defaults to false.
		/// </summary>
		public void DoPick(long itemId, Transform target)
		{
			GameObject gameObject;
			if (this.dicDropItems.TryGetValue(itemId, out gameObject))
			{
				// If the stored reference points to a destroyed object, the call ends and the
				// entry stays in the map.
				if (gameObject == null)
				{
					return;
				}
				HUDDropItem componentInChildren = gameObject.GetComponentInChildren<HUDDropItem>();
				if (componentInChildren != null)
				{
					// Empties the label so no text travels with the flying object.
					componentInChildren.SetDropItemText(string.Empty);
				}
				FollowPlay followPlay = gameObject.AddComponent<FollowPlay>();
				followPlay.target = target;
				this.dicDropItems.Remove(itemId);
			}
		}

		/// <summary>
		/// Ids that are not tracked are ignored.
		/// </summary>
		public void DoRemove(long itemId)
		{
			GameObject go;
			if (this.dicDropItems.TryGetValue(itemId, out go))
			{
				this.dicDropItems.Remove(itemId);
				UnityEngine.Object.Destroy(go);
			}
		}

		/// <summary>
		/// Spawns a drop that flies to target after delay seconds. It is never stored, so DoPick,
		/// DoRemove and Free cannot reach it.
		/// </summary>
		public void DoDropLocal(GoodsDef goodsDef, Vector3 realPos, Transform target, float delay)
		{
			// Task-type goods get no visual at all.
			if (goodsDef.m_type == (int)Item_MainType.Task)
			{
				return;
			}
			string m_drop_meshname = goodsDef.m_drop_meshname;
			if (string.IsNullOrEmpty(m_drop_meshname))
			{
				m_drop_meshname = "FX_tongyong_jinbidiaoluo_01";
			}
			ResourceManager.Instance.LoadGameObject(m_drop_meshname, delegate(GameObject obj)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(obj);
				// No container is created here. If none exists yet, SetParent(null) leaves the
				// object at the scene root.
				gameObject.transform.SetParent(this.container);
				gameObject.transform.position = realPos;
				gameObject.transform.localEulerAngles = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				gameObject.SetActive(true);
				FollowPlay followPlay = gameObject.AddComponent<FollowPlay>();
				followPlay.target = target;
				followPlay.delayTime = delay;
				this.AddDropItemEffect(gameObject.transform);
				// The HUD label is always unlocked and has no owner list.
				this.AddHud(goodsDef.m_id, gameObject.transform, true, null);
			}, true);
		}

		/// <summary>
		/// Only tracked drops that have a HUDDropItem in their hierarchy are affected.
		/// </summary>
		public void UnlockDropItem(long itemId)
		{
			if (this.dicDropItems.ContainsKey(itemId))
			{
				HUDDropItem componentInChildren = this.dicDropItems[itemId].GetComponentInChildren<HUDDropItem>();
				if (componentInChildren != null)
				{
					componentInChildren.UnlockText();
				}
			}
		}

		public void AddHud(long itemId, Transform dropObj, bool unlock, DropOwnerList dropOwnerList)
		{
			// The pool is tried first, and whatever it returns is cloned. Otherwise the prefab is
			// loaded and cloned in the callback, which does nothing if the load yields null.
			GameObject gameObject = ResourcePoolManager.instance.GetGameObject("HUDDropItem");
			if (gameObject == null)
			{
				ResourceManager.Instance.LoadGameObject("HUDDropItem", delegate(GameObject g)
				{
					if (g != null)
					{
						GameObject hud = UnityEngine.Object.Instantiate<GameObject>(g);
						hud.transform.SetParent(dropObj);
						// The label sits GameDefine.HUD_OFFSET_Y units above the drop's origin, in
						// the drop's local space.
						hud.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y;
						hud.transform.localEulerAngles = Vector3.zero;
						hud.transform.localScale = Vector3.one;
						hud.GetComponent<HUDDropItem>().SetDropItemInfo(itemId, unlock, dropOwnerList);
					}
				}, true);
			}
			else
			{
				GameObject hud = UnityEngine.Object.Instantiate<GameObject>(gameObject);
				hud.transform.SetParent(dropObj);
				hud.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y;
				hud.transform.localEulerAngles = Vector3.zero;
				hud.transform.localScale = Vector3.one;
				hud.GetComponent<HUDDropItem>().SetDropItemInfo(itemId, unlock, dropOwnerList);
			}
		}

		private void AddDropItemEffect(Transform dropObj)
		{
			// The effect clone is parented to the drop and set to _vectorOffset.
			ResourceManager.Instance.LoadGameObject("FX_tongyong_caiji_01", delegate(GameObject obj)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(obj);
				gameObject.transform.SetParent(dropObj);
				gameObject.transform.localEulerAngles = Vector3.zero;
				gameObject.transform.localPosition = this._vectorOffset;
				gameObject.transform.localScale = Vector3.one;
			}, true);
		}
	}
}
