/*
 * Drives the ground light device addressed by userID, posting its recoverPoint code with match
 * progress and elapsed time every 0.1 seconds of frame time. Progress notifications set a baseline
 * code. During battle (progress 5), revival events from one side's robots switch the code, and
 * SetLight toggles it between 1 and 3 unless a revival is under way. userID 88 follows robots 1–8
 * and 89 follows robots 11–18; at progress 6 the winner's device shows 6 and the other shows 0.
 */
using System;

public class GroundLightEnvRecoverPoint : GameServiceObject
{
    private DataManager m_data;

    public int userID;

    private const float CircleTime = 0.1f;

    public float m_time = 0;

    public byte online;

    public byte recoverPoint = 5;

    /// <summary>
    /// Set when a revival starts and cleared when it ends; while it is true, SetLight leaves
    /// recoverPoint alone.
    /// </summary>
    public bool isResurgencing = false;

    public GroundLightEnvRecoverPoint(int _userID) : base()
    {
        userID = _userID;
        m_data = DataManager.Instance;
        AddEvent(EventDef.ResurgenceLocEnv, new Action<ResurgenceLocEvent>(OnResurgenceLocEvent));
        AddEvent(EventDef.NotifyGameProgress, new Action<NotifyGameProgressEvent>(OnNotifyGameProgress));
        recoverPoint = 5;
    }

    private void OnResurgenceLocEvent(ResurgenceLocEvent ev)
    {
        if (m_data.progress != 5)
            return;
        // Robot IDs outside 1–8 and 11–18 leave camp at 0, which matches neither device.
        int camp = 0;
        if (ev.robotID >= 1 && ev.robotID <= 8)
        {
            camp = 1;
        }
        else if (ev.robotID >= 11 && ev.robotID <= 18)
        {
            camp = 2;
        }

        if ((camp == 1 && userID == 88) || (camp == 2 && userID == 89))
        {
            // Only recoverType 2 matters: occupied 1 shows code 2 and locks the light, while
            // occupied 2 shows code 1 and unlocks it.
            if (ev.occupied == 1 && ev.recoverType == 2)
            {
                recoverPoint = 2;
                isResurgencing = true;
            }
            else if (ev.occupied == 2 && ev.recoverType == 2)
            {
                recoverPoint =1;
                isResurgencing = false;
            }
        }
    }

    private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        switch (ev.progress)
        {
            case 5: //正式比赛
                recoverPoint = 1;
                break;
            case 6: //比赛验证
                if (userID == 88)
                {
                    if (m_data.Winner == 1)
                    {
                        recoverPoint = 6;
                    }
                    else if (m_data.Winner == 2)
                    {
                        recoverPoint = 0;
                    }
                    else if (m_data.Winner == 3)
                    {
                        recoverPoint = 0;
                    }
                }
                else if (userID == 89)
                {
                    if (m_data.Winner == 1)
                    {
                        recoverPoint = 0;
                    }
                    else if (m_data.Winner == 2)
                    {
                        recoverPoint = 6;
                    }
                    else if (m_data.Winner == 3)
                    {
                        recoverPoint = 0;
                    }
                }
           
                break;
            default:
                // Any other progress value restores the construction default of 5.
                recoverPoint = 5;
                break;
        }

    }

    public override void Update()
    {
        m_time += GameService.deltaTime;
        if (m_time >= CircleTime)
        {
            // Subtracting keeps the remainder, so sends average ten per second even when frame
            // times are uneven.
            m_time -= CircleTime;
            SendGroundLightEnvProto();
        }
    }

    private void SendGroundLightEnvProto()
    {
        LightEffectRecoverPoint send = default(LightEffectRecoverPoint);
        send.recoverPoint = this.recoverPoint;
        send.gameProgress = (ushort)m_data.progress;
        send.passtime = (uint)m_data.passTime;
        PostProto(ProtoDef.GroundLightEffectRecoverPoint, send, userID);
    }

    /// <summary>
    /// Does nothing outside progress 5 or during a revival; otherwise an empty point shows 1 and an
    /// occupied one shows 3.
    /// </summary>
    public void SetLight(bool empty)
    {
        if (m_data.progress != 5)
            return;
        if (isResurgencing)
        {
            return;
        }
        else if (empty)
        {
            recoverPoint = 1;
        }

        else
        {
            recoverPoint = 3;
        }
    }
}
