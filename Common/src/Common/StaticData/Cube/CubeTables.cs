using Common.Types;

namespace Common.StaticData.Cube
{
    /// <summary>
    /// Cube crafting UI by cube grade.
    /// </summary>
    public class CubeUIInfo : IKeyData<ConsumeGrade>
    {
        public ConsumeGrade Grade;
        public LocalizedText Name;
        ConsumeGrade IKeyData<ConsumeGrade>.Key { get { return Grade; } }
    }

    /// <summary>
    /// Text shown for each cube opening.
    /// </summary>
    public class DisplayInfo : IntegerKeyData
    {
        public LocalizedText Description;
    }

    public class MakeCubeInfo { }
    public class FixedCubeInfo { }
}
