/*
 * Record of one unacknowledged packet: its target, sequence number, send time, resend count and
 * slot index in IndexObjectContainer.
 */
using DotNetty.Buffers;
using System;

public class RetransmitUnit : IIndexData
{
    private int innerIndex;

    public int InnerIndex { get { return innerIndex; } set { innerIndex = value; } }

    public DateTime curStamp;
    public int retryCount;
    public int targetUserId;
    public int protoId;
    public ushort curSeq;
    public IByteBuffer sendPack;

    public RetransmitUnit()
    {
    }
}
