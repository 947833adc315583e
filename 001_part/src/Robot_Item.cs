/*
 * Drives one robot's row in the referee display by polling DataManager.robots[m_robotID] every
 * frame. SetRobotID must be called first to pick the robot and set its team label and colour.
 * Update then runs a fixed chain of refreshers, most of which cache the last value and rebuild
 * their widget only when the data differs. The buttons send command strings through confirmation
 * dialogs. Reset, revive and kill are first checked by CheckException, while kick is not. A click
 * on the header or the row body either opens a power panel or sends the judge widget's text to
 * this robot's client, depending on whether MainUI currently holds a judge widget.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;

public class Robot_Item : MonoBehaviour
{
    /// <summary>
    /// Index into both DataManager.robots and DataManager.clientStatusData; it keeps its default of
    /// 0 until SetRobotID runs.
    /// </summary>
    [HideInInspector]
    public int m_robotID;
    public TextMeshPro robot_id;
    public TextMeshPro robot_name;
    public TextMeshPro robot_hp;
    public TextMeshPro robot_level;
    public TextMeshPro robot_exp;
    public SpriteRenderer robot_hp_slider;
    public SpriteRenderer client_connection;
    public SpriteRenderer warning_image;
    public TextMeshPro warning_credit;
    public TextMeshPro robot_connection_state;
    public TextMeshPro robot_survival_state;
    public TextMeshPro robot_muderer;
    public TextMeshPro robot_rssi;
    public ComplexBtn btn_reset;
    public ComplexBtn btn_revive;
    public ComplexBtn btn_kill;
    public ComplexBtn btn_kickClient;
    public ComplexBtn btn_header;
    public ComplexBtn btn_item;
    public BuffManager buffWidget;
    public GameObject prefPowerSubPanel;  
    public Color color_red;
    public Color color_blue;
    private DataManager m_data;
    private MainUI m_mainUI;
    /// <summary>
    /// The -1 start differs from any non-negative HP, so the first UpdateRobotHP call always draws
    /// the bar and text.
    /// </summary>
    private int m_robotHP = -1;
    private int m_robotLevel;
    private int m_robotType;
    /// <summary>
    /// The -1 start forces the first UpdateRobotExp call to write the text.
    /// </summary>
    private float m_robotExp = -1;
    private float m_robotFixExp;
    private byte m_robotRssi;
    private bool m_robotConnectionState;
    private bool m_robotSurvivalState;
    /// <summary>
    /// Overwritten every frame by UpdateRobotSurvivalState with no change check.
    /// </summary>
    private int m_robotDeathState = -1;
    /// <summary>
    /// The -1 start forces the first UpdateBMuderer call to write the killer text, even when the
    /// data holds 0.
    /// </summary>
    private int m_murderid = -1;
    private int m_roboiFixHP = -1;
    private int m_warningCredit;
    private float m_offline_time;
    private bool m_offline_state;
    /// <summary>
    /// Starts at 2, so the icon is first set when the data holds a value other than 2.
    /// </summary>
    private int m_client_connection_state = 2;
    void Start()
    {
        m_data = DataManager.Instance;
        m_mainUI = MainUI.Instance;

        robot_muderer.enabled = true;
        // Level and experience stay hidden until UpdateRobotType sees type 1 or 2.
        robot_level.enabled = false;
        robot_exp.enabled = false;

        InitButtonsCallBack();
    }


    void Update()
    {
        // Order matters: UpdateRobotConnectionState records m_offline_time and the survival
        // refresher sets m_robotSurvivalState before UpdateOfflineTime reads both in the same
        // frame.
        UpdateRobotType();
        UpdateRobotHP();
        UpdateRobotExp();
        UpdateRobotLevel();
        UpdateRobotConnectionState();
        UpdateRobotSurvivalState();
        UpdateBMuderer();
        UpdateClientConnectionState();
        UpdateRobotRssi();
        UpdateOfflineTime();
        UpdateWarningCredit();
    }

    /// <summary>
    /// 设置机器人的id
    /// </summary>
    /// <param name="id"></param>
    public void SetRobotID(int id)
    {
        m_robotID = id;
        buffWidget.RobotID = m_robotID;
        // IDs below 10 are red and shown as R plus the id; the rest are blue with 10 subtracted,
        // e.g. 3 gives "R3" and 13 gives "B3".
        if (id < 10)
        {
            robot_id.text = "R" + id.ToString();
            robot_hp_slider.color = color_red;
        }
        else
        {
            robot_id.text = "B" + (id - 10).ToString();
            robot_hp_slider.color = color_blue;
        }
    }

    /// <summary>
    /// 更新机器人的类型
    /// </summary>
    private void UpdateRobotType()
    {
        // m_robotType starts at 0, so a type of 0 never triggers a refresh.
        if (m_robotType == m_data.robots[m_robotID].type) return;
        m_robotType = (int)m_data.robots[m_robotID].type;

        // Types not listed leave the previous name and widget visibility in place.
        switch (m_robotType)
        {
            case 2:
                robot_name.text = "Hero";
                robot_exp.enabled = true;
                robot_level.enabled = true;
                client_connection.gameObject.SetActive(true);
                break;
            case 3:
                robot_name.text = "Engineer";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(true);
                break;
            case 4:
                robot_name.text = "Sentry";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(false);
                break;
            case 5:
                robot_name.text = "Aerial";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(true);
                break;
            case 128:
                robot_name.text = "Base";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(false);
                break;
            case 1:
                robot_name.text = "Standard";
                robot_exp.enabled = true;
                robot_level.enabled = true;
                client_connection.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 更新生命值
    /// </summary>
    private void UpdateRobotHP()
    {
        // Redraws when either the current HP or the maximum HP changes.
        if (m_robotHP == m_data.robots[m_robotID].curhp && m_roboiFixHP == m_data.robots[m_robotID].fixHp) return;
        m_robotHP = m_data.robots[m_robotID].curhp;
        m_roboiFixHP = m_data.robots[m_robotID].fixHp;
        Vector3 scale = robot_hp_slider.transform.localScale;
        // A zero current or maximum gives an empty bar and avoids a division by zero.
        if (m_robotHP == 0 || m_data.robots[m_robotID].fixHp == 0) scale.x = 0;
        else
        {
            scale.x = (float)m_robotHP / (float)m_data.robots[m_robotID].fixHp;
        }
        // The full bar is 3 units wide, e.g. 150 of 600 HP gives 0.25 * 3 = 0.75.
        scale.x = scale.x * 3;
        robot_hp_slider.transform.localScale = scale;
        robot_hp.text = m_robotHP + "/" + m_data.robots[m_robotID].fixHp;
    }

    /// <summary>
    /// 更新机器人的等级
    /// </summary>
    private void UpdateRobotLevel()
    {
        if (m_robotLevel == m_data.robots[m_robotID].level) return;
        m_robotLevel = m_data.robots[m_robotID].level;
        robot_level.text = "Lv:" + m_robotLevel;
    }

    /// <summary>
    /// 更新机器人的经验值
    /// </summary>
    private void UpdateRobotExp()
    {
        // Redraws when either the current experience or the amount needed to level up changes.
        if (m_robotExp == m_data.robots[m_robotID].curExp && m_robotFixExp == m_data.robots[m_robotID].fixExpUpgradeNeed) return;
        m_robotExp = m_data.robots[m_robotID].curExp;
        m_robotFixExp = m_data.robots[m_robotID].fixExpUpgradeNeed;
        robot_exp.text = m_robotExp + "/" + m_robotFixExp;
    }




    /// <summary>
    /// 更新机器人的击杀者
    /// </summary>
    private void UpdateBMuderer()
    {
        if (m_murderid == m_data.robots[m_robotID].murderId) return;
        m_murderid = m_data.robots[m_robotID].murderId;
        // Zero or a negative value means no killer is known; otherwise 7 gives "Killer:R7" and 12
        // gives "Killer:B2".
        if (m_murderid <= 0)
        {
            robot_muderer.text = "K: UNK";
        }
        else
        {
            if (m_murderid < 10)
                robot_muderer.text = "Killer:R" + m_murderid;
            else
                robot_muderer.text = "Killer:B" + (m_murderid - 10);
        }
    }

    /// <summary>
    /// 更新机器人连接状态
    /// </summary>
    void UpdateRobotConnectionState()
    {
        // The field starts false, so a robot that is offline from the start leaves the label as it
        // is until it first comes online.
        if (m_robotConnectionState == m_data.robots[m_robotID].robotStatus.connState) return;
        m_robotConnectionState = m_data.robots[m_robotID].robotStatus.connState;
        if (m_robotConnectionState)
        {
            robot_connection_state.text = "Online";
            robot_connection_state.color = Color.white;
        }
        else
        {

            // Only while progress is 5 does a drop count as an exception; the passTime at that
            // moment becomes the start point for the counter in UpdateOfflineTime.
            if (m_data.progress == 5)
            {
                robot_connection_state.text = "Connect Exception";
                m_offline_time = m_data.passTime;
            }
            else
            {
                robot_connection_state.text = "Offline";
            }
            robot_connection_state.color = color_red;
        }
    }

    /// <summary>
    /// 更新通信链路状态
    /// </summary>
    void UpdateClientConnectionState()
    {
        // Only the value 1 shows the normal icon; any other value shows the error icon.
        if (m_client_connection_state == m_data.clientStatusData[m_robotID]) return;
        m_client_connection_state = m_data.clientStatusData[m_robotID];
        if (m_client_connection_state == 1)
        {
            //正常
            client_connection.sprite = SpritesManager.GetSprite_Static("robot_clientloginstatus_narmal");
        }
        else
        {
            //异常
            client_connection.sprite = SpritesManager.GetSprite_Static("robot_error");
        }
    }


    /// <summary>
    /// 更新机器人的生死状态
    /// </summary>
    void UpdateRobotSurvivalState()
    {
        // Runs every frame with no change check, so the killer label's visibility and the state
        // text always follow the current data.
        m_robotSurvivalState = m_data.robots[m_robotID].robotStatus.survivalState;
        m_robotDeathState = m_data.robots[m_robotID].robotStatus.deathSubState;
        if (m_robotSurvivalState)
        {
            //活着
            robot_muderer.enabled = false;
            robot_survival_state.text = "Alive";
        }
        else
        {
            //死了
            robot_muderer.enabled = true;

            switch (m_robotDeathState)
            {
                case 5:
                    //复活倒计时
                    robot_survival_state.text = ((int)m_data.robots[m_robotID].remaindReviveTime).ToString();
                    break;
                case 6:
                    //复活中
                    robot_survival_state.text = "REVal";
                    break;
                case 7:
                    //待复活
                    robot_survival_state.text = "To REV";
                    break;
                case 8:
                    //永久阵亡
                    robot_survival_state.text = "NonREV";
                    break;
                default:
                    robot_survival_state.text = "UNK ST";
                    break;
            }
        }
    }

    /// <summary>
    /// 更新信号强度
    /// </summary>
    void UpdateRobotRssi()
    {
        // RSSI is a byte and is shown as its plain decimal value.
        if (m_robotRssi != m_data.robots[m_robotID].rssi)
        {
            m_robotRssi = m_data.robots[m_robotID].rssi;
            robot_rssi.text = string.Empty + m_robotRssi;
        }
    }
    void UpdateOfflineTime()
    {
        // While progress is 5 and the robot is alive but disconnected, this overwrites the label
        // every frame, e.g. passTime 130.6 with m_offline_time 100 gives "Connect Exception-31秒".
        if (m_data.progress == 5 && !m_robotConnectionState && m_robotSurvivalState)
        {
            m_offline_state = true;
            robot_connection_state.text = "Connect Exception-" + Mathf.RoundToInt(m_data.passTime - m_offline_time) + "秒";
        }
    }
    /// <summary>
    /// 更新判罚警告
    /// </summary>
    void UpdateWarningCredit()
    {
        // The field starts at 0, so a credit of 0 at start is never drawn.
        if (m_warningCredit == m_data.robots[m_robotID].warningCredit) return;
        m_warningCredit = m_data.robots[m_robotID].warningCredit;
        // Above 5 the icon is hidden, 3 to 5 shows the yellow icon at 0.2 scale, and 2 or less
        // shows the red icon at 0.07 scale; the number text is updated in every case.
        if (m_warningCredit > 5)
        {
            warning_image.enabled = false;
        }
        else if (m_warningCredit > 2)
        {
            Sprite sprite = SpritesManager.GetSprite_Static("robot_warning_yellow");
            warning_image.sprite = sprite;
            warning_image.enabled = true;
            warning_image.transform.localScale = new Vector3(0.2f, 0.2f);
        }
        else
        {
            Sprite sprite = SpritesManager.GetSprite_Static("robot_warning_red");
            warning_image.sprite = sprite;
            warning_image.enabled = true;
            warning_image.transform.localScale = new Vector3(0.07f, 0.07f);
        }
        warning_credit.text = m_warningCredit + string.Empty;
    }

    /// <summary>
    /// 添加按钮监听
    /// </summary>
    void InitButtonsCallBack()
    {
        btn_reset.AddListener(OnResetRobot);
        btn_revive.AddListener(OnReviveRobot);
        btn_kill.AddListener(OnKillRobot);
        btn_kickClient.AddListener(OnKickClient);
        // The header and the row body share one handler, so both follow the judge-widget check in
        // OnRobotItemClickEvent.
        btn_header.AddListener(OnRobotItemClickEvent);
        btn_item.AddListener(OnRobotItemClickEvent);
    }


    /// <summary>
    /// 执行重启机器人
    /// </summary>
    void OnResetRobot()
    {
        // The command is offered only after CheckException passes.
        if (CheckException()) return;
        // The prompt and the command template both carry a {0} placeholder, passed along with this
        // robot's id.
        UIWidgetFactory.ConfirmOrder("Confirm {0} Robot Reset", "-reset {0}", m_robotID);
    }

    /// <summary>
    /// 执行复活机器人
    /// </summary>
    void OnReviveRobot()
    {
        if (CheckException()) return;
        UIWidgetFactory.ConfirmOrder("Revive {0}", "-resurgence {0}", m_robotID);
    }

    /// <summary>
    /// 执行击杀机器人
    /// </summary>
    void OnKillRobot()
    {
        if (CheckException()) return;
        UIWidgetFactory.ConfirmOrder("Confirm {0} Robot Defeat", "-kill {0}", m_robotID);
    }
    void OnKickClient()
    {
        // Unlike reset, revive and kill, this skips CheckException, so it can be sent whatever the
        // connection or join state.
        UIWidgetFactory.ConfirmOrder("Confirm {0} Robot Ejection", "-kickclient {0}", m_robotID);
    }

    /// <summary>
    /// Checks run in order, namely no server progress, robot not connected, then robot not joined;
    /// the first that fails shows its message and returns true to block the command.
    /// </summary>
    bool CheckException()
    {
        if (m_data.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
            return true;
        }
        if (!m_data.robots[m_robotID].robotStatus.connState)
        {
            UIWidgetFactory.ShowMessageBox("该机器人未连接服务器");
            return true;
        }
        if (!m_data.robots[m_robotID].robotStatus.joinState)
        {
            UIWidgetFactory.ShowMessageBox("This robot has not entered the stage");
            return true;
        }

        return false;
    }

    /// <summary>
    /// 点击机甲
    /// </summary>
    void OnRobotItemClickEvent()
    {
        // While MainUI holds a judge widget, a click sends its message to this robot's client
        // instead of opening the power panel.
        if (m_mainUI.m_judgeWidget == null)
        {
            OnHeaderShowPower();
        }
        else
        {
            OnSendJudgeMessage();
        }
    }
    //权力弹出框
    void OnHeaderShowPower()
    {
        GameObject poGo = PannelManager.CreatePannel("Prefabs/PowerSubPanel/PowerSubpanel");
        // The panel and its child plot each get the robot id.
        poGo.GetComponent<PowerSubPanel>().robotID = m_robotID;
        poGo.GetComponentInChildren<PowerPlot>().robotID = m_robotID;
    }

    void OnSendJudgeMessage()
    {
        // The message is read before the widget is destroyed; clearing the reference afterwards
        // makes the next click open the power panel again.
        string message = m_mainUI.m_judgeWidget.GetMessage();
        GMWidget.SendGMComment("-sendmsgtoclient {0} {1}", m_robotID, message);
        Destroy(m_mainUI.m_judgeWidget.gameObject);
        m_mainUI.m_judgeWidget = null;
    }
}
