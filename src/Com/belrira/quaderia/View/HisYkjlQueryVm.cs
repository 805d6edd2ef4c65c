/*
 * Carries four query values; BatchId, YkNumber and ChannelNo are nullable so each can stay unset.
 */
using System;

namespace Com.belrira.quaderia.View
{
    public class HisYkjlQueryVm
    {
        public long? BatchId { get; set; }
        public Int32? YkNumber { get; set; }
        public string DjCode { get; set; }
        public Int32? ChannelNo { get; set; }
    }
}
