/// <summary>
/// Translates between the server's user ids and the (type, id) pair that robot-protocol headers
/// carry. UserDef stores one such triple. In its static constructor, UserIDConvertor fills a
/// 100-slot table indexed by user id, which ProtoV3Encoder reads to address outgoing frames. The
/// reverse direction, used by ProtoV3Decoder, is computed by a switch on type instead of by
/// searching the table.
/// </summary>
public class UserDef
{
    public int userid;
    public byte type;
    public byte id;

    public UserDef( int _userid, byte _type, byte _id)
    {
        userid = _userid;
        type = _type;
        id = _id;
    }
}

public static class UserIDConvertor
{
    /// <summary>
    /// Indexed by user id; slots with no entry stay null.
    /// </summary>
    static UserDef[] m_arr = null;
    static UserIDConvertor()
    {
        m_arr = new UserDef[100];
        // Robot entries keep the user id as the header id, so GetRobotUserID can return the id
        // unchanged for robot types.
        m_arr[UserID.ROBOT_RED1] = new UserDef(UserID.ROBOT_RED1, 2, 1);
        m_arr[UserID.ROBOT_RED2] = new UserDef(UserID.ROBOT_RED2, 3, 2);
        m_arr[UserID.ROBOT_RED3] = new UserDef(UserID.ROBOT_RED3, 1, 3);
        m_arr[UserID.ROBOT_RED4] = new UserDef(UserID.ROBOT_RED4, 1, 4);
        m_arr[UserID.ROBOT_RED5] = new UserDef(UserID.ROBOT_RED5, 1, 5);
        m_arr[UserID.ROBOT_REDAIRPLANE] = new UserDef(UserID.ROBOT_REDAIRPLANE, 5, 6);
        m_arr[UserID.ROBOT_REDGUARD] = new UserDef(UserID.ROBOT_REDGUARD, 4, 7);
        m_arr[UserID.ROBOT_REDBASE] = new UserDef(UserID.ROBOT_REDBASE, 128, 8);

        m_arr[UserID.ROBOT_BLUE1] = new UserDef(UserID.ROBOT_BLUE1, 2, 11);
        m_arr[UserID.ROBOT_BLUE2] = new UserDef(UserID.ROBOT_BLUE2, 3, 12);
        m_arr[UserID.ROBOT_BLUE3] = new UserDef(UserID.ROBOT_BLUE3, 1, 13);
        m_arr[UserID.ROBOT_BLUE4] = new UserDef(UserID.ROBOT_BLUE4, 1, 14);
        m_arr[UserID.ROBOT_BLUE5] = new UserDef(UserID.ROBOT_BLUE5, 1, 15);
        m_arr[UserID.ROBOT_BLUEAIRPLANE] = new UserDef(UserID.ROBOT_BLUEAIRPLANE, 5, 16);
        m_arr[UserID.ROBOT_BLUEGUARD] = new UserDef(UserID.ROBOT_BLUEGUARD, 4, 17);
        m_arr[UserID.ROBOT_BLUEBASE] = new UserDef(UserID.ROBOT_BLUEBASE, 128, 18);

        // Environment entries use one type per device kind and number its units from 1, except the
        // island, which uses id 0.
        m_arr[UserID.ENV_ISLAND] = new UserDef(UserID.ENV_ISLAND, 36, 0);
        m_arr[UserID.ENV_MAINBUFF1] = new UserDef(UserID.ENV_MAINBUFF1, 37, 1);
        m_arr[UserID.ENV_MAINBUFF2] = new UserDef(UserID.ENV_MAINBUFF2, 37, 2);
        m_arr[UserID.ENV_AIRPORT1] = new UserDef(UserID.ENV_AIRPORT1, 38, 1);
        m_arr[UserID.ENV_AIRPORT2] = new UserDef(UserID.ENV_AIRPORT2, 38, 2);
        // Ground lights share type 54 with ids 1 to 10; ids 7 to 10 belong to the recover and
        // rebase lights.
        m_arr[UserID.ENV_GROUNDLIGHTRECOVER1] = new UserDef(UserID.ENV_GROUNDLIGHTRECOVER1, 54, 7);
        m_arr[UserID.ENV_GROUNDLIGHTRECOVER2] = new UserDef(UserID.ENV_GROUNDLIGHTRECOVER2, 54, 8);
        m_arr[UserID.ENV_GROUNDLIGHTREBASE1] = new UserDef(UserID.ENV_GROUNDLIGHTREBASE1, 54, 9);
        m_arr[UserID.ENV_GROUNDLIGHTREBASE2] = new UserDef(UserID.ENV_GROUNDLIGHTREBASE2, 54, 10);
        m_arr[UserID.ENV_FIREPOINT1] = new UserDef(UserID.ENV_FIREPOINT1, 52, 1);
        m_arr[UserID.ENV_FIREPOINT2] = new UserDef(UserID.ENV_FIREPOINT2, 52, 2);
        m_arr[UserID.ENV_MAGAZINE1] = new UserDef(UserID.ENV_MAGAZINE1, 51, 1);
        m_arr[UserID.ENV_MAGAZINE2] = new UserDef(UserID.ENV_MAGAZINE2, 51, 2);
        m_arr[UserID.ENV_SUPPLY_RED1] = new UserDef(UserID.ENV_SUPPLY_RED1, 35, 1);
        m_arr[UserID.ENV_SUPPLY_RED2] = new UserDef(UserID.ENV_SUPPLY_RED2, 35, 2);
        m_arr[UserID.ENV_REDLIFT1] = new UserDef(UserID.ENV_REDLIFT1, 39, 1);
        m_arr[UserID.ENV_REDLIFT2] = new UserDef(UserID.ENV_REDLIFT2, 39, 2);
        m_arr[UserID.ENV_SUPPLY_BLUE1] = new UserDef(UserID.ENV_SUPPLY_BLUE1, 35, 3);
        m_arr[UserID.ENV_SUPPLY_BLUE2] = new UserDef(UserID.ENV_SUPPLY_BLUE2, 35, 4);
        m_arr[UserID.ENV_BLUELIFT1] = new UserDef(UserID.ENV_BLUELIFT1, 39, 3);
        m_arr[UserID.ENV_BLUELIFT2] = new UserDef(UserID.ENV_BLUELIFT2, 39, 4);
        m_arr[UserID.ENV_REDFLYCAT] = new UserDef(UserID.ENV_REDFLYCAT, 40, 1);
        m_arr[UserID.ENV_BLUEFLYCAT] = new UserDef(UserID.ENV_BLUEFLYCAT, 40, 2);

        m_arr[UserID.ENV_GROUNDLIGHT_RED_BRIDGE] = new UserDef(UserID.ENV_GROUNDLIGHT_RED_BRIDGE, 54, 1);
        m_arr[UserID.ENV_GROUNDLIGHT_RED_GUANKOU] = new UserDef(UserID.ENV_GROUNDLIGHT_RED_GUANKOU, 54, 2);
        m_arr[UserID.ENV_GROUNDLIGHT_RED_WASTEDLAND] = new UserDef(UserID.ENV_GROUNDLIGHT_RED_WASTEDLAND, 54, 3);
        m_arr[UserID.ENV_GROUNDLIGHT_BLUE_BRIDGE] = new UserDef(UserID.ENV_GROUNDLIGHT_BLUE_BRIDGE, 54, 4);
        m_arr[UserID.ENV_GROUNDLIGHT_BLUE_GUANKOU] = new UserDef(UserID.ENV_GROUNDLIGHT_BLUE_GUANKOU, 54, 5);
        m_arr[UserID.ENV_GROUNDLIGHT_BLUE_WASTEDLAND] = new UserDef(UserID.ENV_GROUNDLIGHT_BLUE_WASTEDLAND, 54, 6);
    }
    /// <summary>
    /// Replaces the entry for a robot id in 0..20 with the given type and a header id equal to the
    /// user id; the type is truncated to a byte.
    /// </summary>
    public static void SetRobotType(int _userid,int _type)
    {
        if (_userid < 0 || _userid > 20)
            return;
        m_arr[_userid] = new UserDef(_userid, (byte)_type, (byte)_userid);
    }


