using System;

namespace Common.Logic
{
    /// <summary>
    /// Engine-free position or offset used by the data rows.
    /// </summary>
    [Serializable]
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
    }
}
