/*
 * Runs a match control panel. Its buttons send command strings with GMWidget.SendGMComment, pass
 * them with a prompt to UIWidgetFactory.ConfirmOrder, or open warning panels. The middle button's
 * text, sprite and collider follow GameProgressNotify messages, and its click handler picks a
 * command from the stage and pause state in DataManager. Each frame, Update mirrors both teams'
 * warning counts from DataManager (index 0 red, index 1 blue) and runs six countdowns, one per
 * team and warning level. Level 2 and 3 countdowns start through the public SetCountdownTime, and
 * WarningWidget.Init also receives this widget.
 */
using UnityEngine;
using TMPro;
using RMDataDef;

public class GameControlWidget : MonoBehaviour
{
    //游戏控制 (skip_start / resetgame / resetall / killall / logweb)
    public ComplexBtn btn_skipStart;
    public ComplexBtn btn_resetGame;
    public ComplexBtn btn_reviveAllRobot;
    public ComplexBtn btn_killAllRobot;
    public ComplexBtn btn_openWebLog;
    public ComplexBtn btn_tieOrUnusualEnd;
    // Reset Base amor
    public ComplexBtn btn_resetBaseAmor;
    //Middle button  (-pre/-pause/-resume/-free)
    public ComplexBtn btn_Middle;
    //RedTeam
    public ComplexBtn btn_redLevel1;
    public ComplexBtn btn_redlevel2;
    public ComplexBtn btn_redLevel3;
    public ComplexBtn btn_bluelevel1;
    public ComplexBtn btn_bluelevel2;
    public ComplexBtn btn_bluelevel3;

    public TextMeshPro text_redWarningLevel1;
    public TextMeshPro text_redWarningLevel2;
    public TextMeshPro text_redWarningLevel3;
    public TextMeshPro text_blueWarningLevel1;
    public TextMeshPro text_blueWarningLevel2;
    public TextMeshPro text_blueWarningLevel3;

    public TextMeshPro text_redlevel1countdownTime;
    public TextMeshPro text_redlevel2countdownTime;
    public TextMeshPro text_redlevel3countdownTime;
    public TextMeshPro text_bluelevel1countdownTime;
    public TextMeshPro text_bluelevel2countdownTime;
    public TextMeshPro text_bluelevel3countdownTime;
    /// <summary>
    /// Seconds left on each team's level 1 to 3 countdown. A value of 0 means stopped, and
    /// UpdateCountDownTime only changes a timer while it is nonzero.
    /// </summary>
    float red1;
    float red2;
    float red3;
    float blue1;
    float blue2;
    float blue3;
    /// <summary>
    /// Text appended after the level 2 and 3 countdown numbers; SetCountdownTime sets it.
    /// </summary>
    string label_red2 = string.Empty;
    string label_red3 = string.Empty;
    string label_blue2 = string.Empty;
    string lable_blue3 = string.Empty;

    public SpriteRenderer sp_Middle;
    public TextMeshPro text_MiddlePro;
    public Collider2D collider_btn;

