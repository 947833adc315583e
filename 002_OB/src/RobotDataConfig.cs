/// <summary>
/// Holds one robot configuration row by level and type: HP and max HP, power, damage values,
/// per-muzzle speed, energy and cooldown, experience values, respawn time and passive skills, kept
/// as strings.
/// </summary>
public class RobotDataConfigItem
{
    public int robotLevel;
    public string robotType;
    public int robotHP;
    public int robotMaxHP;
    public float fixedPower;
    public int bulletHurt;
    public int golfHurt;
    public int crashHurt;
    public float cachePowerThreshlod;
    public float fireSpeedSmallMuzzle;
    public float kineticEnergySmallMuzzle;
    public int coolDownSmallMuzzle;
    public float fireSpeedBigMuzzle;
    public float kineticEnergyBigMuzzle;
    public int coolDownBigMuzzle;
    public float beKilledExp;
    public float upgradeExp;
    public float addExpPerMin;
    public int resurgenceDuration;
    public string description;
    public string[] passiveSkill;
}

/// <summary>
/// Holds module counts for one robot. mainControlNum defaults to 1, and every other count stays 0
/// until set.
/// </summary>
public class RobotModuleNumConfigItem
{  
        public byte bigAmorNum ;
        public byte smallAmorNum ;
        public byte smallShooterNum ;
        public byte bigShooterNum ;
        public byte rfidNum;

        public byte cameraTxNum ;
        public byte cameraRxNum ;
        public byte ledbarNum ;
        public byte uwbNum ;
        public byte mainControlNum = 1;

        public string description;
}
