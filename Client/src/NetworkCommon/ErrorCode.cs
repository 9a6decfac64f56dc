namespace NetworkCommon
{
    /// <summary>
    /// Transport-level result of a server call.
    /// </summary>
    public enum ErrorCode
    {
        Ok,
        Fail
    }
}
