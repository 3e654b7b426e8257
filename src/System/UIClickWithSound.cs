/*
 * Plays the button-click one-shot sound through AudioHelper whenever this UI object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game;

namespace System
{
    public class UIClickWithSound : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.按钮点击);
        }

    }
}
