namespace Common.StaticData
{
    /// <summary>
    /// A row that gives the key it is stored under.
    /// </summary>
    public interface IKeyData<K>
    {
        K Key { get; }
    }
}
