/*
 * Maps each game state class to its in-game phase value, looked up by exact runtime type; a type
 * not listed here, subclasses included, is absent, and the indexer throws KeyNotFoundException for
 * it.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
public class GameStateDescription
{
    public static Dictionary<Type, GameStateInGameProcType> dic = new Dictionary<Type, GameStateInGameProcType>
    {
        { typeof(FreeState),GameStateInGameProcType.Free},
        {typeof(PrepareState) ,GameStateInGameProcType.CountDown30Sec},
        {typeof(SelfcheckState ),GameStateInGameProcType.SelfCheck},
        {typeof(FreezeState),GameStateInGameProcType.Freeze},
        {typeof(BattleState),GameStateInGameProcType.Battle},
        {typeof(BattleValidateState),GameStateInGameProcType.Validate},
    };
}
