/*
 * Places GameObjects on a grid relative to this transform. AddItem positions each new item from
 * its 1-based slot and keeps it in a private list. Both removal methods destroy the item, take it
 * out of the list and reposition every remaining item so the gap closes. GetCurPosition turns a
 * slot number into a line and a place within the line using LineNum. direction and order choose
 * which of them advances along x or y, and whether x grows to the right or to the left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// 精灵对象的布局类
/// </summary>
public class SpriteGrid : MonoBehaviour
{
    #region 自定义枚举
    /// <summary>
    /// 排布元素的方向
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// 横向排列
        /// </summary>
        Horizontal,
        /// <summary>
        /// 纵向排列
        /// </summary>
        Vertical,
    }

    /// <summary>
    /// 排布元素的顺序
    /// </summary>
    public enum Order
    {
        /// <summary>
        /// 从左到右
        /// </summary>
        LeftToRight,
        /// <summary>
        /// 从右向左
        /// </summary>
        RightToLeft,
    }
    #endregion

    /// <summary>
    /// 排列对象的方向
    /// </summary>
    public Direction direction = Direction.Horizontal;
    /// <summary>
    /// 排列对象的顺序
    /// </summary>
    public Order order = Order.LeftToRight;
    /// <summary>
    /// 对象之间的间距
    /// </summary>
    public Vector2 Spacing;
    /// <summary>
    /// 起始间距
    /// </summary>
    public Vector3 StartPosition;
    /// <summary>
    /// 每行个数
    /// </summary>
    public int LineNum;
    /// <summary>
    /// 物体索引
    /// </summary>
    private List<GameObject> m_itemList;

    /// <summary>
    /// 构造函数
    /// </summary>
    public SpriteGrid()
    {
        // 每行的元素不可以是0
        if (LineNum <= 0)
        {
            // LineNum is a divisor in GetCurPosition, so it is raised to at least 1 here.
            LineNum = 1;
        }
        m_itemList = new List<GameObject>();
    }

    /// <summary>
    /// 增加元素
    /// </summary>
    public void AddItem(GameObject obj)
    {
        // 计算当前对象的位置
        Vector2 curPos = GetCurPosition(m_itemList.Count + 1);
        // 设置位置
        obj.transform.position = curPos;
        // 加入物体列表
        m_itemList.Add(obj);
    }

    /// <summary>
    /// 删除元素，根据对象来删除
    /// </summary>
    public void RemoveItemByRef(GameObject obj)
    {
        // 找到需要删除的对象
        for(int i = 0; i < m_itemList.Count; i++)
        {
            if(obj == m_itemList[i])
            {
                // 销毁对象并清空
                GameObject.Destroy(obj);
                // Only the first matching entry is removed. If obj is not in the list nothing is
                // destroyed, but the remaining items are still laid out again.
                m_itemList.RemoveAt(i);
                break;
            }
        }
        // 重置其他对象的位置
        for(int i = 0; i < m_itemList.Count; i ++)
        {
            Vector2 pos = GetCurPosition(i + 1);
            m_itemList[i].transform.position = pos;
        }
    }

    /// <summary>
    /// 删除元素，根据元素的索引值
    /// </summary>
    public void RemoveItemByIndex(int index)
    {
        // Out-of-range indices return without changing anything.
        if (index < 0 || index >= m_itemList.Count)
        {
            return;
        }
        else
        {
            GameObject.Destroy(m_itemList[index]);
            m_itemList.RemoveAt(index);

            // 重置其他对象的位置
            for (int i = 0; i < m_itemList.Count; i++)
            {
                Vector2 pos = GetCurPosition(i + 1);
                m_itemList[i].transform.position = pos;
            }
        }
    }

    /// <summary>
    /// 计算对象的坐标
    /// </summary>
    private Vector2 GetCurPosition(int index)
    {
        // Converts a 1-based slot into remide, the place within the line (1..LineNum), and div,
        // the 1-based line number. With LineNum 4, slot 6 gives remide 2 and div 2, and slot 8
        // gives remide 0, which is reset to 4, with div 2.
        int remide = index % LineNum;
        int div = index / LineNum;
        if (remide != 0)
        {
            ++div;
        }
        if (remide == 0)
        {
            remide = LineNum;
        }

        Vector2 pos = new Vector2();

        // Horizontal fills along x within a line and moves down by Spacing.y per line, while
        // Vertical swaps those roles. RightToLeft mirrors the x offsets around this transform, and
        // y decreases downward from StartPosition.y in every branch.
        if (direction == Direction.Horizontal)
        {
            if (order == Order.LeftToRight)
            {
                pos.x = transform.position.x + StartPosition.x + (remide - 1) * Spacing.x;
                pos.y = transform.position.y - StartPosition.y - (div - 1) * Spacing.y;
            }
            else if (order == Order.RightToLeft)
            {
                pos.x = transform.position.x - StartPosition.x - (remide - 1) * Spacing.x;
                pos.y = transform.position.y - StartPosition.y - (div - 1) * Spacing.y;
            }
        }
        else if (direction == Direction.Vertical)
        {
            if (order == Order.LeftToRight)
            {
                pos.x = transform.position.x + StartPosition.x + (div - 1) * Spacing.x;
                pos.y = transform.position.y - StartPosition.y - (remide - 1) * Spacing.y;
            }
            else if (order == Order.RightToLeft)
            {
                pos.x = transform.position.x - StartPosition.x - (div - 1) * Spacing.x;
                pos.y = transform.position.y - StartPosition.y - (remide - 1) * Spacing.y;
            }
        }
        return pos;
    }

    /// <summary>
    /// 删除所有元素
    /// </summary>
    public void RemoveAllItem()
    {
        // Every item is destroyed before the list is cleared; no layout pass runs because nothing
        // remains.
        for (int i = 0; i < m_itemList.Count; i ++)
        {
            GameObject.Destroy(m_itemList[i]);
        }
        m_itemList.Clear();
    }
}
