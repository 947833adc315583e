/*
 * Converts simulator messages between Google.Protobuf objects and bytes; decoding creates a fresh
 * instance of the given message type and merges the bytes into it.
 */
using System;
using Google.Protobuf;

/// <summary>
/// 模拟器协议的protobuf编解码
/// </summary>
public static class ProtobufConverter
{
    public static byte[] Serializes(IMessage msg)
    {
        return msg.ToByteArray();
    }

    //type为生成的消息类；解析失败返回null
    public static object Deserialize(byte[] data, Type type)
    {
        try
        {
            IMessage msg = (IMessage)Activator.CreateInstance(type);
            msg.MergeFrom(data);
            return msg;
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            return null;
        }
    }
}
