/// <summary>
/// Defines the user-id space shared by sessions, routing and the robot protocol as plain int
/// constants grouped into ranges: red robots 1..8 and blue 11..18, environment devices 21..37,
/// clients 40..59, server, OB and MC ids 60..76, more devices 81..94, simulator ids 101..122,
/// recording and AR clients, and broadcast groups from 190 to 199. Several names share a value, so
/// they are aliases and cannot both appear as case labels in one switch. Every constant is below
/// 200, GateSession's slot count, but only ids below 100 fit UserIDConvertor's table.
/// </summary>
public class UserID
{
    //机器人
    public const int ROBOT0 = 0;
    /// <summary>
    /// ROBOTn is simply n; the colour-named robot ids below are aliases within this range.
    /// </summary>
    public const int ROBOT1 = 1;
    public const int ROBOT2 = 2;
    public const int ROBOT3 = 3;
    public const int ROBOT4 = 4;
    public const int ROBOT5 = 5;
    public const int ROBOT6 = 6;
    public const int ROBOT7 = 7;
    public const int ROBOT8 = 8;
    public const int ROBOT9 = 9;
    public const int ROBOT10 = 10;
    public const int ROBOT11 = 11;
    public const int ROBOT12 = 12;
    public const int ROBOT13 = 13;
    public const int ROBOT14 = 14;
    public const int ROBOT15 = 15;
    public const int ROBOT16 = 16;
    public const int ROBOT17 = 17;
    public const int ROBOT18 = 18;
    public const int ROBOT19 = 19;
    public const int ROBOT20 = 20;

    public const int ROBOT_RED1 = 1;
    public const int ROBOT_RED2 = 2;
    public const int ROBOT_RED3 = 3;
    public const int ROBOT_RED4 = 4;
    public const int ROBOT_RED5 = 5;
    public const int ROBOT_RED6 = 6;
    public const int ROBOT_RED7 = 7;
    /// <summary>
    /// Shares 7 with ROBOT_RED7, as ROBOT_REDAIRPLANE shares 6 with ROBOT_RED6.
    /// </summary>
    public const int ROBOT_REDGUARD = 7;
    public const int ROBOT_REDAIRPLANE = 6;
    public const int ROBOT_REDBASE = 8;
    /// <summary>
    /// Blue robot n is 10 + n, so one robot id range covers both sides.
    /// </summary>
    public const int ROBOT_BLUE1 = 11;
    public const int ROBOT_BLUE2 = 12;
    public const int ROBOT_BLUE3 = 13;
    public const int ROBOT_BLUE4 = 14;
    public const int ROBOT_BLUE5 = 15;
    public const int ROBOT_BLUE6 = 16;
    public const int ROBOT_BLUE7 = 17;
    public const int ROBOT_BLUEGUARD = 17;
    public const int ROBOT_BLUEAIRPLANE = 16;
    public const int ROBOT_BLUEBASE = 18;

    /// <summary>
    /// Environment ids start at 21; ENV_NONE and ENV_END bound the range but have no table entries.
    /// </summary>
    public const int ENV_NONE = 20;
    public const int ENV_ISLAND = 21; //大资源岛
    public const int ENV_MAINBUFF1 = 22;  //近大风车
    public const int ENV_MAINBUFF2 = 23;  //远大风车
    public const int ENV_AIRPORT1 = 24;
    public const int ENV_AIRPORT2 = 25;
    /// <summary>
    /// 26 and 27 are also ENV_REDLIFT1 and ENV_REDLIFT2.
    /// </summary>
    public const int ENV_NULL1 = 26;
    public const int ENV_NULL2 = 27;
    public const int ENV_FIREPOINT1 = 28;
    public const int ENV_FIREPOINT2 = 29;
    public const int ENV_SUPPLY_RED1 = 32;  //兑换站 红方补给
    public const int ENV_SUPPLY_RED2 = 33;  //兑换站 红方补给
    public const int ENV_SUPPLY_BLUE1 = 34;  //兑换站 蓝方补给
    /// <summary>
    /// 35 completes the supply run 32..35 that GetRobotUserID builds from type 35 with ids 1..4.
    /// </summary>
    public const int ENV_SUPPLY_BLUE2 = 35; //兑换站 蓝方补给
    public const int ENV_REDLIFT1 = 26;
    public const int ENV_REDLIFT2 = 27;
    /// <summary>
    /// Blue lifts sit at 30 and 31, so lift ids are not contiguous; GetRobotUserID handles ids 3
    /// and 4 separately.
    /// </summary>
    public const int ENV_BLUELIFT1 = 30;
    public const int ENV_BLUELIFT2 = 31;
    public const int ENV_REDFLYCAT = 36;
    public const int ENV_BLUEFLYCAT = 37;
    public const int ENV_END = 39;

