// Stand-in for the Snappy codec class the client names (Snappy.SnappyCodec, not served by a registry);
// the Snappy format itself is decoded by the served IronSnappy package.
namespace Snappy
{
    public static class SnappyCodec
    {
        /// <summary>Decompresses one Snappy block.</summary>
        public static byte[] Uncompress(byte[] compressed)
        {
            return IronSnappy.Snappy.Decode(compressed);
        }
    }
}
