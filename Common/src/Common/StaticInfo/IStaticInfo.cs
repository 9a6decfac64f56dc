namespace Common.StaticInfo
{
    /// <summary>
    /// A table keyed by one value per row.
    /// </summary>
    public interface IStaticInfo
    {
        void Init(string resourcePath, bool isBinary, bool truncate, bool isReload);
    }

    /// <summary>
    /// A file that holds one object.
    /// </summary>
    public interface ISpecificInfo
    {
        void Init(string resourcePath, bool isBinary, bool isReload);
    }

    /// <summary>
    /// A table keyed by a composite key type.
    /// </summary>
    public interface IStaticTableInfo
    {
        void Init(string resourcePath, bool isBinary, bool truncate, bool isReload);
    }
}
