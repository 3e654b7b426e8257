/*
 * Raises UIPanel_Open with its tag on first enable, then destroys itself so it fires once.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class WizardTriggerByFirstShow : MonoBehaviour
    {
        public string tag;
        private void OnEnable()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.UIPanel_Open, tag);
            Destroy(this);
        }
    }
}
