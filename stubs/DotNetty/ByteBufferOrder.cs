// Stand-in for IByteBuffer.WithOrder(ByteOrder), which DotNetty 0.7.6 no longer has.
// DotNetty 0.7.6 buffers keep one byte order (big-endian) and offer *LE methods for little-endian
// values, so WithOrder returns the same buffer (same array and indices, as the old swapped view
// did) and the codecs call the *LE methods for the multi-byte values they read and write.
namespace DotNetty.Buffers
{
    public static class ByteBufferOrderExtensions
    {
        public static IByteBuffer WithOrder(this IByteBuffer buffer, ByteOrder order)
        {
            return buffer;
        }
    }
}
