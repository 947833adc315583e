/*
 * Keeps sent UDP packets until the peer acknowledges them, and resends each unacknowledged packet
 * after one second, up to three times. Save stores a RetransmitUnit in an IndexObjectContainer and
 * maps the key "userid_seq" to its slot. Update walks the slots to resend or expire units, and an
 * ACK looks up its slot by key and frees it. The slot array and the key dictionary must always
 * change together.
 */
using DotNetty.Buffers;
using System;
using System.Collections.Generic;

/// <summary>
/// A slot array backed by a stack of free indices, so Add and RemoveAt reuse slots without
/// shifting, and a stored object keeps its index until it is removed. The free indices 0 to 63 are
/// pushed in order, so the first Add gets 63. Each index must be removed only once, or it ends up
/// on the stack twice.
/// </summary>
public class IndexObjectContainer
{
    //链表所在容器
    private IIndexData[] m_array;
    //回收站
    private Stack<int> m_stack = new Stack<int>();
    //当前容量
    private int m_curCapacity = 64;

    public IEnumerable<IIndexData> Iterator
    {
        get
        {
            return GetIterator();
        }
    }

    public IndexObjectContainer()
    {
        m_array = new IIndexData[m_curCapacity];
        for (int i = 0; i < m_curCapacity; i++)
        {
            m_stack.Push(i);//将所有索引放入回收站
        }
    }

    public IEnumerable<IIndexData> GetIterator()
    {
        for (int i = 0; i < m_array.Length; i++)
        {
            if (m_array[i] != null)
            {
                yield return m_array[i];
            }
        }
    }

    public IIndexData GetGameObject(int id)
    {
        return m_array[id];
    }

    public int Add(IIndexData t)
    {
        if (m_stack.Count == 0)//如果没有回收的空间
        {
            Expand();//先扩容
        }

        int index = m_stack.Pop();
        m_array[index] = t;
        t.InnerIndex = index;
        return index;
    }

    public void RemoveAt(int index)
    {
        m_array[index] = null;
        m_stack.Push(index);
    }

    /// <summary>
    /// Doubles the capacity, for example from 64 to 128. Old slots are copied in place and indices
    /// 64 to 127 are pushed, so the next Add gets 127 and existing indices stay valid.
    /// </summary>
    private void Expand()
    {
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "IndexObjectContainer Expand");
        IIndexData[] tempArray = new IIndexData[m_curCapacity * 2];

        for (int i = 0; i < m_curCapacity; i++)
        {
            tempArray[i] = m_array[i];
        }

        for (int i = 0; i < m_curCapacity; i++)
        {
            m_stack.Push(i + m_curCapacity);//将后半段索引放入回收站
        }

        m_array = tempArray;
        m_curCapacity *= 2;
    }


}

public class Retransmis : GateServiceObject
{
    static Retransmis m_instance = null;
    private ushort seq = 0;
    private object m_seqLock;
    //改用 IndexContainer 加速访问删除
    private IndexObjectContainer RetransmitsContainer;
    private Dictionary<string, int> seqDic;

    private const float m_overtimeLimit = 1.0f;
    private const int m_overtryCount = 3;

    public static Retransmis Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Retransmis();
            }
            return m_instance;
        }
    }

    private Retransmis()
    {
        m_seqLock = new object();
        RetransmitsContainer = new IndexObjectContainer();
        seqDic = new Dictionary<string, int>();        

        AddEvent(EventDef.RecvRetransmissionAck, OnRetransmissionAck);
    } 

    /// <summary>
    /// 处理收到重传的ACK
    /// </summary>
    /// <param name="ev"></param>
    private void OnRetransmissionAck(RecvRetransmissionAckEvent ev)
    {
        //直接拿 当前收到包的数据来析出seq出来
        ProtoV1Header protoV1Header = ev.recvEv.header as ProtoV1Header;

        // The ACK's proto value carries the acknowledged sequence number; Convert throws if that
        // value does not fit in 0 to 65535.
        ushort SrcSeq = Convert.ToUInt16(ev.recvEv.proto);

        InnerRemoveAt(SrcSeq, ev.recvEv.userid);
    }

    /// <summary>
    /// Returns the current number and then increments it, under the lock. Because it is a ushort,
    /// the value after 65535 is 0.
    /// </summary>
    public ushort GetSeqNum()
    {
        lock(m_seqLock)
        {
            return seq++;
        }
    }

    public void Save(int targetUid, ushort seq, int cmdid, IByteBuffer sendpack)
    {
        RetransmitUnit unit = new RetransmitUnit();
        unit.curStamp = DateTime.Now;
        unit.targetUserId = targetUid;
        unit.curSeq = seq;
        unit.protoId = cmdid;
        unit.sendPack = sendpack;

        InnerPush(unit);
    }

    /// <summary>
    /// A unit saved at t=0 is resent at about t=1, t=2 and t=3 s, reaching retryCount 3, and the
    /// next tick removes it. A removal only nulls a slot, which the index-based iterator steps
    /// past.
    /// </summary>
    public override void Update()
    {
        var iter = RetransmitsContainer.GetIterator();

        foreach(var data in iter)
        {
            RetransmitUnit unit = data as RetransmitUnit;
            if(unit.retryCount >= m_overtryCount)
            {
                InnerRemove(unit);
                continue;
            }

            float deltaTime = (float)(DateTime.Now - unit.curStamp).TotalSeconds;
            if (deltaTime >= m_overtimeLimit)
            {
                // Sends a copy, so the stored buffer keeps its content for the next resend.
                GateManager.Instance.SendRobotUdp(unit.targetUserId, unit.sendPack.Copy());
                unit.retryCount++;
                unit.curStamp = DateTime.Now;
            }
        }
    }

    private void InnerPush(RetransmitUnit unit)
    {
        int index = RetransmitsContainer.Add(unit);
        // For example, user 1001 with seq 7 gives the key "1001_7". Add throws if that key is
        // still pending.
        string key = string.Format("{0}_{1}", unit.targetUserId, unit.curSeq);
        seqDic.Add(key, index);

        Shell.LogInfo_Game(LogType.Log_All, 0, "重传标记包[{0}] Save!", key);
    }

    private void InnerRemove(RetransmitUnit unit)
    {
        RetransmitsContainer.RemoveAt(unit.InnerIndex);
        string key = string.Format("{0}_{1}", unit.targetUserId, unit.curSeq);
        seqDic.Remove(key);

        Shell.LogInfo_Game(LogType.Log_All, 0, "3次重传失败! 重传标记包[{0}] Delete!", key);
    }

    private void InnerRemoveAt(ushort srcSeq, int srcUid)
    {
        string key = string.Format("{0}_{1}", srcUid, srcSeq);

        // An ACK whose unit has already expired or been acknowledged only logs an error.
        if(!seqDic.ContainsKey(key))
        {
            Shell.LogError_Game(LogType.Log_All, 0, "收到重传包ACK, 但主键未找到{0}", key);
            return;
        }

        int index = seqDic[key];
        RetransmitUnit target = RetransmitsContainer.GetGameObject(index) as RetransmitUnit;
        RetransmitsContainer.RemoveAt(index);
        seqDic.Remove(key);
        Shell.LogInfo_Game(LogType.Log_All, 0, "传输成功! 重传标记包[{0}] Delete!", key);
    }

}