    private DataManager m_data;
    private SpritesManager m_spritsMgr;
	// Use this for initialization
	void Start ()
    {
        InitButtonCallback();
        // m_data is assigned after the listeners are added, but it is only read once a click or
        // frame arrives.
        m_data = DataManager.Instance;
        m_spritsMgr = SpritesManager.Instance;
        // OnGameProgressNotify keeps the middle button in step with the stage; until the first
        // message arrives, the button keeps the look the scene gave it.
        ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify, OnGameProgressNotify);
        // All six countdown texts start hidden and are shown only when their timer is started.
        text_redlevel1countdownTime.enabled = false;
        text_redlevel2countdownTime.enabled = false;
        text_redlevel3countdownTime.enabled = false;
        text_bluelevel1countdownTime.enabled = false;
        text_bluelevel2countdownTime.enabled = false;
        text_bluelevel3countdownTime.enabled = false;
    }
    // Update is called once per frame
    void Update ()
    {
        // Each count update writes text only when its count changes, so most frames do no text
        // work.
        UpdateRedLevel1();
        UpdateRedLevel2();
        UpdateRedLevel3();
        UpdateBlueLevel1();
        UpdateBlueLevel2();
        UpdateBlueLevel3();
        UpdateCountDownTime();
    }
    /// <summary>
    /// 初始化按键回调
    /// </summary>
    void InitButtonCallback()
    {
        btn_Middle.AddListener(OnMiddleBtn);
        btn_redLevel1.AddListener(OnRedLevel1);
        btn_redlevel2.AddListener(OnRedLevel2);
        // Level 3 buttons only create a panel, while level 1 and 2 buttons send commands.
        btn_redLevel3.AddListener(OnCreateRedLevel3Panel);
        btn_bluelevel1.AddListener(OnBlueLevel1);
        btn_bluelevel2.AddListener(OnBlueLevel2);
        btn_bluelevel3.AddListener(OnCreateBlueLevel3Panel);
        btn_skipStart.AddListener(OnSkipStart);
        btn_resetGame.AddListener(OnResetGame);
        btn_reviveAllRobot.AddListener(OnReviveAllRobot);
        btn_killAllRobot.AddListener(OnKillAllRobot);
        btn_openWebLog.AddListener(OnOpenWebLog);
        btn_tieOrUnusualEnd.AddListener(OnTie);
        btn_resetBaseAmor.AddListener(OnResetBaseAmor);

    }
    /// <summary>
    /// 当前状态消息
    /// </summary>
    /// <param name="ev"></param>
    void OnGameProgressNotify(GameProgressNotify ev)
    {
        // Kill-all is greyed out only in the battle stage.
        if (ev.curProgress == (int)GameProgress.Battle )
        {
            btn_killAllRobot.SetIsAble(false);
        }
        else
        {
            btn_killAllRobot.SetIsAble(true);
        }
        // A paused match always shows RESUME, whatever the stage. This matches OnMiddleBtn, which
        // sends -resume whenever DataManager reports a pause.
        if (ev.isPause)
        {
            SetButtonResume();
        }
        else
        {
            // Stages not listed here, such as Invalid, leave the button as it was.
            switch(ev.curProgress)
            {
                case (int)GameProgress.Free:
                    SetButtonStart();
                    break;
                // 重置后点击start进入比赛倒计时解析数据
                case (int)GameProgress.SelfCheck:

                    SetButtonPause();
                    break;
                case (int)GameProgress.Freeze:
                    SetButtonPause();
                    break;
                // 比赛结束
                case (int)GameProgress.BattleValidate:
                    SetButtonDisable();
                    break;
                // 双方一级预警模式
                case (int)GameProgress.Battle:
                    SetButtonMutualLevel1();
                    break;
                case (int)GameProgress.Prepare:
                    SetButtonReset();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 中间的按钮
    /// </summary>
    void OnMiddleBtn()
    {
        // Mirrors OnGameProgressNotify: START sends -pre, PAUSE sends -pause, RESET sends -free
        // and RESUME sends -resume. The choice is read from DataManager, not from the label.
        if(m_data.isPaused)
        {
            GMWidget.SendGMComment("-resume");
        }
        else
        {
            switch(m_data.progress)
            {
                case (int)GameProgress.Free:
                    GMWidget.SendGMComment("-pre");
                    break;
                    // 重置后点击start进入比赛倒计时解析数据
                case (int)GameProgress.SelfCheck:

                    GMWidget.SendGMComment("-pause");
                    break;
                case (int)GameProgress.Freeze:
                    GMWidget.SendGMComment("-pause");
                    break;
                // 比赛结束
                case (int)GameProgress.BattleValidate:
                    // The button is disabled at BattleValidate, so this only runs if a click
                    // arrives before the collider is turned off.
                    GMWidget.SendGMComment("-pause");
                    break;
                    // 双方一级预警模式
                case (int)GameProgress.Battle:
                    // In the battle stage the middle button warns both teams at once, blue
                    // first.
                    OnBlueLevel1();
                    OnRedLevel1();
                    break;
                case (int)GameProgress.Prepare:
                    GMWidget.SendGMComment("-free");
                    break;
                default:
                    break;
            }
        }
    }
#region 设置按钮
    void SetButtonStart()
    {
        text_MiddlePro.text = "START";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
    void SetButtonPause()
    {
        text_MiddlePro.text = "PAUSE";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_pause_normal");
        collider_btn.enabled = true;
    }
    void SetButtonResume()
    {
        text_MiddlePro.text = "RESUME";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
    void SetButtonReset()
    {
        text_MiddlePro.text = "RESET";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
    void SetButtonDisable()
    {
        text_MiddlePro.text = "DISABLE";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_pause_gray");
        // With the collider off, the middle button takes no clicks until a later stage notice
        // calls another setter; every other setter turns the collider back on.
        collider_btn.enabled = false;
    }
    void SetButtonMutualLevel1()
    {
        text_MiddlePro.text = "双方一级";
        sp_Middle.sprite = m_spritsMgr.GetSprite("ctrl_btn_start_normal");
        collider_btn.enabled = true;
    }
#endregion
#region 红蓝预警
    void OnRedLevel1()
    {

        // Level 1 warnings are accepted only during the battle stage; in any other stage
        // only a message box is shown.
        if (m_data.progress != (int)GameProgress.Battle)
        {
            UIWidgetFactory.ShowMessageBox("Not started, Lv1 WARN to B invalid");
        }
        else
        {
            // Sends the level 1 warning and starts a 3 second on-screen countdown; repeated clicks
            // restart it at 3.
            GMWidget.SendGMComment("-warning red 1 0");
            text_redlevel1countdownTime.enabled = true;
            red1 = 3.0f;
            Debug.Log("Red Warnig 1");
        }
    }
    void OnRedLevel2()
    {
        // Level 2 sends the command at once, opens a warning panel set up for red level 2, and
        // starts a 5 second countdown with no suffix (team 1 is red).
        GMWidget.SendGMComment("-warning red 2 0");
        GameObject go = UIWidgetFactory.CreateWarningPanel();
        WarningWidget ww = go.GetComponent<WarningWidget>();
        ww.Init("red", 2, this);
        SetCountdownTime(string.Empty, 5, 2, 1);
    }
    void OnCreateRedLevel3Panel()
    {

        // Level 3 sends nothing here; it only opens a warning panel for red level 3. Its countdown
        // starts only when something calls SetCountdownTime with level 3.
        GameObject go = UIWidgetFactory.CreateWarningPanel();
        WarningWidget ww = go.GetComponent<WarningWidget>();
        ww.Init("red", 3, this);
    }
    void OnBlueLevel1()
    {
        if (m_data.progress != (int)GameProgress.Battle)
        {
            // Follows the same rule as the red level 1 handler, sending the blue warning and
            // starting a 3 second blue countdown.
            UIWidgetFactory.ShowMessageBox("Not started, Lv1 WARN to R invalid");
        }
        else
        {
            GMWidget.SendGMComment("-warning blue 1 0");
            text_bluelevel1countdownTime.enabled = true;
            blue1 = 3.0f;
            Debug.Log("Blue Warnig 1");
        }
    }
    void OnBlueLevel2()
    {
        GMWidget.SendGMComment("-warning blue 2 0");

        GameObject go = UIWidgetFactory.CreateWarningPanel();
        WarningWidget ww = go.GetComponent<WarningWidget>();
        ww.Init("blue", 2, this);

        // Team 2 selects the blue level 2 timer.
        SetCountdownTime(string.Empty, 5, 2, 2);
    }
    void OnCreateBlueLevel3Panel()
    {
        GameObject go = UIWidgetFactory.CreateWarningPanel();
        WarningWidget ww = go.GetComponent<WarningWidget>();
        ww.Init("blue", 3, this);
    }
    /// <summary>
    /// Last counts written to the six warning labels. Because they start at 0, a label keeps its
    /// scene text until its count first differs from 0.
    /// </summary>
    int red_warningLevel1Sum = 0;
    int red_warningLevel2Sum = 0;
    int red_warningLevel3Sum = 0;
    int blue_warningLevel1Sum = 0;
    int blue_warningLevel2Sum = 0;
    int blue_warningLevel3Sum = 0;
    void UpdateRedLevel1()
    {
        // The label is rewritten in parentheses only when the count changes; for example, a count
        // of 2 shows (2).
        if (red_warningLevel1Sum == m_data.teamInfos[0].warning1Count)
            return;
         red_warningLevel1Sum = m_data.teamInfos[0].warning1Count;
        text_redWarningLevel1.text = "(" + red_warningLevel1Sum + ")";
    }
    void UpdateRedLevel2()
    {
        if(red_warningLevel2Sum == m_data.teamInfos[0].warning2Count)
            return;
        red_warningLevel2Sum = m_data.teamInfos[0].warning2Count;
        text_redWarningLevel2.text = "(" + red_warningLevel2Sum + ")";
    }
    void UpdateRedLevel3()
    {
        if (red_warningLevel3Sum == m_data.teamInfos[0].warning3Count)
            return;
        red_warningLevel3Sum = m_data.teamInfos[0].warning3Count;
        text_redWarningLevel3.text = "(" + red_warningLevel3Sum + ")";
    }
    void UpdateBlueLevel1()
    {
        if (blue_warningLevel1Sum == m_data.teamInfos[1].warning1Count)
            return;
        blue_warningLevel1Sum = m_data.teamInfos[1].warning1Count;
        text_blueWarningLevel1.text = "(" + blue_warningLevel1Sum + ")";
    }
    void UpdateBlueLevel2()
    {
        if (blue_warningLevel2Sum == m_data.teamInfos[1].warning2Count)
            return;
        blue_warningLevel2Sum = m_data.teamInfos[1].warning2Count;
        text_blueWarningLevel2.text = "(" + blue_warningLevel2Sum + ")";
    }
    void UpdateBlueLevel3()
    {
        if (blue_warningLevel3Sum == m_data.teamInfos[1].warning3Count)
            return;
        blue_warningLevel3Sum = m_data.teamInfos[1].warning3Count;
        text_blueWarningLevel3.text = "(" + blue_warningLevel3Sum + ")";
    }
    void UpdateCountDownTime()
    {
        // Each active timer loses the frame time. Once it drops below 0, it is clamped to exactly
        // 0 and its text is hidden, and the != 0 test skips it on later frames.
        if(red1 != 0 )
        {
            red1 -= Time.deltaTime;
            if (red1 < 0)
            {
                red1 = 0;
                text_redlevel1countdownTime.enabled = false;
            }
            // {0:F1} shows one decimal place, so 2.34 seconds left displays 2.3. The final text is
            // still written after the text is hidden.
            text_redlevel1countdownTime.text = string.Format("{0:F1}", red1);
        }
        if (red2 != 0)
        {
            red2 -= Time.deltaTime;
            if (red2 < 0)
            {
                red2 = 0;
                text_redlevel2countdownTime.enabled = false;
            }
            // Level 2 and 3 texts append the label passed to SetCountdownTime, for example 4.2
            // followed by that label.
            text_redlevel2countdownTime.text = string.Format("{0:F1}{1}", red2, label_red2);
        }
        if (red3 != 0)
        {
            red3 -= Time.deltaTime;
            if (red3 < 0)
            {
                red3 = 0;
                text_redlevel3countdownTime.enabled = false;
            }
            text_redlevel3countdownTime.text = string.Format("{0:F1}{1}", red3, label_red3);
        }
        if (blue1 != 0)
        {
            blue1 -= Time.deltaTime;
            if (blue1 < 0)
            {
                blue1 = 0;
                text_bluelevel1countdownTime.enabled = false;
            }
            text_bluelevel1countdownTime.text = string.Format("{0:F1}", blue1);
        }
        if (blue2 != 0)
        {
            blue2 -= Time.deltaTime;
            if (blue2 < 0)
            {
                blue2 = 0;
                text_bluelevel2countdownTime.enabled = false;
            }
            text_bluelevel2countdownTime.text = string.Format("{0:F1}{1}", blue2, label_blue2);
        }
        if (blue3 != 0)
        {
            blue3 -= Time.deltaTime;
            if (blue3 < 0)
            {
                blue3 = 0;
                text_bluelevel3countdownTime.enabled = false;
            }
            text_bluelevel3countdownTime.text = string.Format("{0:F1}{1}", blue3, lable_blue3);
        }

        // These checks hide a text whose timer is already 0. For example, a call to
        // SetCountdownTime with a time of 0 enables the text without starting the timer.
        if(red1 == 0 && text_redlevel1countdownTime.enabled)
        {
            text_redlevel1countdownTime.enabled = false;
        }
        if (red2 == 0 && text_redlevel2countdownTime.enabled)
        {
            text_redlevel2countdownTime.enabled = false;
        }
        if (red3 == 0 && text_redlevel3countdownTime.enabled)
        {
            text_redlevel3countdownTime.enabled = false;
        }
        if (blue1 == 0 && text_bluelevel1countdownTime.enabled)
        {
            text_bluelevel1countdownTime.enabled = false;
        }
        if (blue2 == 0 && text_bluelevel2countdownTime.enabled)
        {
            text_bluelevel2countdownTime.enabled = false;
        }
        if (blue3 == 0 && text_bluelevel3countdownTime.enabled)
        {
            text_bluelevel3countdownTime.enabled = false;
        }
    }
#endregion
#region 游戏控制
    /// <summary>
    /// Every game control handler first refuses with a message while progress is Invalid. Start,
    /// reset, revive, kill and draw go through ConfirmOrder with a prompt, while the web log and
    /// base armor commands are sent directly.
    /// </summary>
    void OnSkipStart()
    {
        if(m_data.progress == (int)GameProgress.Invalid)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
            UIWidgetFactory.ConfirmOrder("Confirm Match Start", "-start");
    }
    void OnResetGame()
    {
        if (m_data.progress == (int)GameProgress.Invalid)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
            UIWidgetFactory.ConfirmOrder("Confirm Match Reset", "-free");
    }
    void OnReviveAllRobot()
    {
        if (m_data.progress == (int)GameProgress.Invalid)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
            UIWidgetFactory.ConfirmOrder("Confirm All Robots Reviveal", "-resetall");
    }
    void OnKillAllRobot()
    {
        if (m_data.progress == (int)GameProgress.Invalid)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
            UIWidgetFactory.ConfirmOrder("Confirm Kill All Robots", "-killall");
    }
    void OnOpenWebLog()
    {
        if (m_data.progress == (int)GameProgress.Invalid)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
            GMWidget.SendGMComment("-logweb");
    }
    void OnTie()
    {
        if (m_data.progress == (int)GameProgress.Invalid)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
            UIWidgetFactory.ConfirmOrder("Confirm Draw", "-win 3");
    }
    void OnResetBaseAmor()
    {
        if (m_data.progress == (int)GameProgress.Invalid)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
        }
        else
            GMWidget.SendGMComment("-resetbaseamor");
    }
#endregion
    /// <summary>
    /// 设置预警倒数时间
    /// </summary>
    /// <param name="time"></param>
    /// <param name="level"></param>
    /// <param name="team">1 红 2 蓝</param>
    public void SetCountdownTime(string txt, int time, int level, int team)
    {
        // Starts or restarts one countdown. Team 1 is red and team 2 is blue, level 2 or 3 picks
        // the timer, time is in whole seconds, and txt is shown after the number. Any other team
        // or level value, including level 1, changes nothing; for example, ("", 5, 2, 1) gives red
        // level 2 five seconds.
        if(team == 1 )
        {
            if(level == 2)
            {
                red2 = time;
                label_red2 = txt;
                text_redlevel2countdownTime.enabled = true;
            }
            else if(level == 3)
            {
                red3 = time;
                label_red3 = txt;
                text_redlevel3countdownTime.enabled = true;
            }
        }
        else if (team == 2)
        {
            if (level == 2)
            {
                blue2 = time;
                label_blue2 = txt;
                text_bluelevel2countdownTime.enabled = true;
            }
            else if (level == 3)
            {
                blue3 = time;
                lable_blue3 = txt;
                text_bluelevel3countdownTime.enabled = true;
            }
        }
    }
}
