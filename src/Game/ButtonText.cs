/*
 * Recolours every Text under this object, inactive ones included, to show press or selection. In
 * toggle mode the colour follows a sibling Toggle's isOn; otherwise pointer events on this object
 * switch between colorIdle and colorPress. Start wires one set of handlers per Text, so all the
 * texts change together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Game
{
    [SerializeField]
    public class ButtonText : MonoBehaviour
    {
        public bool isToggle;
        private EventTrigger trigger;
        private bool isPress;
        public Color colorIdle = new Color(48f/255, 80f/255, 123f/255, 1);
        public Color colorPress = new Color(96f/255, 69f/255, 46f/255, 1);
        // Start is called before the first frame update
        void Start()
        {
            UnityEngine.UI.Text[] texts = transform.GetComponentsInChildren<UnityEngine.UI.Text>(true);
            if (texts == null)  return;
            foreach(var text in texts)
            {
                if(isToggle)
                {
                    ToggleText(text);
                }
                else
                {
                    SimpleText(text);
                }
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
        
        /// <summary>
        /// Each call adds its own EventTrigger to this object, so N texts produce N components, and
        /// the trigger field keeps only the last one added.
        /// </summary>
        void SimpleText(UnityEngine.UI.Text text)
        {
            trigger = gameObject.AddComponent<EventTrigger>();
            EventTrigger.Entry EntryEnter = new EventTrigger.Entry();
            EventTrigger.Entry EntryExit = new EventTrigger.Entry();
            EventTrigger.Entry EntryStay = new EventTrigger.Entry();
            EventTrigger.Entry EntryUp = new EventTrigger.Entry();
            // Go by eventID, not by the local names. Down sets the pressed colour and the flag,
            // and up clears both. Enter re-applies the pressed colour only while the flag is set.
            // Exit returns to idle without clearing the flag, so dragging off and back on while
            // still held restores the pressed look.
            EntryEnter.eventID = EventTriggerType.PointerDown;
            EntryExit.eventID = EventTriggerType.PointerUp;
            EntryStay.eventID = EventTriggerType.PointerEnter;
            EntryUp.eventID = EventTriggerType.PointerExit;
            EntryEnter.callback.AddListener((BaseEventData data) => 
            {
                text.color = colorPress;
                isPress = true;
            });
            EntryExit.callback.AddListener((BaseEventData data) => 
            {
                text.color = colorIdle;
                isPress = false;
            });
            EntryStay.callback.AddListener((BaseEventData data) => 
            {
                if (isPress)
                {
                    text.color = colorPress;
                }
            });
            EntryUp.callback.AddListener((BaseEventData data) => 
            {
                text.color = colorIdle;
            });
            trigger.triggers.Add(EntryEnter);
            trigger.triggers.Add(EntryExit);
            trigger.triggers.Add(EntryStay);
            trigger.triggers.Add(EntryUp);
        }

        /// <summary>
        /// Takes the starting colour from the Toggle's current isOn, then follows onValueChanged.
        /// With no Toggle, the text stays idle-coloured and no listener is added.
        /// </summary>
        public void ToggleText(UnityEngine.UI.Text text)
        {
            Toggle toggle = GetComponent<Toggle>();
            if(toggle!=null && toggle.isOn == true)
            {
                text.color = colorPress;
            }
            else
            {
                text.color = colorIdle;
            }
            if (toggle == null)
                return;
            toggle.onValueChanged.AddListener((bool state)=>
            {
               if(state)
               {
                    text.color = colorPress;
               }
               else
               {
                    text.color = colorIdle;
               }
            });
        }
        void OnDestroy()
        {
            Destroy(trigger);
        }
    }
}
