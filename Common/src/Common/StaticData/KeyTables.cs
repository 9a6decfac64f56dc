using Common.Types;

namespace Common.StaticData
{
    /// <summary>
    /// A skill parameter row, keyed by (SkillId, ParamType, Level).
    /// </summary>
    public abstract class SkillParamKeyTable : IKeyData<SkillKeyType>
    {
        public int SkillId;
        public SkillParamType ParamType;
        public int Level;

        SkillKeyType IKeyData<SkillKeyType>.Key
        {
            get { return new SkillKeyType(SkillId, ParamType, Level); }
        }
    }

    /// <summary>
    /// A buff parameter row, keyed by (BuffId, Level).
    /// </summary>
    public abstract class BuffKeyTable : IKeyData<BuffKeyType>
    {
        public string BuffId;
        public int Level;

        BuffKeyType IKeyData<BuffKeyType>.Key
        {
            get { return new BuffKeyType(BuffId, Level); }
        }
    }
}
