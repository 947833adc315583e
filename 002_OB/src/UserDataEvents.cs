/*
 * Pairs a reflected field with its SyncVar or ClientVar attribute, so each field and its attribute
 * settings travel together in one object.
 */
using System.Reflection;

#region SubEvent
public class SyncInfo
{
    public FieldInfo field;
    public SyncVarAttribute attr;
    public SyncInfo(FieldInfo _field, SyncVarAttribute _attr)
    {
        field = _field;
        attr = _attr;
    }
}
public class ClientInfo
{
    public FieldInfo field;
    public ClientVarAttribute attr;
    public ClientInfo(FieldInfo _field, ClientVarAttribute _attr)
    {
        field = _field;
        attr = _attr;
    }
}



#endregion
