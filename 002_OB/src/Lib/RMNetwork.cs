namespace RMNetwork
{
    /// <summary>
    /// Field devices and servers by the names NetworkingInitHandler gives them, each the UserID of
    /// the device at the endpoint it is paired with.
    /// </summary>
    public enum UserID
    {
        ID_SUPPLY_RED1 = global::UserID.ENV_SUPPLY_RED1,
        ID_SUPPLY_RED2 = global::UserID.ENV_SUPPLY_RED2,
        ID_SUPPLY_BLUE1 = global::UserID.ENV_SUPPLY_BLUE1,
        ID_SUPPLY_BLUE2 = global::UserID.ENV_SUPPLY_BLUE2,
        ID_RUNE1 = global::UserID.ENV_MAINBUFF1,
        ID_RUNE2 = global::UserID.ENV_MAINBUFF2,
        ID_AIRPORT1 = global::UserID.ENV_AIRPORT1,
        ID_AIRPORT2 = global::UserID.ENV_AIRPORT2,
        ID_ISLAND = global::UserID.ENV_ISLAND,
        ID_LED_LIFT_RED_0 = global::UserID.ENV_REDLIFT1,
        ID_LED_LIFT_RED_1 = global::UserID.ENV_REDLIFT2,
        ID_LED_LIFT_BLUE_0 = global::UserID.ENV_BLUELIFT1,
        ID_LED_LIFT_BLUE_1 = global::UserID.ENV_BLUELIFT2,
        ID_LED_FLYDART_RED = global::UserID.ENV_REDFLYCAT,
        ID_LED_FLYDART_BLUE = global::UserID.ENV_BLUEFLYCAT,
        ID_LOG = global::UserID.ServerLog,
        ID_MAP = global::UserID.ServerMap,
    }
}
