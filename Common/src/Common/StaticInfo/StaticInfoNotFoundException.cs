/*
 * Thrown when static data of type T has no entry for a key. Constructing one also logs its message
 * at Fatal level.
 */
using System;
using NLog;

namespace Common.StaticInfo
{
    public class StaticInfoNotFoundException<T> : Exception
    {
        private Logger _logger = LogManager.GetCurrentClassLogger();

        public StaticInfoNotFoundException(string key)
            : base("Type : " + typeof(T) + " not found with key [" + key + "]")
        {
            _logger.Fatal(Message);
        }
    }
}
