using Common.Types;

namespace Common.StaticData
{
    /// <summary>
    /// Key of a table row by id and level.
    /// </summary>
    public struct IntegerKeyType
    {
        public int Id;
        public int Level;

        public IntegerKeyType(int id, int level)
        {
            Id = id;
            Level = level;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", Id, Level);
        }
    }

    /// <summary>
    /// Key of an action parameter row by actor, action table and level.
    /// </summary>
    public struct ActionKeyType
    {
        public int ActorId;
        public ActionTableType TableType;
        public int Level;

        public ActionKeyType(int actorId, ActionTableType tableType, int level)
        {
            ActorId = actorId;
            TableType = tableType;
            Level = level;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", ActorId, TableType, Level);
        }
    }

    /// <summary>
    /// Key of a skill parameter row by skill, parameter and level.
    /// </summary>
    public struct SkillKeyType
    {
        public int SkillId;
        public SkillParamType ParamType;
        public int Level;

        public SkillKeyType(int skillId, SkillParamType paramType, int level)
        {
            SkillId = skillId;
            ParamType = paramType;
            Level = level;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", SkillId, ParamType, Level);
        }
    }

    /// <summary>
    /// Key of a buff parameter row by buff and level.
    /// </summary>
    public struct BuffKeyType
    {
        public string BuffId;
        public int Level;

        public BuffKeyType(string buffId, int level)
        {
            BuffId = buffId;
            Level = level;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", BuffId, Level);
        }
    }
}
