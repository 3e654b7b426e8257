/*
 * Keeps an image vertically aligned with this object each frame, offset by m_margin_top plus 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIContentScrollMask : MonoBehaviour
{
	public Image image;

	public float m_margin_top;

	private static float firstPosY = -25f;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Running in LateUpdate makes the image follow positions set during Update.
	/// </summary>
	private void LateUpdate()
	{
		this.image.transform.localPosition = new Vector3(this.image.transform.localPosition.x, base.transform.localPosition.y + this.m_margin_top + 1f);
	}

	/// <summary>
	/// Restores the margin to the -25 default.
	/// </summary>
	public void ResetFirst()
	{
		this.m_margin_top = UIContentScrollMask.firstPosY;
	}
}