    public static void GetRobotTypeAndID( int _userid, ref byte _type, ref byte _id)
    {
        // Ids at or above GROUPID get 255 for both type and id.
        if (_userid >= UserID.GROUPID)
        {
            _type = 255;
            _id = 255;
            return;
        }
        // Below GROUPID, the id must index a filled slot below 100.
        _type = m_arr[_userid].type;
        _id = m_arr[_userid].id;
    }

    public static int GetRobotID( int _userid)
    {
        return m_arr[_userid].id;
    }

    /// <summary>
    /// Inverse of the table, for incoming headers, computed per type.
    /// </summary>
    public static int GetRobotUserID( byte _type, byte _id)
    {
        switch (_type)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 128:
            case 254:
                // Robot types, 128 and 254 map ids 1..19 straight to the same user id; any other
                // id gives 0.
                if (_id > 0 && _id < 20)
                    return _id;
                return 0;
            case 36:
                return UserID.ENV_ISLAND;
            case 37:
                // Device types add the unit number to the first user id of that kind: type 37 with
                // id 2 gives 22 + 2 - 1 = 23, ENV_MAINBUFF2.
                return UserID.ENV_MAINBUFF1 + _id - 1;
            case 38:
                return UserID.ENV_AIRPORT1 + _id - 1;
            case 35:
                // Supply ids 3 and 4 continue past the red ones to 34 and 35, the blue supply ids.
                return UserID.ENV_SUPPLY_RED1 + _id - 1;
            case 39:
                // Lift ids 1..2 are red (26, 27); ids 3..4 map to the blue lifts, so id 3 gives 30
                // + 3 - 3 = 30.
                if (_id <= 2)
                    return UserID.ENV_REDLIFT1 + _id - 1;
                return UserID.ENV_BLUELIFT1 + _id - 3;
            case 40:
                return UserID.ENV_REDFLYCAT + _id - 1;
            case 54:
                // Ground light id 7 gives 82 + 7 - 1 = 88, ENV_GROUNDLIGHTRECOVER1, matching the
                // table above.
                return UserID.ENV_GROUNDLIGHT_RED_BRIDGE + _id - 1;
            case 51:
                return UserID.ENV_MAGAZINE1 + _id - 1;
        }
        // A type with no case, such as 52, returns 0.
        return 0;
    }
}
