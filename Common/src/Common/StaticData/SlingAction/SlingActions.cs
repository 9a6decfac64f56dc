/*
 * Twelve SlingActionInfo subclasses, and each one overrides only HitCount, returning a constant.
 * Eight of them return 1; SummonMinion, MpGain, GiveShield and TouchAddBuff return 0.
 */
namespace Common.StaticData.SlingAction
{
    // Sling actions whose data the client holds; each counts its direct hit, or none where it
    // does not strike.
    public class Slash : SlingActionInfo
    {
        /// <summary>
        /// The count is fixed per class and is not read from the data files, so changing a kind's
        /// count means editing its override.
        /// </summary>
        public override int HitCount { get { return 1; } }
    }

    public class Bomb : SlingActionInfo
    {
        public override int HitCount { get { return 1; } }
    }

    public class LockOnLaser : SlingActionInfo
    {
        public override int HitCount { get { return 1; } }
    }

    public class ChainSlash : SlingActionInfo
    {
        public override int HitCount { get { return 1; } }
    }

    public class Laser : SlingActionInfo
    {
        public override int HitCount { get { return 1; } }
    }

    public class Rush : SlingActionInfo
    {
        public override int HitCount { get { return 1; } }
    }

    public class GrabMove : SlingActionInfo
    {
        public override int HitCount { get { return 1; } }
    }

    /// <summary>
    /// PushArea counts one hit like the striking kinds, even though it pushes.
    /// </summary>
    public class PushArea : SlingActionInfo
    {
        public override int HitCount { get { return 1; } }
    }

    /// <summary>
    /// From here on each kind returns 0, so a caller that sums HitCount adds nothing for these
    /// four.
    /// </summary>
    public class SummonMinion : SlingActionInfo
    {
        public override int HitCount { get { return 0; } }
    }

    public class MpGain : SlingActionInfo
    {
        public override int HitCount { get { return 0; } }
    }

    public class GiveShield : SlingActionInfo
    {
        public override int HitCount { get { return 0; } }
    }

    public class TouchAddBuff : SlingActionInfo
    {
        public override int HitCount { get { return 0; } }
    }

}
