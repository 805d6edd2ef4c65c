/*
 * Holds one channel's number, name, maximum cache count and state as plain settable properties.
 */
namespace Com.belrira.quaderia.View
{
    public class ChannelQueryVm
    {
        public long Id { get; set; }
        public int ChannelNo { get; set; }

        public string ChannelName { get; set; }

        public int MaxCacheCount { get; set; }
        public string State { get; set; }
    }
}
