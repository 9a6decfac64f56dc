namespace Common.StaticData.SummonerAction
{
    public class SummonerActionInfo : IntegerKeyData { }

    /// <summary>
    /// Summoner action damage by (Id, Level).
    /// </summary>
    public class SummonerActionParam : IKeyData<IntegerKeyType>
    {
        public int Id;
        public int Level;
        public int Damage;
        IntegerKeyType IKeyData<IntegerKeyType>.Key { get { return new IntegerKeyType(Id, Level); } }
    }
}
