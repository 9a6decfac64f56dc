/*
 * Data rows for monster actions. MonsterActionParam is keyed by an ActionKeyType built from its
 * three fields. MissileInfo holds a list of SplashInfo rows.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common.Types;

namespace Common.StaticData.Action
{
    /// <summary>
    /// Monster action parameters by (ActorId, TableType, Level).
    /// </summary>
    public class MonsterActionParam : IKeyData<ActionKeyType>
    {
        public int ActorId;
        public ActionTableType TableType;
        public int Level;
        /// <summary>
        /// The key is rebuilt on every read, and StaticInfo stores a row under the key it had at
        /// load, so changing these fields later leaves the row under its old key.
        /// </summary>
        ActionKeyType IKeyData<ActionKeyType>.Key { get { return new ActionKeyType(ActorId, TableType, Level); } }
    }

    /// <summary>
    /// One missile; each splash hits up to MaxHitCount more targets.
    /// </summary>
    [Serializable]
    public class MissileInfo
    {
        /// <summary>
        /// Each SplashInfo child element becomes one list item, with no wrapping element around
        /// them.
        /// </summary>
        [XmlElement("SplashInfo")]
        public List<SplashInfo> SplashInfos = new List<SplashInfo>();
    }

    [Serializable]
    public class SplashInfo
    {
        public int MaxHitCount;
    }

    [Serializable]
    public class PushInfo { }

    [Serializable]
    public class ParabolicMissileInfo { }

    [Serializable]
    public class LaserInfo { }

    [Serializable]
    public class ActionRotateInfo { }

    [Serializable]
    public class ActionClientInfo { }
}