    /// <summary>
    /// CLIENTn is 40 + n; the colour-named ids below alias it, with red n at 40 + n and blue n at
    /// 50 + n.
    /// </summary>
    public const int CLIENT0 = 40;
    public const int CLIENT1 = 41;
    public const int CLIENT2 = 42;
    public const int CLIENT3 = 43;
    public const int CLIENT4 = 44;
    public const int CLIENT5 = 45;
    public const int CLIENT6 = 46;
    public const int CLIENT7 = 47;
    public const int CLIENT8 = 48;
    public const int CLIENT9 = 49;
    public const int CLIENT10 = 50;
    public const int CLIENT11 = 51;
    public const int CLIENT12 = 52;
    public const int CLIENT13 = 53;
    public const int CLIENT14 = 54;
    public const int CLIENT15 = 55;
    public const int CLIENT16 = 56;
    public const int CLIENT17 = 57;
    public const int CLIENT18 = 58;
    public const int CLIENT19 = 59;

    public const int CLIENT_RED1 = 41;
    public const int CLIENT_RED2 = 42;
    public const int CLIENT_RED3 = 43;
    public const int CLIENT_RED4 = 44;
    public const int CLIENT_RED5 = 45;
    public const int CLIENT_RED6 = 46;

    public const int CLIENT_BLUE1 = 51;
    public const int CLIENT_BLUE2 = 52;
    public const int CLIENT_BLUE3 = 53;
    public const int CLIENT_BLUE4 = 54;
    public const int CLIENT_BLUE5 = 55;
    public const int CLIENT_BLUE6 = 56;

    /// <summary>
    /// Client index n equals the robot id of the same colour and number: red n, and blue 10 + n.
    /// </summary>
    public const int CLIENT_INDEX_RED1 = 1;
    public const int CLIENT_INDEX_RED2 = 2;
    public const int CLIENT_INDEX_RED3 = 3;
    public const int CLIENT_INDEX_RED4 = 4;
    public const int CLIENT_INDEX_RED5 = 5;
    public const int CLIENT_INDEX_RED6 = 6;
    public const int CLIENT_INDEX_RED7 = 7;
    public const int CLIENT_INDEX_RED8 = 8;
    public const int CLIENT_INDEX_BLUE1 = 11;
    public const int CLIENT_INDEX_BLUE2 = 12;
    public const int CLIENT_INDEX_BLUE3 = 13;
    public const int CLIENT_INDEX_BLUE4 = 14;
    public const int CLIENT_INDEX_BLUE5 = 15;
    public const int CLIENT_INDEX_BLUE6 = 16;
    public const int CLIENT_INDEX_BLUE7 = 17;
    public const int CLIENT_INDEX_BLUE8 = 18;

    public const int ServerUI = 60;
    /// <summary>
    /// Shares 66 with OBALL.
    /// </summary>
    public const int ServerLog = 66;
    public const int ServerMap = 67;

    public const int ChallengeClient_Red = 61;
    public const int ChallengeClient_Blue = 62;
    public const int OB0 = 63;
    public const int OB1 = 64;
    public const int OB2 = 65;
    public const int OBALL = 66;
    public const int MC1 = 71;
    public const int MC2 = 72;
    public const int MC3 = 73;
    public const int MC4 = 74;
    public const int MC5 = 75;
    public const int MC6 = 76;
    /// <summary>
    /// Ids 81..94 lie above this bound but are still used as UserIDConvertor table slots.
    /// </summary>
    public const int MAX_USER_ID = 80;
    public const int ENV_GROUNDLIGHTNONE = 81;
    /// <summary>
    /// Ground light ids run 82..91 in the order of header ids 1..10 for type 54.
    /// </summary>
    public const int ENV_GROUNDLIGHT_RED_BRIDGE = 82;
    public const int ENV_GROUNDLIGHT_RED_GUANKOU = 83;
    public const int ENV_GROUNDLIGHT_RED_WASTEDLAND = 84;
    public const int ENV_GROUNDLIGHT_BLUE_BRIDGE = 85;
    public const int ENV_GROUNDLIGHT_BLUE_GUANKOU = 86;
    public const int ENV_GROUNDLIGHT_BLUE_WASTEDLAND = 87;
    public const int ENV_GROUNDLIGHTRECOVER1 = 88;
    public const int ENV_GROUNDLIGHTRECOVER2 = 89;
    public const int ENV_GROUNDLIGHTREBASE1 = 90;
    public const int ENV_GROUNDLIGHTREBASE2 = 91;
    public const int ENV_GROUNDLIGHTMAX = 92;
    /// <summary>
    /// 93 and 94 are reached from type 51 with ids 1 and 2.
    /// </summary>
    public const int ENV_MAGAZINE1 = 93;  //红方弹药台
    public const int ENV_MAGAZINE2 = 94;  //蓝方弹药台

