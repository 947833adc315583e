/******************************************************
* 地面灯(碉堡类)
******************************************************/

public class GroundLightEnvBlockHouse : GameServiceObject
{
    /// <summary>
    /// These byte values are sent as the blockhouse state. 5 is the state before and between
    /// matches, and 0 is used when Winner is 3.
    /// </summary>
    const byte GroundLightRecoPointStateCent = 0;
    const byte GroundLightRecoPointStatePlay = 1;
    const byte GroundLightRecoPointStateRed = 2;
    const byte GroundLightRecoPointStateBlue = 3;
    const byte GroundLightRecoPointStateStart = 5;

    DataManager m_data;
    public int userID;
    const float CircleTime = 0.1f;

    public byte online;
    public float m_time = 0;

    public byte blockHouse = 5;

    public GroundLightEnvBlockHouse(int _userID)
    {
        userID = _userID;
        
        m_data = DataManager.Instance;
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
        blockHouse = GroundLightRecoPointStateStart;
    }


    // 比赛流程切换
    void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        int progress = ev.progress;
        if (progress == GameProgress.Fight)
        {
            blockHouse = GroundLightRecoPointStatePlay;
        }
        else if (progress == GameProgress.EndWinner)
        {
            if (m_data.Winner == 1)//红方获胜
            {
                blockHouse = GroundLightRecoPointStateRed;

            }
            else if (m_data.Winner == 2)//蓝方获胜
            {
                blockHouse = GroundLightRecoPointStateBlue;

            }
            else if (m_data.Winner == 3)//强制平局
            {
                blockHouse = GroundLightRecoPointStateCent;
            }
        }
        else
        {
            blockHouse = GroundLightRecoPointStateStart;
        }
    }


    // 碉堡占领外部设置灯光特效
    public void SetLight(LocEffectEnum effect)
    {
        if (m_data.progress == (int)GameProgress.Fight)
        {
            switch (effect)
            {
                case LocEffectEnum.None:
                    blockHouse = GroundLightRecoPointStatePlay;
                    break;
                case LocEffectEnum.Red:
                    blockHouse = GroundLightRecoPointStateRed;
                    break;
                case LocEffectEnum.Blue:
                    blockHouse = GroundLightRecoPointStateBlue;
                    break;
            }
        }
    }

    public override void Update()
    {
        m_time += GameService.deltaTime;
        if (m_time >= CircleTime)
        {
            m_time -= CircleTime;
            SendGroundLightEnvProto();
        }
    }

    // 发送地面灯光特效
    void SendGroundLightEnvProto()
    {
        LightEffectBlockHouse sendProto = new LightEffectBlockHouse();
        sendProto.blockHouseOnBridge      = blockHouse;

        sendProto.gameProgress = (ushort)m_data.progress;
        sendProto.passtime = (uint)m_data.passTime;

        PostProto(ProtoDef.GroundLightEffectBlockHouse, sendProto, userID);
    }
}
