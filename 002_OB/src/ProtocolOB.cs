/*
 * Declares the OB request envelope and the integer request-type codes that HttpHandler uses as
 * keys when choosing reply handlers.
 */
using Google.Protobuf;
using System;

/// <summary>
/// Holds five public string fields. Every IMessage member throws NotSupportedException, so any
/// descriptor, size, read or write call on an instance fails.
/// </summary>
public class OBPackage : IMessage
{
    public string product_version;
    public string product_id;
    public string token;
    public string device;
    public string signature;

    public Google.Protobuf.Reflection.MessageDescriptor Descriptor
    {
        get
        {
            throw new NotSupportedException();
        }
    }

    public int CalculateSize()
    {
        throw new NotSupportedException();
    }

    public void MergeFrom(CodedInputStream input)
    {
        throw new NotSupportedException();
    }

    public void WriteTo(CodedOutputStream output)
    {
        throw new NotSupportedException();
    }
}

/// <summary>
/// Codes run from 0 to 10, and RequestType_Count is 11, one past the last code. HttpHandler
/// registers handlers only for Login, Result, Result_Data, Schedule and Divisions.
/// </summary>
public class tagGSRequestType
{
    public const int Type_Query_Data = 0;
    public const int Type_Query_Divisions = 1;
    public const int Type_Query_Login = 2;
    public const int Type_Query_Schedule = 3;
    public const int Type_Query_Report = 4;
    public const int Type_Query_Result = 5;
    public const int Type_Query_Weapon = 6;
    public const int Type_Query_CountDown = 7;
    public const int Type_HPLiveBroadcast_Report = 8;
    public const int Type_Schedule_Report = 9;
    public const int Type_Query_Result_Data = 10;
    public const int RequestType_Count = 11;
}

/// <summary>
/// All five codes have reply handlers registered in m_OBPostFunc.
/// </summary>
public class tagOBRequestType
{
    public const int DataSysnc = 0;
    public const int Schedule = 1;
    public const int GameResult = 2;
    public const int OBRequestEvent = 3;
    public const int GameResultNotify = 4;
}
