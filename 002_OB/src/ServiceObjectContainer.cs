/*
 * Holds an update loop's objects in a lock-guarded sorted map keyed by increasing ids. It hands
 * out a cached array of them, which is rebuilt only after an add or a removal has cleared it.
 */
using System.Collections.Generic;

/// <summary>
/// UpdateLoop的对象表。对象可在任意线程创建或销毁，GetIterator返回快照，
/// 所以Update中新建或销毁对象不影响本次遍历（新对象下一帧开始Start）。
/// 遍历时后创建的对象在前：GameManager先建EnvManager后建RobotManager，
/// 而EnvManager.Start用到RobotManager.Start建好的机器人
/// </summary>
public class ServiceObjectContainer
{
    private object m_lock = new object();
    /// <summary>
    /// The comparer reverses integer order, so with ids 1, 2 and 3 the snapshot lists 3, 2, 1.
    /// </summary>
    private SortedDictionary<int, ServiceObject> m_objs = new SortedDictionary<int, ServiceObject>(Comparer<int>.Create((a, b) => b.CompareTo(a)));
    private int m_nextId = 0;
    private ServiceObject[] m_snapshot = null;

    public int Add(ServiceObject obj)
    {
        lock (m_lock)
        {
            // Ids start at 1 and are never reused, so removing an object leaves a gap.
            m_nextId++;
            m_objs[m_nextId] = obj;
            m_snapshot = null;
            return m_nextId;
        }
    }

    public void RemoveAt(int id)
    {
        lock (m_lock)
        {
            if (m_objs.Remove(id))
                m_snapshot = null;
        }
    }

    public ServiceObject GetGameObject(int id)
    {
        lock (m_lock)
        {
            ServiceObject obj;
            m_objs.TryGetValue(id, out obj);
            return obj;
        }
    }

    public IEnumerable<ServiceObject> GetIterator()
    {
        lock (m_lock)
        {
            if (m_snapshot == null)
            {
                m_snapshot = new ServiceObject[m_objs.Count];
                m_objs.Values.CopyTo(m_snapshot, 0);
            }
            // Every caller gets the same array until the next change, so writing into it would
            // alter what other callers iterate.
            return m_snapshot;
        }
    }
}
