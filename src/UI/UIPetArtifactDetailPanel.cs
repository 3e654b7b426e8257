/*
 * Shows the details of a pet artifact level beside its next level, and closes when the panel is
 * clicked.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI
{
    public class UIPetArtifactDetailPanel : UIBase
    {
        public override void OnLoaded()
        {
            base.OnLoaded();
            AddEventTrigger(gameObject, EventTriggerType.PointerClick, (BaseEventData) =>
            {
                HideSelf();
            });
        }

        public UIPetArtifactDetailPanelItem detailItem;
        public UIPetArtifactDetailPanelItem detailItemNext;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The first show argument must be a boxed int artifact ID; the unboxing cast throws
            // for any other type.
            int artifactID = (int)_args[0];
            PetArtifactDef def= PetArtifactDefManager.Instance.GetDataByID(artifactID);

            detailItem.UpdateUI(def);
            // A next level of 0 means there is none, so the current definition fills both slots.
            if (def.m_next_level != 0)
            {
                PetArtifactDef nextDef= PetArtifactDefManager.Instance.GetDataByID(def.m_next_level);
                detailItemNext.UpdateUI(nextDef);
            }
            else
            {
                detailItemNext.UpdateUI(def);
            }



        }
    }
}
