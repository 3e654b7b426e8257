using Game;
using UnityEngine;
using Util.SingleInstance;

namespace Upload
{
    /// <summary>
    /// Stand-in for the device photo picker and uploader behind the portrait panel. This build has
    /// no gallery, so a pick ends at once with Upload_Image_Fail; no upload path is ever reported.
    /// </summary>
    public class UploadMangager : MonoBehaviour
    {
        public static UploadMangager Instance { get; private set; }

        public static void Install()
        {
            if (Instance == null)
            {
                GameObject go = new GameObject("UploadMangager");
                DontDestroyOnLoad(go);
                Instance = go.AddComponent<UploadMangager>();
            }
        }

        public void GoPickImage()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Upload_Image_Fail, "no image picker");
        }
    }
}
