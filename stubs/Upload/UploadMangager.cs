// Stand-in for the device image-picker/upload plugin (namespace Upload, not in the repository nor served by a registry).
// This machine has no photo gallery, so picking yields no image, as when the player cancels.
namespace Upload
{
    public class UploadMangager
    {
        public static UploadMangager Instance { get; private set; }

        public static void Install()
        {
            if (Instance == null) Instance = new UploadMangager();
        }

        /// <summary>Opens the device's photo picker; with none here, nothing is picked and no upload event follows.</summary>
        public void GoPickImage()
        {
        }
    }
}
