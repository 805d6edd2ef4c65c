/*
 * On each device-specific query, copies WeightYkNumber into the YkOpWeight view model and, when it
 * is non-zero, publishes an OpWeightRequestEvent. The event carries this device's Code,
 * WeightModel, WeightYkNumber and WriteWeightFxYkItemName.
 */
using Com.Common;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{  /// <summary>
   /// 称重设备
   /// </summary>
    public class OpWeightDevice : PlcDevice
    {
        [XmlFiled]
        public string WriteWeightFxYkItemName { get; set; }
        [PlcFiled]
        public int WeightYkNumber { get; set; }
        [PlcFiled]
        public int WeightModel { get; set; }
        
        
        
        public string CurWeight { get; set; }


        public YkOpWeightVm YkOpWeight { get; set; }

        public OpWeightDevice():base()
        {
        
            YkOpWeight = new YkOpWeightVm();
        }

        protected override void DoDeviceSpecialQuery()
        {
          
            YkOpWeight.YkNumber = WeightYkNumber;
            // A WeightYkNumber of 0 means no box is present, so no request is published, although
            // the view model still receives the 0.
            if (WeightYkNumber > 0)//检测到烟框，发出称量请求
            {
               EventBus.Instance.Publish(new OpWeightRequestEvent()
               {
                    DeviceCode = this.Code,
                    WeightModel = this.WeightModel,
                    WeightYkNumber = this.WeightYkNumber,
                    WriteWeightFxYkItemName =this.WriteWeightFxYkItemName
                });
            }
        }
    }
}
