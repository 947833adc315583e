/// <summary>
/// Event payload classes. Each constructor passes a fixed EventDef id, and for some a user id, to
/// BaseEvent, and that id decides which handlers registered in EventLoop receive the object. The
/// public fields carry the data those handlers read; they are left at their defaults unless the
/// sender sets them after construction. Only LightEffectEvent and BaseLossIncincibleBuffEvent fill
/// fields through constructor arguments. Types that add no fields, such as PauseGameEvent or
/// RobotDeathEvent, signal through their id alone, plus the user id where one is given. Several
/// classes share field names such as teamID, occupied and robotID, but each declares its own copy.
/// </summary>
public class NotifyGameProgressEvent : BaseEvent
{
    public int progress;
    public NotifyGameProgressEvent() : base(EventDef.NotifyGameProgress) { }
}

public class AttackAchievedEvent : BaseEvent
{
    public byte teamID;
    public byte runeType;
    public AttackAchievedEvent() : base(EventDef.AttackBuffAchieved) { }
}

public class BigAttackUnAchievedEvent : BaseEvent
{
    public byte teamID;
    public byte runeType;
    public BigAttackUnAchievedEvent() : base(EventDef.BigAttackBuffUnAchieved) {}
}

public class RobotDeathEvent : BaseEvent
{
    public RobotDeathEvent(int _userid) : base(EventDef.RobotDeath, _userid) {}
}

public class RobotResurgenceEvent : BaseEvent
{
    public RobotResurgenceEvent(int _userid) : base(EventDef.RobotResurgence, _userid) {}
}

public class GameJudgeWinDirectEvent : BaseEvent
{
    public int teamId;
    public GameJudgeWinDirectEvent() : base(EventDef.JudgeWinDirect) {}
}

public class PauseGameEvent : BaseEvent
{
    public PauseGameEvent() : base(EventDef.PauseGame) {}
}
public class ResumeGameEvent : BaseEvent
{
    public ResumeGameEvent() : base(EventDef.ResumeGame) {}
}


public class LightEffectEvent:BaseEvent
{
    public bool bAddOrRemove;
    public LightEffetEnum effectChoice;
    /// <summary>
    /// This overload leaves effectChoice at the enum's default value and bAddOrRemove at false.
    /// </summary>
    public LightEffectEvent(int _userid) : base(EventDef.LightEffectCtr, _userid) {}
    
    /// <summary>
    /// This overload sets the effect choice and the add-or-remove flag along with the user id.
    /// </summary>
    public LightEffectEvent(int _userid, LightEffetEnum _choice, bool _addorrm) : base(EventDef.LightEffectCtr, _userid)
    {
        effectChoice = _choice;
        bAddOrRemove = _addorrm;
    }
}

public class FindKillerCompleteEvent : BaseEvent
{
	public byte deadId;
	/// <summary>
	/// proto is typed as object, so a receiver must cast it to whatever type the sender stored.
	/// </summary>
	public object proto;
	public FindKillerCompleteEvent() : base(EventDef.FindKillerComplete) { }
}

public class ScheduleEvent : BaseEvent
{
	public bool success;
	/// <summary>
	/// scheduleData is a generated OB message; success is a separate flag that travels with it.
	/// </summary>
	public OB.GameScheduleResponse scheduleData;
	public ScheduleEvent() : base(EventDef.ScheduleRev) { }
}

public class BlockHouseLocEvent : BaseEvent
{
    public byte position;//堡垒的位置
    public byte occupied;//占领的状态
    public byte robotID;
    public BlockHouseLocEvent() : base(EventDef.BlockHouseLocEnv){ }
}

public class ResurgenceLocEvent : BaseEvent
{
    public byte recoverType;
    public byte occupied;
    public byte robotID;
    public ResurgenceLocEvent() : base(EventDef.ResurgenceLocEnv) { }
}

public class BaseDevLightEvent : BaseEvent
{
    public bool isOpening;
    public BaseDevLightEvent() : base(EventDef.ResurgenceLocEnv) { }
}

public class BaseStatRobotNotifyEnv : BaseEvent
{
    public int baseStatRecvID;
    public int deathRobotID;
    public bool bFirstDeathInTeam;
    public BaseStatRobotNotifyEnv() : base(EventDef.BaseStatRobotNotify) { }
}

public class BaseLossIncincibleBuffEvent : BaseEvent
{
    public int teamID;
    public BaseLossIncincibleBuffEvent(int id) : base(EventDef.BaseLossIncincibleBuff) 
    {
        // The team comes only from the constructor argument; there is no parameterless
        // constructor.
        teamID = id;
    }
}

public class UWBPosDataNotifyEvent : BaseEvent
{
    public UWBPosData uwbdata;
    public UWBPosDataNotifyEvent() : base(EventDef.UWBPosDataNotify) { }
}

public class BenefitEnergy : BaseEvent
{
    public  BenefitEnergy():base(EventDef.Robotdeath){}
}

public class EnergyRuneRFIDNotifyEvent : BaseEvent
{
	public bool bEmpty;
	public int teamId;
	public EnergyRuneRFIDNotifyEvent() : base(EventDef.EnergyRuneRFIDNotify) { }
}
