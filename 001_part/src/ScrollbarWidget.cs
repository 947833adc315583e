/*
 * Implements a vertical scrollbar whose value is the index of the first visible line, kept between
 * 0 and the line count minus showlen. ScrollbarInput forwards Unity mouse events on the thumb to
 * the widget. UpdateByIndex places the thumb from the index, and UpdateByAxisY derives the index
 * from the thumb position. A state object decides what a change in line count does: Updating keeps
 * the view at the end, while Fixed keeps the index. Scrolling up or grabbing the thumb switches to
 * Fixed, and moving down onto the last window or releasing at the bottom switches back to
 * Updating.
 */
using UnityEngine;

public class ScrollbarInput : MonoBehaviour
{
    public ScrollbarWidget widget;

    /// <summary>
    /// Unity calls these mouse methods through the object's collider, and each one passes straight
    /// to the matching widget handler.
    /// </summary>
    public void OnMouseDown()
    {
        widget.OnScrollbar_MouseDown();
    }

    public void OnMouseDrag()
    {
        widget.OnScrollbar_MouseDrag();
    }
    public void OnMouseUp()
    {
        widget.OnScrollbar_MouseUp();
    }
}

//3种状态
//fixed被动固定 updating随新增log
public class ScrollbarStateType
{
    /// <summary>
    /// IDs matched against m_curStateID in SetState; 0 creates no new state object.
    /// </summary>
    public const int Invalid = 0;
    public const int FixedMode = 1;
    public const int UpdatingMode = 2;
}

public class ScrollbarBaseState
{
    /// <summary>
    /// Set by each subclass constructor to its ScrollbarStateType value, so SetState can skip
    /// re-entering the current state.
    /// </summary>
    public int m_curStateID = 0;
    public ScrollbarWidget m_parent;
    public ScrollbarBaseState(ScrollbarWidget _parent)
    {
        m_parent = _parent;
    }
    public virtual void OnDestroy() { }
    public virtual void UpdateShow() { }
}

public class ScrollbarFixedState : ScrollbarBaseState
{
    public ScrollbarFixedState(ScrollbarWidget _parent) : base(_parent)
    {
        m_curStateID = 1;
    }
    public override void UpdateShow()//fixed模式为UpdateByIndex(保持原地)
    {
        // Only reclamps the index and repositions the thumb, so the visible lines stay where they
        // are as lines are added.
        m_parent.UpdateByIndex();
    }
}

public class ScrollbarUpdatingState : ScrollbarBaseState
{
    public ScrollbarUpdatingState(ScrollbarWidget _parent) : base(_parent)
    {
        m_curStateID = 2;
    }
    public override void UpdateShow()//Updating模式要SetIndexToEnd()
    {
        // Moves the index to the last full window before placing the thumb, so new lines keep the
        // view at the end.
        m_parent.SetIndexToEnd();
        m_parent.UpdateByIndex();
    }
}

public class ScrollbarWidget : MonoBehaviour
{
    #region 属性(Attribute)
    /// <summary>
    /// Total line count, set by the owner through SetLineNum, AddLineNum or ClearLines.
    /// </summary>
    [HideInInspector] public int m_lineNum;
    /// <summary>
    /// Index of the first visible line; MoveCurIndex, UpdateByIndex and UpdateByAxisY clamp it to
    /// 0..max(0, m_lineNum - showlen).
    /// </summary>
    private int m_curIndex = 0;
    public int CurIndex
	{
		get { return m_curIndex; }
	}

    //状态相关
    public int showlen;
    //2021.5.28
    //curindex可以为负（不可以超过最大值）
    //showlen不可以超过log数量
    ///
    //滚动条位置的取值范围
    private float m_scrollbarMaxY;
    /// <summary>
    /// Thumb center limits in world y, computed once in Awake from the frame and thumb sprite
    /// bounds.
    /// </summary>
    private float m_scrollbarMinY;

    //用于鼠标滚动判断的
    private bool m_dragToEnd;
    /// <summary>
    /// Mouse world position at the previous drag step, so each step moves the thumb by the delta
    /// since then.
    /// </summary>
    private Vector2 vecStart;
    
    public SpriteRenderer scrollbar;
    public SpriteRenderer scrollbarFrame;

    public ScrollbarBaseState m_curState;

    //用于鼠标坐标转换
    private Camera m_camera;
    #endregion

    private void Awake()
    {
        // Runs in Awake, so showlen is at least 3 before other scripts' Start methods read it.
        InitData();
    }

    private void Start()
    {
        m_camera = Camera.main;

        // Starts in Updating mode, so the view follows new lines until the user scrolls up.
        SetState(ScrollbarStateType.UpdatingMode);//2021.5.28测试为UpdatingMode，之前为Fixed
    }

