/*
 * Forwards weight requests to the shared OpWeight worker, silently dropping them while sorting is
 * stopped or the database connection flag is false.
 */
using Com.Common;
using Com.belrira.quaderia.Device;

namespace Com.belrira.quaderia.Handler
{
    public class OpWeightHandler : IEventHandler<OpWeightRequestEvent>
    {
        public void Handle(OpWeightRequestEvent evt)
        {
            //已关闭分选操作
            if (!SortDevice.Instance.IsStartSort)
            {
                return;
            }

            //数据库连接中断
            if (!SortDevice.Instance.DbConnection)
            {
                return;
            }

            CommonHelper.CreateSingleInstance<ThreadManager>().OpWeight.ChangeState(evt);
        }
    }
}
