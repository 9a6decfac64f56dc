using System.Collections.Generic;
using System.Xml.Serialization;
using Common.Types;

namespace Common.StaticData.Mission
{
    /// <summary>
    /// A tutorial mission: steps run in order, each clearing when its conditions do.
    /// </summary>
    public class MissionInfo : IntegerKeyData
    {
        [XmlElement("Step")]
        public List<MissionStepInfo> Steps = new List<MissionStepInfo>();
    }

    public class MissionStepInfo
    {
        [XmlElement("Condition")]
        public List<ConditionInfo> Conditions = new List<ConditionInfo>();
    }

    /// <summary>
    /// A condition class of Mission.Conditions, by name, with its parameters.
    /// </summary>
    public class ConditionInfo
    {
        [XmlAttribute]
        public string Name;

        [XmlElement("Param")]
        public List<ConditionParam> Params = new List<ConditionParam>();
    }

    public class ConditionParam
    {
        [XmlAttribute]
        public ConditionParamType Type;

        [XmlAttribute]
        public string Value;
    }
}
