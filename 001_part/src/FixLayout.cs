/*
 * Lays out a list of child objects in one horizontal row, splitting MaxWidth into equal slots
 * centred on the parent and shrinking each child's sprite to fit. AddItem, RemoveItemByIndex and
 * RemoveItemByName change the list and then rerun SetChildPostion, so the list should be changed
 * only through these methods.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 更新子物体位置
/// </summary>
public class FixLayout : MonoBehaviour {
    public enum Direction
    {
        Horitontal,      //水平排序
    }
    public enum AlignType
    {
        Center,            //中心
    }

    public Direction direction;
    public AlignType alignType;
    
    public float MaxWidth;  //布局宽度
    public float MaxHeight; //布局高度
    public float space;     //位置间距

    Vector3 originalScale = new Vector3(1.8f, 1.0f, 1.0f);

    /// <summary>
    /// Items in left-to-right slot order; the removal methods also destroy the GameObject they
    /// remove.
    /// </summary>
    List<GameObject> m_objList = new List<GameObject>();

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}

    public void SetChildPostion()
    {
        // With no items there is nothing to place, and this also keeps MaxWidth from being divided
        // by a count of zero.
        if (m_objList.Count == 0)
            return;
        Vector3[] positions = new Vector3[m_objList.Count];    //每个子物体对应的位置
        bool bEvenCount = false;  //true可被2整除，false不能

        //判断自物体个数
        if ((m_objList.Count % 2) == 0)
        {
            bEvenCount = true;
        }
        else
        {
            bEvenCount = false;
        }

        //设置对应位置
        float itemWidth = MaxWidth / m_objList.Count;
        if (direction == Direction.Horitontal)
        {
            // Each slot centre is -MaxWidth/2 + itemWidth/2 + i*itemWidth; for example, MaxWidth 6
            // with 3 items gives itemWidth 2 and x = -2, 0, 2, so the row is centred on zero.
            if (bEvenCount)
            {
                //偶数配置方案
                for (int i = 0; i < m_objList.Count; i++)
                {
                    //从左到右，依次排放
                    float posX = -MaxWidth / 2 + itemWidth / 2 + i * itemWidth;
                    positions[i] = new Vector3(posX, 0, 0);
                }
            }
            else
            {
                //奇数配置方案
                for (int i = 0; i < m_objList.Count; i++)
                {
                    //从左到右，依次排放
                    float posX = -MaxWidth / 2 + itemWidth / 2 + i * itemWidth;
                    positions[i] = new Vector3(posX, 0, 0);
                }
            }

            // The sprite's x-scale is 1.5 divided by the item count, for example 0.5 for 3 items;
            // only the first SpriteRenderer found on each child is scaled.
            Vector3 tempScale = new Vector3(1.5f / m_objList.Count, 1.0f,1.0f);
            for (int i = 0; i< m_objList.Count; i++)
            {
                m_objList[i].transform.localPosition = positions[i];
                m_objList[i].GetComponentInChildren<SpriteRenderer>().transform.localScale = tempScale;
            }
        }
    }

    public void AddItem(GameObject gameobj)
    {
        m_objList.Add(gameobj);
        SetChildPostion();
    }

    public void RemoveItemByIndex(int index)
    {
        if (m_objList.Count == 0)
            return;
        GameObject.Destroy(m_objList[index]);
        m_objList.RemoveAt(index);
        SetChildPostion();
    }

    public void RemoveItemByName(string name)
    {
        for (int i = 0; i < m_objList.Count; i++)
        {
            if (m_objList[i].name == name)
            {
                GameObject.Destroy(m_objList[i]);
                m_objList.RemoveAt(i);
                // Only the first item with a matching name is removed.
                break;
            }
        }
        
        SetChildPostion();
    }

    public void RemoveAllItem()
    {
        // Iterates backwards so RemoveAt does not shift indices still to be visited; positions are
        // not recomputed afterwards.
        for (int i = m_objList.Count - 1; i >= 0; i--)
        {
            GameObject.Destroy(m_objList[i]);
            m_objList.RemoveAt(i);
        }
    }
}