    private void InitData()
    {
        //获取上下轴范围
        Vector2 scaMax = new Vector2(0, scrollbarFrame.transform.position.y + scrollbarFrame.bounds.size.y / 2);
        // Example: a frame centered at y 0, 4 units tall, with a 1-unit thumb gives a thumb range
        // from 1.5 down to -1.5, keeping the whole thumb inside the frame.
        Vector2 scaMin = new Vector2(0, scrollbarFrame.transform.position.y - scrollbarFrame.bounds.size.y / 2);
        Vector2 posMax = new Vector2(0, scaMax.y - scrollbar.bounds.size.y / 2);//滚动条最高位置
        Vector2 posMin = new Vector2(0, scaMin.y + scrollbar.bounds.size.y / 2);//滚动条最低位置
        m_scrollbarMaxY = posMax.y;
        m_scrollbarMinY = posMin.y;

        //状态相关
        if (showlen < 3)//限制log滑动框最小区域
        {
            showlen = 3;
        }
    }

    public void SetState(int stateType)//状态转换
	{
        // Requesting the current state again keeps the existing object.
        if (m_curState!=null && m_curState.m_curStateID==stateType)
        {
            return;
        }
        if (m_curState!=null)
        {
            m_curState.OnDestroy();
        }

        switch (stateType)
        {
            case 0:
                break;
            case 1:
                m_curState = new ScrollbarFixedState(this);
                break;
            case 2:
                m_curState = new ScrollbarUpdatingState(this);
                break;
        }
    }

    //逐行增加/设置/清空
    public void AddLineNum(int addNum)
    {
        // Each line-count change is handed to the current state, which may move the index and the
        // thumb.
        m_lineNum += addNum;
        //滚动条在顶部则自动推移
        if(m_curState !=null)
        {
            m_curState.UpdateShow();
        }
    }
    public void SetLineNum(int sum)
    {
        m_lineNum = sum;
        //滚动条在顶部则自动推移
        if (m_curState != null)
        {
            m_curState.UpdateShow();
        }
    }
    public void ClearLines()
    {
        m_lineNum = 0;
        //滚动条在顶部则自动推移
        if (m_curState != null)
        {
            m_curState.UpdateShow();
        }
    }

    #region tools
    //判断是否为最大最小值
    public bool IsIndexPosStart()
    {
        if (m_curIndex == 0)
            return true;
        return false;
    }

    public bool IsIndexPosEnd()
    {
        // With 10 lines and showlen 5 the end is index 5; when there are fewer lines than showlen
        // the target is negative and this is never true.
        if (m_curIndex >= 0 && m_curIndex == m_lineNum - showlen)
            return true;
        return false;
    }

    //index移动
    public void MoveCurIndex(int offset)
    {
        if (offset == 0)
            return;

        // Early exits at either end, so scrolling past an edge changes neither the index nor the
        // state.
        if (offset < 0 && m_curIndex == 0)
            return;//如果是往上走，但已经最顶端了，则不变

        //2021.5.27增加判断，m_lineNum - 1应为m_lineNum - showlen
        if (offset > 0 && m_curIndex == m_lineNum - showlen)
            return;//如果是往下走，但已经是最底端了，则不变

        m_curIndex += offset;//新位置 = 旧位置 + 偏移量

        //正常范围在(0, m_lineNum - showlen)
        //2021.5.27增加判断，m_lineNum - 1应为m_lineNum - showlen
        if (m_curIndex > m_lineNum - showlen)
        {
            // With 10 lines, showlen 5, index 4 and offset 3, the result 7 becomes 5. When there
            // are fewer lines than showlen this bound is negative, and the next check lifts the
            // index to 0.
            m_curIndex = m_lineNum - showlen;//最底端
        }
        if (m_curIndex < 0)//2021.5.27实测，当showlen>lognum时，curindex<0
        {
            m_curIndex = 0;//最顶端
        }

        //更新视图
        UpdateByIndex();

        // Moving down onto the last window resumes following new lines, while any upward move
        // freezes the view.
        if (offset > 0 && IsIndexPosEnd())//如果往下到底则转为Updating状态
        {
            SetState(ScrollbarStateType.UpdatingMode);
            return;
        }

        if (offset < 0)//如果往上走，则转为Fixed状态
        {
            SetState(ScrollbarStateType.FixedMode);
            return;
        }

    }
    public void SetIndexToStart()
    {
        m_curIndex = 0;
    }

