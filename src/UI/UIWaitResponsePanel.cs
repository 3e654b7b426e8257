/*
 * Spins the loading image by angle degrees on every frame whose count is a multiple of frame; with
 * the defaults, that is 30 degrees every third frame.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class UIWaitResponsePanel : UIFrameWork.UIBase
    {
        [SerializeField]
        private Image m_loading;
        
        // Update is called once per frame
        void Update()
        {
            if (Time.frameCount % frame != 0)
                return;
            m_loading.transform.Rotate(Vector3.back, angle, Space.Self);
        }
       public  float frame = 3;
       public  float angle = 30;
    }
}
