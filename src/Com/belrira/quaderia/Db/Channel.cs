/*
 * Holds one st_channel row; ChannelDao.Map keys these rows by ChannelNo.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 烟道（st_channel）
    /// </summary>
    public class Channel
    {
        public long Id { get; set; }

        public int ChannelNo { get; set; }

        public string ChannelName { get; set; }

        public int MaxCacheCount { get; set; }

        public int State { get; set; }
    }
}
