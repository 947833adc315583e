/*
 * Shows one team's base HP, HP bar, total damage and college and team name, polling DataManager
 * each frame and rewriting the HP bar and damage text only when a cached value differs. teamid 1
 * reads teamInfos[0] and robot 8, and teamid 2 reads teamInfos[1] and robot 18. Any other id makes
 * Update return before touching the UI. The info button, wired in Start, sends the message held by
 * MainUI's judge widget to this team as a "-sendmsgtoteam" GM command, logs it, and then destroys
 * that widget.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 队伍数据框体的控件
/// </summary>
public class TeamInfoWidget : MonoBehaviour
{
    // 临时数据对象
    private DataManager m_data;
    // 临时队伍数据对象
    private TeamInfoData currentTeam;

    /// <summary>
    /// 队伍ID
    /// ID = 1  ---> 红队
    /// ID = 2  ---> 蓝队
    /// </summary>
    public int teamid;

    // 信息按钮
    public SpriteBtn infoBtn;

    // 主UI界面控制类
    private MainUI m_mainUI;

    /// <summary>
    /// 前面血条
    /// 主要用于显示血条的百分比
    /// 数值为0.0~1.0之间
    /// 根据实时的队伍信息显示基地血量的百分比
    /// </summary>
    public Transform frontHPBar;

    /// <summary>
    /// 基地血量文字
    /// </summary>
    public TMPro.TextMeshPro BaseHPObj;

    /// <summary>
    /// 造成伤害对象
    /// </summary>
    public TMPro.TextMeshPro TotalHurtObj;

    /// <summary>
    /// 队伍单位对象
    /// </summary>
    public Text collegeNameObj;

    /// <summary>
    /// 血条百分比数值
    /// </summary>
    private float percent;
    /// <summary>
    /// 队伍名字，用于UI显示
    /// </summary>
    private string college_name;
    /// <summary>
    /// 基地总血量，用于UI显示
    /// </summary>
    private int totalHP;
    // 当前总血量，用于UI显示
    private int currentHP;
    // 累计伤害值，用于UI显示
    private int TotalHurt;

    // 构造函数
    void Start()
    {
        // Both singletons are captured once. The HP bar starts at zero width and stays empty until
        // Update reads HP values that differ from the cached zeros.
        m_data = DataManager.Instance;
        m_mainUI = MainUI.Instance;

        // 初始化血条
        frontHPBar.localScale = new Vector2(0, 1);
        
        // 设置按钮回调
        InitButtonCallback();
    }
    void Update()
    {
        // 判断编号类型
        // 红队信息
        if (teamid == 1)
        {
            // 记录当前队伍数据
            currentTeam = m_data.teamInfos[0];

            // 设置血量比例
            // 基地的ID是固定的8和18
            if (totalHP != m_data.robots[8].fixHp
                || currentHP != m_data.robots[8].curhp)
            {
                totalHP = m_data.robots[8].fixHp;
                currentHP = m_data.robots[8].curhp;
                // 更改后侧UI
                BaseHPObj.text = string.Empty + currentHP + "/" + totalHP;
                // 前侧血条百分比
                float curPercent = 0;
                // A zero maximum leaves the ratio at 0 instead of dividing by zero; for 1500 of
                // 2000 HP the bar's x scale becomes 0.75.
                if(totalHP != 0)
                {
                    // Multiplying by 1.0f forces float division, since integer division would give
                    // 0 for any HP below the maximum.
                    curPercent = currentHP * 1.0f / totalHP;
                }
                // The new ratio is clamped to 0..1 before scaling, so a reading such as 2500/2000
                // draws a full bar and negative HP draws an empty one.
                if (percent != curPercent)
                {
                    percent = curPercent;
                    // 限定数值范围
                    if (percent > 1.0f)
                    {
                        percent = 1.0f;
                    }
                    else if (percent < 0f)
                    {
                        percent = 0f;
                    }

                    // 改变长度百分比
                    frontHPBar.localScale = new Vector2(percent, 1.0f);
                }
               
            }

            if (TotalHurt != currentTeam.totalHurt)
            {
                TotalHurt = currentTeam.totalHurt;

                // 更新累计伤害值
                TotalHurtObj.text = string.Empty + TotalHurt;
            }
        }
        // 蓝队信息
        else if (teamid == 2)
        {
            // 记录当前队伍数据
            currentTeam = m_data.teamInfos[1];

            // 设置血量比例
            // 基地的ID是固定的8和18
            if (totalHP != m_data.robots[18].fixHp
                || currentHP != m_data.robots[18].curhp)
            {
                // Same logic as the red branch, reading base robot 18 and teamInfos[1].
                totalHP = m_data.robots[18].fixHp;
                currentHP = m_data.robots[18].curhp;
                // 更改后侧UI
                BaseHPObj.text = string.Empty + currentHP + "/" + totalHP;
                // 前侧血条百分比
                float curPercent = 0;
                if (totalHP != 0)
                {
                    curPercent = currentHP * 1.0f / totalHP;
                }
                if (percent != curPercent)
                {
                    percent = curPercent;
                    // 限定数值范围
                    if (percent > 1.0f)
                    {
                        percent = 1.0f;
                    }
                    else if (percent < 0f)
                    {
                        percent = 0f;
                    }

                    // 改变长度百分比
                    frontHPBar.localScale = new Vector2(percent, 1.0f);
                }

            }

            if (TotalHurt != currentTeam.totalHurt)
            {
                TotalHurt = currentTeam.totalHurt;

                // 更新累计伤害值
                TotalHurtObj.text = string.Empty + TotalHurt;
            }
        }
        else
        {
            // Unknown team ids also skip the name update, because currentTeam would not be set.
            return;
        }

        // 更新队伍信息
        string name = currentTeam.team_name.Trim('\0');
        // Trim('\0') strips NUL characters from both ends before the names are joined as "college
        // - team".
        string college = currentTeam.college_name.Trim('\0');
        if (college_name != currentTeam.college_name)
        {
            college_name = college + " - " + name;
            // 设置学院信息
            collegeNameObj.text = college_name;
        }
    }

    /// <summary>
    /// 设置按钮的回调函数
    /// 绑定按钮
    /// </summary>
    void InitButtonCallback()
    {
        if (infoBtn != null)
        {
            infoBtn.AddListener(OnClickInfo);
        }
    }

    /// <summary>
    /// 点击判罚信息按钮
    /// </summary>
    void OnClickInfo()
    {
        // The message is sent only while MainUI holds a judge widget; otherwise the click does
        // nothing.
        if (m_mainUI.m_judgeWidget != null)
        {
            SendJudgeMessage();
        }
    }

    /// <summary>
    /// 发送信息给对应的队伍
    /// </summary>
    void SendJudgeMessage()
    {
        // GetMessage is read for the command and again for each log, so the judge widget must
        // still exist until the destroy below. Clearing m_judgeWidget afterwards makes a second
        // click do nothing.
        GMWidget.SendGMComment("-sendmsgtoteam {0} {1}", teamid, m_mainUI.m_judgeWidget.GetMessage());

        if (teamid == 1)
        {
            LogManager.AddWarningLog(LogType.Judge, "给红队发送：{0}", m_mainUI.m_judgeWidget.GetMessage());
        }
        else if (teamid == 2)
        {
            LogManager.AddWarningLog(LogType.Judge, "给蓝队发送：{0}", m_mainUI.m_judgeWidget.GetMessage());
        }

        GameObject.Destroy(m_mainUI.m_judgeWidget.gameObject);
        m_mainUI.m_judgeWidget = null;
    }
}