    // 仿真
    public const int SIMULATOR_INDEX_RED1 = 101;
    /// <summary>
    /// Simulator red n is 100 + n and blue n is 110 + n; these ids are beyond UserIDConvertor's
    /// 100-slot table.
    /// </summary>
    public const int SIMULATOR_INDEX_RED2 = 102;
    public const int SIMULATOR_INDEX_RED3 = 103;
    public const int SIMULATOR_INDEX_RED4 = 104;
    public const int SIMULATOR_INDEX_RED5 = 105;
    public const int SIMULATOR_INDEX_RED6 = 106;
    public const int SIMULATOR_INDEX_RED7 = 107;
    public const int SIMULATOR_INDEX_RED8 = 108;
    public const int SIMULATOR_INDEX_RED9 = 109;
    public const int SIMULATOR_INDEX_RED10 = 110;

    public const int SIMULATOR_INDEX_BLUE1 = 111;
    public const int SIMULATOR_INDEX_BLUE2 = 112;
    public const int SIMULATOR_INDEX_BLUE3 = 113;
    public const int SIMULATOR_INDEX_BLUE4 = 114;
    public const int SIMULATOR_INDEX_BLUE5 = 115;
    public const int SIMULATOR_INDEX_BLUE6 = 116;
    public const int SIMULATOR_INDEX_BLUE7 = 117;
    public const int SIMULATOR_INDEX_BLUE8 = 118;
    public const int SIMULATOR_INDEX_BLUE9 = 119;
    public const int SIMULATOR_INDEX_BLUE10 = 120;
    public const int SIMULATOR_INDEX_OTHER_ALL = 121;
    public const int SIMULATOR_INDEX_ALL = 122;

    /// <summary>
    /// Recording clients 131..135 and AR clients 140..142 sit between the simulator and group
    /// ranges.
    /// </summary>
    public const int VIDEO_RECORD_CLIENT1 = 131;
    public const int VIDEO_RECORD_CLIENT2 = 132;
    public const int VIDEO_RECORD_CLIENT3 = 133;
    public const int VIDEO_RECORD_CLIENT4 = 134;
    public const int VIDEO_RECORD_CLIENT5 = 135;

    public const int AR_BLOOD_CLIENT1 = 140;
    public const int AR_BLOOD_CLIENT2 = 141;
    public const int AR_BLOOD_CLIENT3 = 142;

    /// <summary>
    /// GetRobotTypeAndID turns every id from here up into type 255 and id 255.
    /// </summary>
    public const int GROUPID = 190; //对战组号

    public const int ROBOTS_ALL = 191; //裁判系统接收评测系统所传发给所有机器人的消息(ROBOTS_ALL)，各个机器人以及除ROBOTS_ALL的
    /// <summary>
    /// Side-specific robot broadcasts follow ROBOTS_ALL at 192 and 193.
    /// </summary>
    public const int ROBOTS_RED_ALL = 192;
    public const int ROBOTS_BLUE_ALL = 193;

    public const int ENVS_ALL = 194;  //地图中所有环境+飞机场    ENV_ISLAND+(5)
    public const int CLIENTS_ALL = 195; //所有客户端
    public const int PLAYER_CLIENTS_ALL = 196; //所有真实参赛队客户端
    public const int PLAYER_CLIENTS_RED_ALL = 197; //红方真实参赛队客户端（用于给红方发警告等）
    public const int PLAYER_CLIENTS_BLUE_ALL = 198; //蓝方真实参赛队客户端（用于给蓝方发警告等）

    /// <summary>
    /// 199 is the largest user id and the last slot of GateSession's 200-entry table.
    /// </summary>
    public const int SERVERUI_ALL = 199;
}
