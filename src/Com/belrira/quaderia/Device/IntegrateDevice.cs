/*
 * Base for a device that polls in its own background task through an IPlcTool chosen by
 * ToolFactory at construction. The constructor only creates the task with DoQuery as its body, and
 * StartDeviceQuery starts it. Subclasses put their polling loop in DoQuery. queryInterval defaults
 * to 250 and can only be changed through the write-only QueryInterval. isQueryFinish starts true
 * and is exposed read-only as QueryFinish.
 */
using Com.Common;
using System;
using System.Threading.Tasks;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    public class IntegrateDevice
    {
        private IPlcTool _plcTool;
        protected int queryInterval = 250;
        protected Task queryTask;
        protected bool isQueryFinish = true;
        public IPlcTool PlcTool
        {
            get
            {
                return _plcTool;
            }
        }

       

        public int QueryInterval
        {
            set
            {
                queryInterval = value;
            }
        }

        public bool IsCanQuery
        { get; set; }

        public bool QueryFinish
        {
            get
            {
                return isQueryFinish;
            }
        }

        public IntegrateDevice()
        {
            _plcTool = ToolFactory.CreatePlcTool();
            queryTask = new Task(DoQuery);
        }

       public void StartDeviceQuery()
        {
            // A task can be started only once; later calls find it no longer Created and do
            // nothing rather than throwing.
            if (queryTask.Status== TaskStatus.Created)
            {
                queryTask.Start();
            }
        }

        protected virtual void  DoQuery(){ }

        /// <summary>
        /// Copies plcdata[beginIndex .. beginIndex+dataLength-1]. For example, 5 and 2 copy
        /// plcdata[5] and [6] into readdata[0] and [1]. A null plcdata gives dataLength zeros, and
        /// a slice past the end throws to the caller.
        /// </summary>
        protected int[] GetPlcData(int[] plcdata, int beginIndex, int dataLength)
        {
            int[] readdata = new int[dataLength];
            try
            {
                if (plcdata!=null)
                {
                    for (int i = beginIndex; i < beginIndex + dataLength; i++)
                    {
                        readdata[i - beginIndex] = plcdata[i];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return readdata;
        }
       
    }
}
