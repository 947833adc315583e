/*
 * Drives one base device's fold state from game progress. A progress notice for Game_3 or Game_4
 * triggers a self check, and Update unfolds the base in Game_5 when the watched robot is down or
 * has not joined. Every accepted change goes through setBaseDevStatus, which logs it, stores the
 * resulting state and passes the raw command to SendBaseRobotDeviceProto. Only instances with
 * userID 8 or 18 do anything in Update.
 */
using System;
using AGVDataSpace;

public class BaseRobotDevice : GameServiceObject
{
    /// <summary>
    /// Shared DataManager singleton; Update reads progress, passTime and the robots array from it.
    /// </summary>
    private DataManager m_data;
    public int userID;
    public byte baseRobotStatus;
    public byte baseRobotUpStatus;
    public int online;

    public byte base_moto_one_status;
    public byte base_moto_one_block_status;
    public byte base_moto_one_online_status;

    public byte base_moto_two_status;
    public byte base_moto_two_block_status;
    public byte base_moto_two_online_status;

    public byte base_moto_three_status;
    public byte base_moto_three_block_status;
    public byte base_moto_three_online_status;

    //AGV派送
    public float deletaTime = 0;
    /// <summary>
    /// Starts folded and subscribes to progress notices; OnDestroy removes the same handler.
    /// </summary>
    public BaseRobotDevice(int _userID)
    {
        userID = _userID;
        m_data = DataManager.Instance;
        baseRobotStatus = BaseRobotStatus.Folder;
        AddEvent(EventDef.NotifyGameProgress, new Action<NotifyGameProgressEvent>(OnNotifyGameProgress));
    }

    public override void Update()
    {
        // userID 8 watches robots[7] and robots 1 to 7, userID 18 below mirrors it with robots[17]
        // and 11 to 17, and any other ID does nothing.
        if (userID == 8)
        {
            // Unfolds once the watched robot has joined and its hp is 0. The Folder check stops
            // later calls from resending the command until something folds the base again.
            if (m_data.progress == GameStage_1vs1.Game_5 && m_data.robots[7].curhp == 0 && m_data.robots[7].m_robotStateMachine.JOINSTATE && baseRobotStatus == BaseRobotStatus.Folder)
            {
                setBaseDevStatus(BaseRobotStatus.Unfolder);
            }
            if (m_data.progress == GameStage_1vs1.Game_5 && m_data.robots[7].m_robotStateMachine.JOINSTATE == false)
            {
                // When the watched robot has not joined, the base unfolds once passTime passes
                // 120, and a defence notice goes to all clients. Example: deadNum values
                // 0,0,1,0,0,0,0 give death_num 1 and defenceType 50, while all zeros give 100.
                if (m_data.passTime > 120f && baseRobotStatus == BaseRobotStatus.Folder)
                {
                    setBaseDevStatus(BaseRobotStatus.Unfolder);
                    int death_num = 0;
                    for (int i = 1; i < 8; i++)
                        death_num += m_data.robots[i].deadNum;
                    BaseDefenceNotify ev = new BaseDefenceNotify();
                    ev.baseid = 8;
                    if (death_num == 0) ev.defenceType = 100;
                    else ev.defenceType = 50;
                    PostProto(ProtoDef.BaseDefenceNotify, ev, UserID.CLIENTS_ALL);
                }
            }
        }
        else if (userID == 18)
        {
            if (m_data.progress == GameStage_1vs1.Game_5 && m_data.robots[17].curhp == 0 && m_data.robots[17].m_robotStateMachine.JOINSTATE && baseRobotStatus == BaseRobotStatus.Folder)
            {
                setBaseDevStatus(BaseRobotStatus.Unfolder);
            }

            if (m_data.progress == GameStage_1vs1.Game_5 && m_data.robots[17].m_robotStateMachine.JOINSTATE == false)
            {
                if (m_data.passTime > 120f && baseRobotStatus == BaseRobotStatus.Folder)
                {
                    setBaseDevStatus(BaseRobotStatus.Unfolder);
                    int death_num = 0;
                    for (int i = 11; i < 18; i++)
                        death_num += m_data.robots[i].deadNum;
                    BaseDefenceNotify ev = new BaseDefenceNotify();
                    ev.baseid = 18;
                    if (death_num == 0) ev.defenceType = 100;
                    else ev.defenceType = 50;
                    PostProto(ProtoDef.BaseDefenceNotify, ev, UserID.CLIENTS_ALL);
                }
            }
        }
    }

    /// <summary>
    /// Any value other than Unfolder, Folder or Self is ignored, with nothing logged, stored or
    /// sent. The log text depends only on whether userID is 8.
    /// </summary>
    public void setBaseDevStatus(byte status)
    {
        if (status == BaseRobotStatus.Unfolder ||
            status == BaseRobotStatus.Folder || status == BaseRobotStatus.Self)
        {
            if (status == BaseRobotStatus.Unfolder)
            {
                if (userID == 8)
                {
                    Shell.LogInfo_Game(LogType.Log_All, 0, "红方基地展开");
                }
                else
                {
                    Shell.LogInfo_Game(LogType.Log_All, 0, "蓝方基地展开");
                }
                this.baseRobotStatus = status;
            }
            else if (status == BaseRobotStatus.Folder)
            {
                if (userID == 8)
                {
                    Shell.LogInfo_Game(LogType.Log_All, 0, "红方基地闭合");
                }
                else
                {
                    Shell.LogInfo_Game(LogType.Log_All, 0, "蓝方基地闭合");
                }
                this.baseRobotStatus = status;
            }
            else if (status == BaseRobotStatus.Self)
            {
                if (userID == 8)
                {
                    Shell.LogInfo_Game(LogType.Log_All, 0, "红方基地自检");
                }
                else
                {
                    Shell.LogInfo_Game(LogType.Log_All, 0, "蓝方基地自检");
                }

                // A self check is recorded as Folder, so Update can still unfold the base later.
                // The device itself still receives the Self command below.
                this.baseRobotStatus = BaseRobotStatus.Folder;
            }
            SendBaseRobotDeviceProto(status);
        }
    }

    /// <summary>
    /// Sends the same control byte twice: once as a BaseRobotDevAck proto tagged with the base
    /// message module for this userID, and once through NetObjectManager to a simulator device.
    /// </summary>
    private void SendBaseRobotDeviceProto(byte ctrl)
    {
        baseShellControl shell;
        shell = new baseShellControl();
        shell.base_shell_control = ctrl;

        SendProtoEvent ev = new SendProtoEvent(ProtoDef.BaseRobotDevAck, userID);
        ev.proto = shell;
        ev.module_type = Mudule_type.MESSAGE_MODULE_BASE;
        PostProto(ev);

        NetObjectManager.TryNotifySimulatorDev(ProtoDef.BaseRobotDevAck, shell, userID);
    }

    /// <summary>
    /// Game_3 and Game_4 each trigger a self check; other stages are ignored here.
    /// </summary>
    private  void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        int progress=ev.progress;
        if (progress == GameStage_1vs1.Game_3 || progress == GameStage_1vs1.Game_4)
        {
            setBaseDevStatus(BaseRobotStatus.Self);
        }
    }

    public override void OnDestroy()
    {
        RemoveEvent(EventDef.NotifyGameProgress, new Action<NotifyGameProgressEvent>(OnNotifyGameProgress));
    }
}
