using UIFrameWork;
using UnityEngine;
using ProtoMessage;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// Holds only a text reference; the click handler does nothing.
    /// </summary>
    public class UIMiniTaskItemOneLine : MonoBehaviour
    {
        public Text textContent;
        public void OnButtonClick()
        {

        }
    }//end of class

}//end of namespace
