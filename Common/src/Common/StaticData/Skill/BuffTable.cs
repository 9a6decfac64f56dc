/*
 * Adds one float Value to the keys inherited from BuffKeyTable.
 */
using Common.Types;

namespace Common.StaticData.Skill
{
    public class BuffTable : BuffKeyTable
    {
        public float Value;
    }
}
