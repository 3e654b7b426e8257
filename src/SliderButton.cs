/*
 * Animated on/off switch. A click toggles the state and slides imageMask over 0.2 s, between its
 * starting x and the absolute value of that x. The label for the new state shows at once, and the
 * other label hides once the mask passes x > 10 or x < -10. The click then reports the new state
 * through onChange. SetIsOn applies a state instantly without raising onChange.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 滑动按钮脚本
/// 在SliderButton预制体上。
///  
/// </summary>
public class SliderButton : MonoBehaviour,IPointerClickHandler {

	private bool _isON;
	public Text textOpen;
	public Text textOff;
	public Image imageMask;

	private float defaultPosX;

	private Tweener tweener;

	public System.Action<bool> onChange;


	void Awake()
	{
		// The mask's starting position serves as the off position.
		defaultPosX = imageMask.transform.localPosition.x;
		OnChangeValue(false);
	}

	public void OnChangeValue(bool isTransition)
	{
		if (_isON) {
			textOpen.gameObject.SetActive (true);
			tweener = imageMask.transform.DOLocalMoveX (Mathf.Abs(defaultPosX), isTransition?0.2f:0f);
			if (isTransition) {
				tweener.OnUpdate (() => {
					if(imageMask.transform.localPosition.x > 10)
					{
						textOff.gameObject.SetActive (false);
					}
				});
			} else {
				textOff.gameObject.SetActive (false);
			}
		} else {
			textOff.gameObject.SetActive (true);
			tweener = imageMask.transform.DOLocalMoveX (defaultPosX, isTransition?0.2f:0f);
			if (isTransition) {
				tweener.OnUpdate (() => {
					if(imageMask.transform.localPosition.x < -10)
					{
						textOpen.gameObject.SetActive (false);
					}
				});
			} else {
				textOpen.gameObject.SetActive (false);
			}
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetIsOn(bool isON)
	{
		_isON = isON;
		OnChangeValue (false);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Clicks are ignored while the slide is still playing.
		if (tweener != null && tweener.IsPlaying())
			return;
		_isON = !_isON;
		OnChangeValue (true);
		if (onChange != null) {
			onChange (_isON);
		}

	}
}