    //2021.5.31
    public void SetIndexToEnd()
    {
        //避免数组越界，数组都从0开始和日志数无关,(lineNum < showlen) = 0
        if( (m_lineNum - showlen) > 0)
        {
            // E.g. 12 lines and showlen 5 give index 7; the thumb is not moved until UpdateByIndex
            // runs.
            m_curIndex = m_lineNum - showlen;
        }
        else
        {
            m_curIndex = 0;
        }
    }

    //根据格子真实坐标大概位置定位index
    public void UpdateByAxisY()
    {
        //确定下最大index
        int maxIndex = m_lineNum - showlen;
        if (maxIndex < 0)
        {
            maxIndex = 0;
        }

        //获取y坐标
        float posx = scrollbar.transform.position.y;

        // Linear map from thumb y to index, truncated toward zero: with maxY 1.5, minY -1.5, y 0,
        // 10 lines and showlen 5 it gives 1.5*5/3 = 2.5, so index 2, then clamped to 0..maxIndex.
        int byIndex = (int)( (m_scrollbarMaxY - posx) * (m_lineNum - showlen) / (m_scrollbarMaxY - m_scrollbarMinY));
        //小于0是向上滚动了，按0处置
        if (byIndex < 0)
        {
            byIndex = 0;
        }

        if (byIndex > maxIndex)
        {
            byIndex = maxIndex;
        }

        m_curIndex = byIndex;
    }

    //根据index信息更新滚动条位置(刷新位置)(核心方法！)
    public void UpdateByIndex()
    {
        //获取起始y轴坐标
        Vector3 scaPos = scrollbar.transform.position;

        //确定下最大index
        int maxIndex = m_lineNum - showlen;
        if (maxIndex < 0)
        {
            maxIndex = 0;
        }

        //保护
        if (m_curIndex < 0)//2021.5.27实测，当showlen>lognum时，curindex<0
        {
            m_curIndex = 0;
        }
        if (m_curIndex > maxIndex)
        {
            m_curIndex = maxIndex;
        }

        //根据实际个数矫正滚动条高度
        //2021.5.27实测，当showlen>lognum时出现数组越界
        if (m_lineNum <= showlen)
        {
            scaPos.y = m_scrollbarMaxY;
        }
        else
        {
            // Inverse of UpdateByAxisY: index 2 with the same range, 10 lines and showlen 5 gives
            // 1.5 - 2*3/5 = 0.3. The branch above keeps the thumb at the top and avoids dividing
            // by zero when all lines fit.
            float endpos = -m_curIndex * (m_scrollbarMaxY - m_scrollbarMinY) / (m_lineNum - showlen) + m_scrollbarMaxY;
            scaPos.y = endpos;
        }
        
        //更新当前真实坐标
        scrollbar.transform.position = scaPos;
    }
    #endregion

    #region scrollbar的方法(鼠标)
    public void OnScrollbar_MouseDown()
    {
        // Grabbing the thumb freezes the view, so new lines do not pull it away during the drag.
        SetState(ScrollbarStateType.FixedMode);
        vecStart = m_camera.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnScrollbar_MouseDrag()
    {
        //获取屏幕坐标

        Vector2 vecEnd = m_camera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 scaPos = scrollbar.transform.position;

        //判断鼠标描述是否超过界限
        if (Mathf.Abs(vecEnd.y - vecStart.y) < 1e-6)
        {
            // Mouse moves smaller than 1e-6 world units in y are ignored.
            return;
        }

        //重设鼠标位置
        scaPos.y += ((vecEnd.y - vecStart.y));
        m_dragToEnd = false;//false = 滑动不到底
        if (scaPos.y > m_scrollbarMaxY)
        {
            scaPos.y = m_scrollbarMaxY;
        }
        if (scaPos.y < m_scrollbarMinY)
        {
            scaPos.y = m_scrollbarMinY;
            // Only reaching the lower limit marks the drag as ending at the bottom; the flag is
            // reset on every step, and MouseUp uses it to resume following.
            m_dragToEnd = true;
        }

        //重定位滚动条，更新log视图
        scrollbar.transform.position = scaPos;
        // The next drag step measures from here; LogWidget sees the new index from UpdateByAxisY
        // on its next Update.
        vecStart = vecEnd;//重定位起始点

        //根据滚动条位置定位下标
        UpdateByAxisY();
    }

    public void OnScrollbar_MouseUp()
    {
        // Released on the last window or at the bottom limit, the scrollbar goes back to Updating;
        // otherwise the Fixed state set on MouseDown stays.
        if (IsIndexPosEnd())
        {
            SetState(ScrollbarStateType.UpdatingMode);
            return;
        }

        if (m_dragToEnd)//当拖动触底时
        {
            SetState(ScrollbarStateType.UpdatingMode);
            return;
        }
    }
    #endregion
}
