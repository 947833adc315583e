/*
 * Looks at the first three bytes of an incoming buffer to choose the protocol decoder, without
 * consuming any bytes.
 */
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Transport.Channels;
using System;

public static class ProtoDecoderSelection
{
    public static DecoderSelecType DecoderSelection(IByteBuffer input)
    {
        // Fewer than three bytes cannot hold the tag and the version word, so the caller is told
        // the input is too short.
        if (input.ReadableBytes < 3)
        {
            return DecoderSelecType.Warning_LenShort;
        }

        input = input.WithOrder(ByteOrder.LittleEndian);
        input.MarkReaderIndex();

        // Bytes are read straight from the backing array at the reader index, so the index does
        // not move. The first byte must be 0x5A.
        if (input.Array[input.ArrayOffset + input.ReaderIndex] != 0x5A)
        {
            return DecoderSelecType.Error_FirstTagWrong;
        }

        UInt16 value = BitConverter.ToUInt16(input.Array, input.ArrayOffset + input.ReaderIndex + 1);
        // The version comes from bytes 1 and 2 through GetBitValueFromUInt16(value, 12, 4). A
        // result of 0 selects V3, 1 selects V1, and anything else gives OtherVersion.
        UInt16 ret = ProtoManager.GetBitValueFromUInt16(value, 12, 4);
        if (ret == 0)
        {
            return DecoderSelecType.V3_Decoder;
        }
        else if(ret == 1)
        {
            return DecoderSelecType.V1_Decoder;
        }
        else
        {
            return DecoderSelecType.OtherVersion;
        }

    }
}
