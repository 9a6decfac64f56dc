namespace Common.StaticInfo
{
    /// <summary>
    /// One object read from one file; Get gives null until Init has run.
    /// </summary>
    public class SpecificInfo<T> : ISpecificInfo
    {
        private readonly string _fileName;
        private T _info;
        private bool _isLoaded;

        public SpecificInfo(string fileName)
        {
            _fileName = fileName;
        }

        public void Init(string resourcePath, bool isBinary, bool isReload)
        {
            if (_isLoaded && !isReload)
                return;

            _info = StaticInfoFile.Load<T>(resourcePath, _fileName, isBinary);
            _isLoaded = true;
        }

        public T Get()
        {
            return _info;
        }
    }
}
