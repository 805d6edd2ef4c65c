/*
 * Device event carrying WeightModel, WeightYkNumber and a target item name,
 * WriteWeightFxYkItemName.
 */
using Com.Common;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    public class OpWeightRequestEvent : DeviceEvent
    {
        public int WeightModel{ set; get; }

        public int WeightYkNumber { set; get; }

        public string WriteWeightFxYkItemName { set; get; }
    }
}
