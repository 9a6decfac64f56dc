namespace Common.StaticData.Mission
{
    public class MissionInfo : IntegerKeyData { }
}
