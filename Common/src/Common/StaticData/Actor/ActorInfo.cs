/*
 * Actor rows: ActorInfo is keyed by its Id alone and ActorTable by an (Id, Level) IntegerKeyType,
 * so each level of one actor is a separate row.
 */
using System;

namespace Common.StaticData.Actor
{
    public class ActorInfo : IntegerKeyData { }

    /// <summary>
    /// Actor stats by (Id, Level).
    /// </summary>
    public class ActorTable : IKeyData<IntegerKeyType>
    {
        public int Id;
        public int Level;
        public int Hp;
        IntegerKeyType IKeyData<IntegerKeyType>.Key { get { return new IntegerKeyType(Id, Level); } }
    }

    [Serializable]
    public class PusingInfo
    {
    }
}
