
namespace Game.Net
{
    /// <summary>
    /// Server error codes the client acts on. No file gives the number of the kick-off code, so the
    /// stand-in server uses this one.
    /// </summary>
    public enum ErrorCode
    {
        KickOff = 100,
    }
}
