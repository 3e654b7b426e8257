/*
 * Spins a wheel image from a button: one press starts a spin at random speed that slows each frame
 * until it stops, and a press during the spin stops it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITurnplatePanel : MonoBehaviour
{
    public Button buttonStart;
    public Image imageCenter;
    private float mSpeed = 0f;
    private bool isPause = true;
    private float mDelta = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        buttonStart.onClick.AddListener(StartRotate);
    }

    void StartRotate()
    {
        if (isPause)
        {
            // Integer Random.Range gives 100 to 499 degrees per second.
            mSpeed = Random.Range(100, 500);
            isPause = false;
        }
        else
        {
            isPause = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isPause)
        {
            imageCenter.transform.Rotate(new Vector3(0f, 0f, 1f) * mSpeed * Time.deltaTime);
            // Speed drops 0.5 per frame, not per second, so a spin starting at 300 stops after 600
            // frames.
            mSpeed -= mDelta;
            if (mSpeed <= 0)
            {
                isPause = true;
            }
        }
    }
}
