/*
 * Simulated rune that spins, reports a steady heartbeat and forwards armor hits. Each Update
 * advances the rotation angle, posts the 200 ms state report, then lets ResvcObject sync the
 * changed fields, so an angle change appears in the same frame's sync. ResrcArenaManager calls
 * SetLight and SetRotMod with simulator commands.
 */
using SimulatorClientProto;
using System;
using System.Text;


/// <summary>
/// 网络提供对象：神符
/// </summary>
public class RuneResvcObject : ResvcObject
{
    public float time;
    private float m_heartBeatTime;
    /// <summary>
    /// 神符旋转参数
    /// 默认旋转速度：1.2Km/h,时间片：100ms，扇叶半径：300cm
    /// </summary>
    public float fixRotateSpeedPer100Ms;

    public RuneResvcObject(int uid) : base(uid)
    {
        rdata = new SvcRuneNetData();
        ObjectType = (int)NetObjectType_Def.Rune;   //神符对象
    }
    public SvcRuneNetData RtData
    {
        get
        {
            return (SvcRuneNetData)rdata;
        }
        set
        {
            rdata = value;
        }
    }

    /// <summary>
    /// 网络服务提供者初始化时调用
    /// </summary>
    public override void Start()
    {
        base.Start();
        // This value is computed in Start, so it stays 0 until then. The formula reads RotateSpeed
        // as turns per minute and gives degrees per 100 ms; for example, 10 gives 6.
        fixRotateSpeedPer100Ms = AttackRuneConfig.RotateSpeed * 360.0f / 60.0f / 10.0f;
    }
    /// <summary>
    /// 网络服务提供者被注销时调用
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void Update()
    {
        DoNatureRotation();
        DoHeartBeat();
        base.Update();
    }

    void DoHeartBeat()
    {
        m_heartBeatTime += GameService.deltaTime;
        if (m_heartBeatTime >= 0.2f)
        {
            m_heartBeatTime -= 0.2f;
            
            energy_state_upload_t s = new energy_state_upload_t();
            // Every report claims all five armors unhit and the rune locked, whatever commands
            // were received.
            s.armor_0 = (int)armor_state_t.no_hit;
            s.armor_1 = (int)armor_state_t.no_hit;
            s.armor_2 = (int)armor_state_t.no_hit;
            s.armor_3 = (int)armor_state_t.no_hit;
            s.armor_4 = (int)armor_state_t.no_hit;
            s.state = (int)lock_state_t.lock_armor;
            RecvProtoEvent evHeart = new RecvProtoEvent(ProtoDef.Energy2019StateReport, userid);
            evHeart.proto = s;
            PostEvent(ServiceObjectType.SVC_AREA, evHeart);

        }
    }
    //自然旋转
    private void DoNatureRotation()
    {
        // A rotate speed of 0 halts the spin and also stops the time accumulator. The size of each
        // step comes from the config, not from rotate_speed.
        if (RtData.rotate_speed == 0)
            return;
        time += GameService.deltaTime;
        if (time >= 0.1f)
        {
            time -= 0.1f;
            //ctl_mode为1，知道神符击打，ctl_mode为2，按俯仰角度打击
            RtData.xRotationAngle += this.fixRotateSpeedPer100Ms;
            // The angle wraps only above 360, so exactly 360 is kept. For example, 357 plus 6
            // becomes 363 and then 3.
            if (RtData.xRotationAngle > 360)
                RtData.xRotationAngle -= 360;
        }
    }

    //设置灯状态
    public void SetLight(energy_set_arm_light t)
    {
        // t.lights needs at least five entries. Each pair of lines copies the armor and arm colors
        // into the numbered synced fields.
        RtData.armor0_color = (int)t.lights[0].armor_color;
        RtData.arm0_color = (int)t.lights[0].arm_color;
        RtData.armor1_color = (int)t.lights[1].armor_color;
        RtData.arm1_color = (int)t.lights[1].arm_color;
        RtData.armor2_color = (int)t.lights[2].armor_color;
        RtData.arm2_color = (int)t.lights[2].arm_color;
        RtData.armor3_color = (int)t.lights[3].armor_color;
        RtData.arm3_color = (int)t.lights[3].arm_color;
        RtData.armor4_color = (int)t.lights[4].armor_color;
        RtData.arm4_color = (int)t.lights[4].arm_color;
    }

    //设置旋转速率和模式
    public void SetRotMod(energy_set_arm_rotate t)
    {
        RtData.ctl_mode = t.ctrl_mode;
        RtData.rotate_speed = (Int16)t.rotate_speed;
        RtData.pos_deg = (Int16)t.pos_deg;
        // Mode 2 restarts the angle at 0 whenever such a command arrives.
        if(RtData.ctl_mode == 2)
        {
            RtData.xRotationAngle = 0;
        }
    }

    //用户服务向模拟器下发事件
    public override void OnRemoteEvent(SimulatorClientProto.RemoteEvent re)
    {
        if(re.EventId == RemoteEventDef.RE_EnergyArmorHit)
        {
            Shell.LogWarning_Game(LogType.Log_All, 0, "大符[{0}]收到RemoteEvent[{1}] -- 打击事件", userid, re.EventId);
            RecvProtoEvent recvEv = new RecvProtoEvent(ProtoDef.Energy2019ArmorHitUpload, userid);
            // The payload is decoded from byte 0 as energy_armor_hit_upload_t and re-posted as
            // this rune's hit upload. Any other event id is only logged.
            recvEv.proto = ProtoManager.BytesToStruct(re.Paras.ToByteArray(), 0, typeof(energy_armor_hit_upload_t));
            PostEvent(ServiceObjectType.SVC_AREA, recvEv);
        }
        else
        {
            Shell.LogErrorOnConsole("收到未知RemoteEvent[{0}]", re.EventId);
        }
        

    }
}
