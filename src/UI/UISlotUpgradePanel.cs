using UIFrameWork;

namespace UI
{
    /// <summary>
    /// This panel has no behaviour of its own beyond UIBase.
    /// </summary>
    public class UISlotUpgradePanel : UIBase
    {
        // Use this for initialization
        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
        }
    }
}
