/*
 * Shows a scrolling window of LogManager entries in a TextMeshPro text, driven by a
 * ScrollbarWidget. Start sizes the scrollbar from the selected list and wires the buttons. Each
 * frame, Update polls the scrollbar's CurIndex and the list length and rerenders the visible lines
 * when either changes. Which list is shown lives in DataManager.logsType (1 game, 2 robot), which
 * the two tab buttons set and every read passes to LogManager. Arrow buttons move one line and the
 * mouse wheel moves three, the wheel only while the pointer is over the widget's collider.
 */
using UnityEngine;
using TMPro;
using System.Text;

public class LogWidget : MonoBehaviour
{
    public SpriteRenderer log_line;
    public TextMeshPro logMesh;
    public ScrollbarWidget scrollbar;

    private LogManager m_logMgr;
    private SpritesManager m_spMgr;

    private int m_Index = -1;
    private DataManager m_dataMgr;

    //button
    public SpriteBtn btn_gamelogs;
    public SpriteBtn btn_robotlogs;
    public SpriteBtn btn_arrowUp;
    public SpriteBtn btn_arrowDown;
    public SpriteBtn btn_deriveLog;
    public SpriteBtn btn_openHighLogWidget;
    public SpriteBtn btn_closeHighLogWidget;

    //text
    public TextMeshPro text_gamelogs;
    public TextMeshPro text_robotlogs;

    /// <summary>
    /// Closes the color tag that GetColorHead opens at the start of each line.
    /// </summary>
    protected const string colortail = "</color>";

    //判断鼠标是否在logwigdets里面
    //这里原来用的是 button类型的isOver来判断，但这里用的是box2d写的碰撞，所以则不会检测到按钮
    //解决方式是改canvas为非模拟点击，然后这里脚本通过MouseEnter和MouseExit来判断，并根据滚轮滚动的情况
    //不依靠mouseover变量
    [HideInInspector] public bool isMouseEnter = false;

    /// <summary>
    /// Number of lines rendered at once, copied from the scrollbar in Start after the scrollbar's
    /// Awake has raised it to at least 3.
    /// </summary>
    private int m_showlen;

    protected void Start()
    {
        m_logMgr = LogManager.Instance;
        m_spMgr = SpritesManager.Instance;
        m_dataMgr = DataManager.Instance;

        // SetIndexToEnd only sets the index; the first Update sees it differ from m_Index, which
        // starts at -1, and renders from there.
        scrollbar.SetLineNum(m_logMgr.GetLogItemLen(m_dataMgr.logsType));
        //该方法会调用UpdateByIndex()进行渲染
        scrollbar.SetIndexToEnd();

        InitButtonCallback();

        m_showlen = scrollbar.showlen;
        isMouseEnter = false;

        // Applies the tab highlight for the list already selected in DataManager.
        if (m_dataMgr.logsType.Equals(1))
        {
            ShowGameLogs();
        }
        else if (m_dataMgr.logsType.Equals(2))
        {
            ShowRobotLogs();
        }
    }

    /// <summary>
    /// Last seen length of the selected list; starts at 0 and is compared with LogManager every
    /// frame.
    /// </summary>
    int alllen;
    protected void Update()
    {
        //轮询检测scrollbar命令
        if (m_Index != scrollbar.CurIndex)
        {
            // Buttons, the wheel and thumb dragging only move the scrollbar; rendering happens
            // here once the changed index is seen.
            m_Index = scrollbar.CurIndex;
            UpdateShowLog();
        }
        else if (alllen < m_showlen)
        {
            //这一段是获得log后自动更新ui界面，m_Index不变但要更新
            m_Index = 0;
            // While the list is shorter than the window, for example 2 logs with a window of 10,
            // the view is redrawn from 0 every frame so newly added lines appear.
            UpdateShowLog();
        }

        if (alllen != m_logMgr.GetLogItemLen(m_dataMgr.logsType))
        {
            // SetLineNum hands the change to the scrollbar's state; in Updating mode it jumps to
            // the end, which the next frame picks up as an index change. Switching tabs also lands
            // here, because the length is read for the newly selected list.
            alllen = m_logMgr.GetLogItemLen(m_dataMgr.logsType);
            scrollbar.SetLineNum(alllen);
        }

        // Wheel up moves three lines toward older entries and wheel down three toward newer ones.
        if (Input.GetAxis("Mouse ScrollWheel") > 0.0f && isMouseEnter)
        {
            CurIndexUp3();
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0.0f && isMouseEnter)
        {
            CurIndexDown3();
        }
    }

