namespace RMProto
{
    /// <summary>
    /// Hit and damage kinds as kill detection names them; the codes are HpChangeType's, shared by
    /// damage records (hpChangeType) and shots (hitType).
    /// </summary>
    public class RMDataDef
    {
        public const int BULLET = HpChangeType.HIT_BULLET;
        public const int GOLF = HpChangeType.HIT_GOLF;
        public const int COLLIDE = HpChangeType.HIT_CRASH;
        public const int LASER = HpChangeType.HIT_GUN;
        public const int OVERFLOW_P = HpChangeType.OVER_POWER;
        public const int OVERFLOW_F = HpChangeType.OVER_FREQ;
        public const int OVERFLOW_V = HpChangeType.OVER_SPEED;
        public const int OVERFLOW_H = HpChangeType.OVER_HEAT;
        public const int OFFLINE = HpChangeType.MODULE_OFFLINE;
        public const int WIFIOFFLINE = HpChangeType.WIFI_OFFLINE;
        public const int HPZERO = HpChangeType.SERVER_KILL;
    }
}
