/// <summary>
/// Names of the game modes and styles that the game files compare with DataManager.GameMode and
/// DataManager.GameStyle. Modes are numbered by GameModeType (the mode folders Standard 1, ICRA 2,
/// Tech 3, Student 4, UserA 5, UserB 6, Individual 7); styles by GameStyle (0 real robots, 1
/// simulator).
/// </summary>
public class GameModeDef
{
    // The modes that report to the tournament system (each has a GameSystemConfig.xml).
    public const int MatchMode = GameModeType.STANDARD_MODE;
    public const int GroupMatchMode = GameModeType.ICRA_MODE;
    // The mode whose robots carry no UWB module and are judged on shooting frequency.
    public const int ChaosMode = GameModeType.ICRA_MODE;
}

public enum eContestMode
{
    Standard = GameModeType.STANDARD_MODE,
    Icra = GameModeType.ICRA_MODE,
    Challenge = GameModeType.TECH_CHANLLENGE_MODE,
    Student = GameModeType.STUDENT_MODE,
    CustomA = GameModeType.USER_A_MODE,
    CustomB = GameModeType.USER_B_MODE,
    Single = GameModeType.Individual_MODE,
}

/// <summary>
/// The modes StudentInterface reports to student PCs (as StuGameStatus Standard, Individual and
/// ICRA).
/// </summary>
public enum GameModeEnum
{
    EDUNORMAL = GameModeType.STANDARD_MODE,
    ICRACHALLENGE = GameModeType.ICRA_MODE,
    CUSTOM = GameModeType.Individual_MODE,
}

public class AppConfig
{
    public enum GAMEMODE
    {
        MODE_FULL = GameModeType.STANDARD_MODE,
    }
}

public class GameStyleDef
{
    public const int Simulator = (int)GameStyle.SimulatorGame;
}

public class GameStyleType
{
    public const int GameStyle_STM32 = (int)GameStyle.RealGame;
}

public class EGameStyle
{
    public const int RMUT = (int)GameStyle.RealGame;
}
