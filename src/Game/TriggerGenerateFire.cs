/*
 * Turns an invisible trigger into a fire barrier once something leaves it. The effect named
 * effectName is loaded and placed on this object, and the box collider becomes solid.
 */
using UnityEngine;
using Game;
using Util.Resources;
using Util.SingleInstance;

namespace Game
{
	public class TriggerGenerateFire : Util.GameObjectUnit
	{
		public string effectName;
		protected override void Awake()
		{
			base.Awake();
			GetComponent<MeshRenderer>().enabled = false;
		}
		void OnTriggerEnter(Collider col)
		{
		}
		void OnTriggerStay(Collider col)
		{

		}
		void OnTriggerExit(Collider col)
		{

			LoadResource(effectName);
		}

		public  override void ResourceLoadOver(GameObject go)
		{
			GameObject effect = GameObject.Instantiate(go);
			effect.transform.SetParent(this.transform);
			effect.transform.localPosition = new Vector3(0, 0, 0);
			effect.transform.localScale = Vector3.one;
			effect.transform.localRotation = Quaternion.identity;
			GetComponent<BoxCollider>().isTrigger = false;

            // The effect is destroyed after a delay of 6, but the collider is left solid.
            Util.Helper.AddDelayAction(6, () =>
            {
                GameObject.Destroy(effect);
            });
        }
	}
}
