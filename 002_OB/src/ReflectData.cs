/*
 * Base for per-object sync data. It finds its own tagged fields by reflection and moves them as
 * JSON maps of field name to string value. The constructor collects public fields marked SyncVar
 * or ClientVar and snapshots their values. Serialize is called each frame by the network objects
 * and emits only the SyncVar fields that changed or whose interval elapsed, or null if none did.
 * GetDataBunlde dumps every tagged field, while Deserialize and SetDataBunlde write incoming
 * values back, converting each string to the field's type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

//反射类
public abstract class ReflectData
{
    //可序列化对象
    public List<SyncInfo> synclist = new List<SyncInfo>();
    public List<ClientInfo> clientList = new List<ClientInfo>();
    //序列化字典
    private Dictionary<string, string> m_sdic = new Dictionary<string, string>();
    //反序列化字典
    private Dictionary<string, string> m_ddic = new Dictionary<string, string>();
    //构造
    public ReflectData()
    {
        // GetType returns the concrete subclass, so its fields are found. Field initializers have
        // already run at this point, but values set in the subclass constructor body are not yet
        // in the snapshot.
        Type type = GetType();
        foreach (var field in type.GetFields())
        {
            //添加属性至列
            foreach (var attr in Attribute.GetCustomAttributes(field))
            {
                // The exact type is compared, so a subclass of either attribute is not collected.
                if (attr.GetType() == typeof(SyncVarAttribute))
                {
                    SyncVarAttribute t_attr = (SyncVarAttribute)attr;
                    t_attr.obj = field.GetValue(this);
                    synclist.Add(new SyncInfo(field, t_attr));
                }
                else if (attr.GetType() == typeof(ClientVarAttribute))
                {
                    ClientVarAttribute t_attr = (ClientVarAttribute)attr;
                    t_attr.obj = field.GetValue(this);
                    clientList.Add(new ClientInfo(field, t_attr));
                }

            }
        }
    }
    //根据名称查找同步字段
    private FieldInfo GetSyncField(string name)
    {
        // Linear search, SyncVar fields first. An unknown name returns null, and the callers skip
        // that entry.
        for (int i = 0; i < synclist.Count; i++)
        {
            if (synclist[i].field.Name == name)
                return synclist[i].field;
        }
        for (int i = 0; i < clientList.Count; i++)
        {
            if (clientList[i].field.Name == name)
                return clientList[i].field;
        }
        return null;
    }
    //根据string及type创建对象
    private static object GetObject(FieldInfo field, string value)
    {
        // The case is chosen by the CLR type name; for example, a float field has Name Single and
        // goes through Convert.ToSingle. Any other type returns the string unchanged.
        switch (field.FieldType.Name.ToLower())
        {
            case "char":
                return Convert.ToChar(value);
            case "byte":
                return Convert.ToByte(value);
            case "int16":
                return Convert.ToInt16(value);
            case "int32":
                return Convert.ToInt32(value);
            case "int64":
                return Convert.ToInt64(value);
            case "string":
                return Convert.ToString(value);
            case "boolean":
                return Convert.ToBoolean(value);
            case "single":
                return Convert.ToSingle(value);
            case "double":
                return Convert.ToDouble(value);
            default:
                return value;
        }
    }
    //序列化
    public string Serialize()
    {
        for (int i = 0; i < synclist.Count; i++)
        {
            SyncVarAttribute attr = synclist[i].attr;
            object newObj = synclist[i].field.GetValue(this);
            if (attr.triggerMode)
            {
                // Trigger mode: object.Equals compares the boxed value against the last sent
                // snapshot, so a field set to the same value again is not resent.
                if (!object.Equals(attr.obj, newObj))
                {
                    attr.obj = newObj;
                    m_sdic.Add(synclist[i].field.Name, Convert.ToString(newObj));
                }
            }
            else
            {
                // Interval mode sends even unchanged values. For example, interval 0.1 with
                // deltaTime 0.033 fires on the fourth call at 0.132 and keeps 0.032.
                attr.time += GameService.deltaTime;
                if (attr.time >= attr.interval)
                {
                    attr.time -= attr.interval;
                    m_sdic.Add(synclist[i].field.Name, Convert.ToString(newObj));
                }
            }

        }

        string res = null;
        if (m_sdic.Count>0)
        {
            res = JsonConvert.SerializeObject(m_sdic);
        }
        // The dictionary is reused and emptied on every call, so each result holds only this
        // pass's fields.
        m_sdic.Clear();
  
        return res;
    }
    //反序列化
    public void Deserialize(string strjson)
    {
        m_ddic = JsonConvert.DeserializeObject<Dictionary<string, string>>(strjson);
        var enumerator = m_ddic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var p = enumerator.Current;
            FieldInfo t_field = GetSyncField(p.Key);
            if (t_field == null)
                continue;
            t_field.SetValue(this, GetObject(t_field, p.Value));
        }
        m_ddic.Clear();
    }

    //Server->Client，不分发，转发
    public string GetDataBunlde()
    {
        Dictionary<string, string> allDic = new Dictionary<string, string>();
        for(int i = 0; i< synclist.Count; i++)
        {
            // Every tagged field is included whether due or not, ClientVar fields too. A type with
            // no tagged fields yields null.
            allDic.Add(synclist[i].field.Name, Convert.ToString(synclist[i].field.GetValue(this)));
        }
        for(int i = 0; i<clientList.Count; i++)
        {
            allDic.Add(clientList[i].field.Name, Convert.ToString(clientList[i].field.GetValue(this)));
        }
        if (allDic.Count == 0)
            return null;
        return JsonConvert.SerializeObject(allDic);
    }

    //Client->Server，不分发，转发
    public void SetDataBunlde(string strJson)
    {
        Dictionary<string, string> ddic = JsonConvert.DeserializeObject<Dictionary<string, string>>(strJson);
        var enumerator = ddic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var p = enumerator.Current;
            FieldInfo t_field = GetSyncField(p.Key);
            if (t_field == null)
                continue;
            t_field.SetValue(this, GetObject(t_field, p.Value));
        }
    }
}
