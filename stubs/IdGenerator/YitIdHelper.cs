// Stand-in for Yitter.IdGenerator (not served by the registry here): unique, increasing long ids
// made of the milliseconds since 2020 and a sequence within the millisecond.
using System;

namespace Yitter.IdGenerator
{
    public static class YitIdHelper
    {
        private static readonly DateTime _epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly object _lock = new object();
        private static long _last;

        public static long NextId()
        {
            lock (_lock)
            {
                long id = (long)(DateTime.UtcNow - _epoch).TotalMilliseconds << 12;
                _last = id > _last ? id : _last + 1;
                return _last;
            }
        }
    }
}
