/******************************************************
* 地面灯(基地机制状态类)
******************************************************/

public class GroundLightEnvBaseDevice : GameServiceObject
{
    /// <summary>
    /// These byte values are written straight into the outgoing proto as baseDevice, so the
    /// receiver must use the same numbering.
    /// </summary>
    const byte GroundLightBaseDeviceBasic = 0;
    const byte GroundLightBaseDeviceFirstBlood = 1;
    const byte GroundLightBaseDeviceShutDown = 2;
    const byte GroundLightBaseDeviceStatus = 3;

    DataManager m_data;
    public int userID;
    const float CircleTime = 0.1f;

    public byte online;
    public float m_time = 0;

    public byte baseDevice = 1;

    public bool isFirstBlood = false;

    /// <summary>
    /// Starts in the first-blood state with isFirstBlood false, and subscribes to the base-loss and
    /// game-progress events.
    /// </summary>
    public GroundLightEnvBaseDevice(int _userID)
    {
        userID = _userID;
        
        m_data = DataManager.Instance;
        AddEvent(EventDef.BaseLossIncincibleBuff, OnBaseLossIncincibleBuff);
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
        baseDevice = GroundLightBaseDeviceFirstBlood;
    }

    // 基地失血进入无敌
    void OnBaseLossIncincibleBuff(BaseLossIncincibleBuffEvent ev)
    {
        if (m_data.progress != (int)GameProgress.Fight)
        {
            return;
        }

        if (userID == 90)
        {
            if (ev.teamID == 1)
            {
                isFirstBlood = true;

                if(baseDevice == GroundLightBaseDeviceBasic)
                {
                    baseDevice = GroundLightBaseDeviceFirstBlood;
                }
            }
        }
        else if (userID == 91)
        {
            if (ev.teamID == 2)
            {
                isFirstBlood = true;

                if (baseDevice == GroundLightBaseDeviceBasic)
                {
                    baseDevice = GroundLightBaseDeviceFirstBlood;
                }
            }
        }
    }

    /// <summary>
    /// During Fight the state is recomputed on every call. Shut-down wins whenever that side's base
    /// device reports baseRobotUpStatus 1. Otherwise isFirstBlood picks first blood or basic, and
    /// status replaces either while the robot's hp is above 0 and at most 1000. Device 90 uses
    /// robots[8] with baseRoboDev1, and device 91 uses robots[18] with baseRoboDev2. Example: hp
    /// 800 with upStatus 0 gives status; hp 0 with isFirstBlood true gives first blood. Outside
    /// Fight, the state set by the events is kept.
    /// </summary>
    public override void Update()
    {
        if (m_data.progress == (int)GameProgress.Fight)
        {
            if (userID == 90)
            {
                if (DataManager.Instance.robots[8].curhp <= 1000 && DataManager.Instance.robots[8].curhp > 0)
                {
                    baseDevice = GroundLightBaseDeviceStatus;
                }

                if (EnvManager.Instance.baseRoboDev1.baseRobotUpStatus == 1)//基地机制设备状态
                {
                    baseDevice = GroundLightBaseDeviceShutDown;
                }
                else
                {
                    if (!isFirstBlood)
                    {
                        baseDevice = GroundLightBaseDeviceBasic;
                    }
                    else
                    {
                        baseDevice = GroundLightBaseDeviceFirstBlood;
                    }

                    if (DataManager.Instance.robots[8].curhp <= 1000 && DataManager.Instance.robots[8].curhp > 0)
                    {
                        baseDevice = GroundLightBaseDeviceStatus;
                    }
                }
            }
            else if (userID == 91)
            {
                if (DataManager.Instance.robots[18].curhp <= 1000 && DataManager.Instance.robots[18].curhp > 0)
                {
                    baseDevice = GroundLightBaseDeviceStatus;
                }

                if (EnvManager.Instance.baseRoboDev2.baseRobotUpStatus == 1)//基地机制设备状态
                {
                    baseDevice = GroundLightBaseDeviceShutDown;
                }
                else
                {
                    if (!isFirstBlood)
                    {
                        baseDevice = GroundLightBaseDeviceBasic;
                    }
                    else
                    {
                        baseDevice = GroundLightBaseDeviceFirstBlood;
                    }

                    if (DataManager.Instance.robots[18].curhp <= 1000 && DataManager.Instance.robots[18].curhp > 0)
                    {
                        baseDevice = GroundLightBaseDeviceStatus;
                    }
                }
            }
        }

        // Sends in every progress once at least 0.1 has accumulated, subtracting the period so the
        // leftover time carries over.
        m_time += GameService.deltaTime;
        if (m_time >= CircleTime)
        {
            m_time -= CircleTime;
            SendGroundLightEnvProto();
        }
    }


    // 比赛流程切换
    void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        int progress = ev.progress;
        if (progress == GameProgress.Fight)
        {
            baseDevice = GroundLightBaseDeviceBasic;
        }
        else if (progress == GameProgress.EndWinner)
        {
            if (userID == 90)
            {
                if (m_data.Winner == 1)//红方获胜
                {
                    baseDevice = GroundLightBaseDeviceFirstBlood;

                }
                else if (m_data.Winner == 2)//蓝方获胜
                {
                    baseDevice = GroundLightBaseDeviceBasic;

                }
                else if (m_data.Winner == 3)//强制平局
                {
                    baseDevice = GroundLightBaseDeviceBasic;
                }
            }
            else if (userID == 91)
            {
                if (m_data.Winner == 1)//红方获胜
                {
                    baseDevice = GroundLightBaseDeviceBasic;

                }
                else if (m_data.Winner == 2)//蓝方获胜
                {
                    baseDevice = GroundLightBaseDeviceFirstBlood;

                }
                else if (m_data.Winner == 3)//强制平局
                {
                    baseDevice = GroundLightBaseDeviceBasic;
                }
            }

            isFirstBlood = false;
        }
        else
        {
            isFirstBlood = false;
            baseDevice = GroundLightBaseDeviceFirstBlood;
        }
    }


    // 发送地面灯光特效
    void SendGroundLightEnvProto()
    {
        LightEffectBaseDevice sendProto = new LightEffectBaseDevice();
        sendProto.baseDevice      = baseDevice;
        sendProto.gameProgress = (ushort)m_data.progress;
        sendProto.passtime = (uint)m_data.passTime;

        PostProto(ProtoDef.GroundLightEffectBaseDevice, sendProto, userID);
    }
}
