/*
 * Hands every received box-record event to the shared ReceiveYkjl worker without filtering.
 */
using Com.Common;
using Com.belrira.quaderia.Device;

namespace Com.belrira.quaderia.Handler
{
    public class ReceiveYkjlHandler : IEventHandler<D_YkjlEvent>
    {
        public void Handle(D_YkjlEvent evt)
        {
            CommonHelper.CreateSingleInstance<ThreadManager>().ReceiveYkjl.ChangeState(evt);
        }
    }
}
