/*
 * Keeps a fixed table that maps ids to CommunicationItem records (type, team, userid and title).
 * The table is built once in the private constructor when Instance is first read, with no locking.
 * The indexer and GetData look up the same dictionary and return null for unknown ids.
 */
using System.Collections.Generic;


/// <summary>
/// 专门返回统一一份id和userid的工具类，顺便其他程序也能从这个类读到信息
/// </summary>
public class CommunicationUtility
{
    private static CommunicationUtility self;
    public static CommunicationUtility Instance {
        get
        {
            // Creation waits until the first access, so the table is built only if something asks
            // for it.
            if (self == null)
                self = new CommunicationUtility();
            return self;
        }
    }

    /// <summary>
    /// Keys follow a pattern: robots use 1–7 and 11–17, with userid equal to the key. Type 2
    /// entries use 257–263 and 273–279, and type 4 entries use 513–519 and 529–535. Team is 1 for
    /// the 红方 titles and 2 for the 蓝方 titles.
    /// </summary>
    private Dictionary<int, CommunicationItem> data;
    private CommunicationUtility() {
        data = new Dictionary<int, CommunicationItem>();
        // Dictionary.Add throws on a duplicate key, so each key may appear only once in this list.
        data.Add(1, new CommunicationItem(1, 1, 1, 1, "红方1号机器人"));
        data.Add(2, new CommunicationItem(2, 1, 1, 2, "红方2号机器人"));
        data.Add(3, new CommunicationItem(3, 1, 1, 3, "红方3号机器人"));
        data.Add(4, new CommunicationItem(4, 1, 1, 4, "红方4号机器人"));
        data.Add(5, new CommunicationItem(5, 1, 1, 5, "红方5号机器人"));
        data.Add(6, new CommunicationItem(6, 1, 1, 6, "红方6号机器人"));
        data.Add(7, new CommunicationItem(7, 1, 1, 7, "红方7号机器人"));
        data.Add(11, new CommunicationItem(11, 1, 2, 11, "蓝方1号机器人"));
        data.Add(12, new CommunicationItem(12, 1, 2, 12, "蓝方2号机器人"));
        data.Add(13, new CommunicationItem(13, 1, 2, 13, "蓝方3号机器人"));
        data.Add(14, new CommunicationItem(14, 1, 2, 14, "蓝方4号机器人"));
        data.Add(15, new CommunicationItem(15, 1, 2, 15, "蓝方5号机器人"));
        data.Add(16, new CommunicationItem(16, 1, 2, 16, "蓝方6号机器人"));
        data.Add(17, new CommunicationItem(17, 1, 2, 17, "蓝方7号机器人"));
        // The type 2 and type 4 entries share userids 41–47 and 51–57. A userid therefore does not
        // identify a single entry; only the key does.
        data.Add(257, new CommunicationItem(257, 2, 1, 41, "红方1号客户端"));
        data.Add(258, new CommunicationItem(258, 2, 1, 42, "红方2号客户端"));
        data.Add(259, new CommunicationItem(259, 2, 1, 43, "红方3号客户端"));
        data.Add(260, new CommunicationItem(260, 2, 1, 44, "红方4号客户端"));
        data.Add(261, new CommunicationItem(261, 2, 1, 45, "红方5号客户端"));
        data.Add(262, new CommunicationItem(262, 2, 1, 46, "红方6号客户端"));
        data.Add(263, new CommunicationItem(263, 2, 1, 47, "红方7号客户端"));
        data.Add(273, new CommunicationItem(273, 2, 2, 51, "蓝方1号客户端"));
        data.Add(274, new CommunicationItem(274, 2, 2, 52, "蓝方2号客户端"));
        data.Add(275, new CommunicationItem(275, 2, 2, 53, "蓝方3号客户端"));
        data.Add(276, new CommunicationItem(276, 2, 2, 54, "蓝方4号客户端"));
        data.Add(277, new CommunicationItem(277, 2, 2, 55, "蓝方5号客户端"));
        data.Add(278, new CommunicationItem(278, 2, 2, 56, "蓝方6号客户端"));
        data.Add(279, new CommunicationItem(279, 2, 2, 57, "蓝方7号客户端"));
        data.Add(513, new CommunicationItem(513, 4, 1, 41, "红方1号学生PC"));
        data.Add(514, new CommunicationItem(514, 4, 1, 42, "红方2号学生PC"));
        data.Add(515, new CommunicationItem(515, 4, 1, 43, "红方3号学生PC"));
        data.Add(516, new CommunicationItem(516, 4, 1, 44, "红方4号学生PC"));
        data.Add(517, new CommunicationItem(517, 4, 1, 45, "红方5号学生PC"));
        data.Add(518, new CommunicationItem(518, 4, 1, 46, "红方6号学生PC"));
        data.Add(519, new CommunicationItem(519, 4, 1, 47, "红方7号学生PC"));
        data.Add(529, new CommunicationItem(529, 4, 2, 51, "蓝方1号学生PC"));
        data.Add(530, new CommunicationItem(530, 4, 2, 52, "蓝方2号学生PC"));
        data.Add(531, new CommunicationItem(531, 4, 2, 53, "蓝方3号学生PC"));
        data.Add(532, new CommunicationItem(532, 4, 2, 54, "蓝方4号学生PC"));
        data.Add(533, new CommunicationItem(533, 4, 2, 55, "蓝方5号学生PC"));
        data.Add(534, new CommunicationItem(534, 4, 2, 56, "蓝方6号学生PC"));
        data.Add(535, new CommunicationItem(535, 4, 2, 57, "蓝方7号学生PC"));
    }

    /// <summary>
    /// Behaves the same as GetData. It returns null instead of throwing for ids not in the table,
    /// so callers must check.
    /// </summary>
    public CommunicationItem this[int id] {
        get {
            if (data.ContainsKey(id))
                return data[id];
            else return null;
        }
    }

    public CommunicationItem GetData(int id) {
        if (data.ContainsKey(id))
            return data[id];
        else return null;
    }
}

/// <summary>
/// A plain record set once by the constructor. Its public fields can still be changed by any
/// holder.
/// </summary>
public class CommunicationItem {
    public int id;
    public int type;
    public int team;
    public int userid;
    public string title;

    public CommunicationItem(int _id,int _type, int _team, int _userid, string _title)
    {
        this.id = _id;
        this.type = _type;
        this.team = _team;
        this.userid = _userid;
        this.title = _title;
    }
}
