using UnityEngine;

public class ScreenShotHelper : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F12))
        {
            // Each F12 press overwrites the same file, output.png.
            ScreenCapture.CaptureScreenshot("output.png");
        }
    }
}
