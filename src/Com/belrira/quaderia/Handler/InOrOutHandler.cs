/*
 * Passes an in/out event to the shared InOrOut worker, but drops it while that worker's Count is
 * above zero.
 */
using Com.Common;
using Com.belrira.quaderia.Device;

namespace Com.belrira.quaderia.Handler
{
    public class InOrOutHandler : IEventHandler<InOrOutEvent>
    {
        public void Handle(InOrOutEvent evt)
        {
            ThreadManager manager = CommonHelper.CreateSingleInstance<ThreadManager>();

            //没有处理完业务，不读取rfid
            if (manager.InOrOut.Count > 0)
            {
                return;
            }

            manager.InOrOut.ChangeState(evt);
        }
    }
}