    protected void UpdateShowLog()
    {
        StringBuilder sb = new StringBuilder();
        // Renders items m_Index through m_Index + m_showlen - 1, e.g. 5, 6 and 7 for index 5 and a
        // window of 3, stopping early at the end of the list and skipping null items.
        for (int i = m_Index; i < m_Index + m_showlen; i++)
        {
            //超出log判定
            if (i >= m_logMgr.GetLogItemLen(m_dataMgr.logsType))
            {
                break;
            }

            LogItem item = m_logMgr.GetLogItem(i, m_dataMgr.logsType);
            if (item == null)
            {
                continue;
            }

            //stringbuilder转换string可以直接之前后"+" range: 1-1.5ms
            sb.Append(GetColorHead(item.color));//颜色头
            sb.Append(item.logTime);//进度
            sb.Append(GetLogTypeString(item.type));//类别
            sb.Append(item.message);//信息
            sb.Append(colortail);//颜色尾
            sb.Append("\n");//换行符
        }

        logMesh.text = string.Empty;
        logMesh.text = sb.ToString();
    }

    /// <summary>
    /// TextMeshPro hex color tags: green, yellow and red for Suc, Warning and Error, and white for
    /// everything else.
    /// </summary>
    protected string GetColorHead(LogColor type)
    {
        switch (type)
        {
            case LogColor.Suc:
                return "<#00FF00FF>";
            case LogColor.Warning:
                return "<#FFFF00FF>";
            case LogColor.Error:
                return "<#FF0000FF>";
            default:
                return "<#FFFFFFFF>";
        }
    }

    protected string GetLogTypeString(LogType type)
    {
        switch (type)
        {
            case LogType.System:
                return "系统信息 ";
            case LogType.Server:
                return "服务器信息 ";
            case LogType.match:
                return "比赛信息 ";
            case LogType.Judge:
                return "裁判信息 ";
            default:
                return "其他信息 ";
        }
    }

    #region button相关
    //初始化按钮回调函数集
    protected virtual void InitButtonCallback()
    {
        //按钮调滚动条移动
        btn_arrowUp.AddListener(OnCurIndexUp1);
        btn_arrowDown.AddListener(OnCurIndexDown1);

        if (btn_gamelogs != null)//有时场景没挂载该物体会报错
        {
            btn_gamelogs.AddListener(ShowGameLogs);
        }
        if (btn_robotlogs != null)
        {
            btn_robotlogs.AddListener(ShowRobotLogs);
        }

        if (btn_deriveLog != null)
        {
            btn_deriveLog.AddListener(DeriveLogText);
        }

        if (btn_openHighLogWidget != null)
        {
            btn_openHighLogWidget.AddListener(OnCreateHighLogWidget);
        }
        if (btn_closeHighLogWidget != null)
        {
            btn_closeHighLogWidget.AddListener(DestroyHighLogWidget);
        }
    }

    //切换log为实力赛log
    private void ShowGameLogs()
    {
        // Without the divider sprite the method returns before setting logsType, so the shown list
        // does not switch.
        if (log_line == null)
        {
            return;
        }

        // Update reads logsType on every call, so the length change is detected and the view
        // follows on the next frame.
        m_dataMgr.logsType = 1;
        log_line.sprite = m_spMgr.GetSprite("log_arrow_left");
        text_gamelogs.color = new Color(1, 1, 1);
        text_robotlogs.color = new Color(0.5f, 0.5f, 0.5f);
        //字体大小也需要调整
        text_gamelogs.fontSize = 3.5f;
        text_robotlogs.fontSize = 2f;
    }

    //切换log为机器人控制log
    private void ShowRobotLogs()
    {
        if (log_line == null)
        {
            return;
        }

        m_dataMgr.logsType = 2;
        log_line.sprite = m_spMgr.GetSprite("log_arrow_right");

        text_gamelogs.color = new Color(0.5f, 0.5f, 0.5f);
        text_robotlogs.color = new Color(1, 1, 1);

        //字体大小也需要调整
        text_gamelogs.fontSize = 2f;
        text_robotlogs.fontSize = 3.5f;
    }

    //导出log为文字形式
    private void DeriveLogText()
    {
        m_logMgr.DeriveGameLogs();
    }

    //打开high-log测试界面
    //2021-9-15测试通过
    private void OnCreateHighLogWidget()
    {
        PannelManager.CreatePannel("Prefabs/LogWidget/HighLogWidget");
    }

    private void DestroyHighLogWidget()
    {
        PannelManager.DestroyPannel();
    }
    #endregion

    #region log视图滚动
    //重写update实现滚轮滚动功能
    private void OnMouseEnter()
    {
        isMouseEnter = true;
    }

    private void OnMouseExit()
    {
        isMouseEnter = false;
    }

    //滚轮上下滚
    private void OnCurIndexUp1()
    {
        // Negative offsets scroll toward the start and also put the scrollbar into Fixed mode.
        scrollbar.MoveCurIndex(-1);
    }

    private void OnCurIndexDown1()
    {
        scrollbar.MoveCurIndex(1);
    }

    private void CurIndexUp3()
    {
        scrollbar.MoveCurIndex(-3);
    }

    protected void CurIndexDown3()
    {
        scrollbar.MoveCurIndex(3);
    }
    #endregion
}
