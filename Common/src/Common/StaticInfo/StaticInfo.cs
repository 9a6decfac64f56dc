using System.Collections.Generic;
using Common.StaticData;

namespace Common.StaticInfo
{
    /// <summary>
    /// Rows of one file, keyed by each row's key. Without isReload a loaded table stays as it is;
    /// truncate empties it before the rows are read, otherwise they are merged in.
    /// </summary>
    public class StaticInfo<K, V> : IStaticInfo where V : IKeyData<K>
    {
        private readonly string _fileName;
        private readonly Dictionary<K, V> _infos = new Dictionary<K, V>();
        private bool _isLoaded;

        public StaticInfo(string fileName)
        {
            _fileName = fileName;
        }

        public void Init(string resourcePath, bool isBinary, bool truncate, bool isReload)
        {
            if (_isLoaded && !isReload)
                return;

            if (truncate)
                _infos.Clear();

            foreach (var info in StaticInfoFile.Load<List<V>>(resourcePath, _fileName, isBinary))
                _infos[info.Key] = info;

            _isLoaded = true;
        }

        public V this[K key]
        {
            get { return Get(key); }
        }

        public bool Exist(K key)
        {
            return _infos.ContainsKey(key);
        }

        public V Get(K key)
        {
            V info;
            if (!_infos.TryGetValue(key, out info))
                throw new StaticInfoNotFoundException<V>(key.ToString());

            return info;
        }
    }
}
