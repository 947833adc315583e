/// <summary>
/// One BulletBonus element as integers, stored at Config[id].
/// </summary>
public class MagazineConfigItem
{
    public int id;
    public int time;
    public int bulletNum;
}
