/*
 * Abstract base for sling action data, keyed through IntegerKeyData. It holds the table type,
 * damage type, a moving flag, and rotation, freeze and client settings. Subclasses supply
 * HitCount, and HitCountUsingTooltip returns it unless overridden, as Missile does. The XmlInclude
 * and MessagePack Union attributes list every concrete subclass, so both serializers can rebuild
 * the right type.
 */
using System.Xml.Serialization;
using Common.StaticData.Action;
using Common.Types;
using MessagePack;

namespace Common.StaticData.SlingAction
{
    /// <summary>
    /// Union keys here run from 0 to 13, one per subclass. Keep each key fixed once data has been
    /// packed with it.
    /// </summary>
    [System.Serializable]
    [XmlType("SlingActionInfo")]
    [XmlInclude(typeof(Slash))]
    [XmlInclude(typeof(Bomb))]
    [XmlInclude(typeof(LockOnLaser))]
    [XmlInclude(typeof(ChainSlash))]
    [XmlInclude(typeof(Laser))]
    [XmlInclude(typeof(Rush))]
    [XmlInclude(typeof(SummonMinion))]
    [XmlInclude(typeof(GrabMove))]
    [XmlInclude(typeof(MpGain))]
    [XmlInclude(typeof(PushArea))]
    [XmlInclude(typeof(GiveShield))]
    [XmlInclude(typeof(TouchAddBuff))]
    [XmlInclude(typeof(Missile))]
    [XmlInclude(typeof(ShotMonster))]
    [MessagePack.Union(0, typeof(Slash))]
    [MessagePack.Union(1, typeof(Bomb))]
    [MessagePack.Union(2, typeof(LockOnLaser))]
    [MessagePack.Union(3, typeof(ChainSlash))]
    [MessagePack.Union(4, typeof(Laser))]
    [MessagePack.Union(5, typeof(Rush))]
    [MessagePack.Union(6, typeof(SummonMinion))]
    [MessagePack.Union(7, typeof(GrabMove))]
    [MessagePack.Union(8, typeof(MpGain))]
    [MessagePack.Union(9, typeof(PushArea))]
    [MessagePack.Union(10, typeof(GiveShield))]
    [MessagePack.Union(11, typeof(TouchAddBuff))]
    [MessagePack.Union(12, typeof(Missile))]
    [MessagePack.Union(13, typeof(ShotMonster))]
    public abstract class SlingActionInfo : IntegerKeyData
    {
        public ActionTableType TableType;
        public DamageType DamageType;
        public bool IsMovingAction;
        /// <summary>
        /// RotateInfo and ClientInfo start as new instances; FreezeInfo has no initializer and
        /// starts null.
        /// </summary>
        public ActionRotateInfo RotateInfo = new ActionRotateInfo();
        public HitFreezeInfo FreezeInfo;
        public ActionClientInfo ClientInfo = new ActionClientInfo();
        public abstract int HitCount { get; }
        public virtual int HitCountUsingTooltip { get { return HitCount; } }
    }
}
