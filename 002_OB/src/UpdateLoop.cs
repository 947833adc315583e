/*
 * Keeps ServiceObjects in a container and ticks them. Each Update pass first starts any object
 * that has not been started, then calls Update on those that are neither destroyed nor disabled.
 */
using System.Collections.Generic;

public class UpdateLoop
{
    ServiceObjectContainer m_list = new ServiceObjectContainer();

    public ServiceObject GetObject(int objId) 
    { 
        return m_list.GetGameObject(objId); 
    }

    public int RegisterGameObject(ServiceObject obj)
    {
        return m_list.Add(obj);
    }

    public void RemoveGameObject(ServiceObject obj)
    {
        // Removal goes by the object's InnerID, not by reference.
        m_list.RemoveAt(obj.InnerID);
    }    

    public void Update()
    {
        IEnumerable<ServiceObject> GetGameObjects = m_list.GetIterator();
        foreach (ServiceObject obj in GetGameObjects)
        {
            // Start runs once per object because m_started is set straight after it. A newly added
            // object therefore gets Start and its first Update in the same pass, and Start runs
            // even if the object is disabled or destroyed.
            if (!obj.m_started)
            {
                obj.Start();
                obj.m_started = true;
            }

            // Destroyed objects stay in the container and are still visited; only their Update is
            // skipped.
            if (!obj.m_destroyed)
            {
                if (obj.m_enable)
                {
                    obj.Update();
                }
            }          
        }
    }
}
