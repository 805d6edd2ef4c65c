// Stand-in for the maker's Com.Toolkit.ThreadEx (not served by any registry): one worker thread per
// process object that hands queued items, in order, to OnStateChanged, plus the PLC write events
// the workers raise.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Com.Toolkit.ThreadEx
{
    public class TransferValueEvent<T>
    {
        public T Obj { get; set; }

        public bool IsComplete { get; set; }
    }

    public delegate bool WritePlcDataHandler(int plcIndex, string itemName, int[] data);

    public delegate bool WriteTPlcDataHandler(int plcIndex, string itemName, object data);

    public abstract class SyncSimpleProcess<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private Thread _thread;

        public event WritePlcDataHandler OnWritePlcData;

        public event WriteTPlcDataHandler OnWriteTPlcData;

        public string Name { get; private set; }

        /// <summary>Items queued and not yet taken by the worker.</summary>
        public int Count
        {
            get { lock (_queue) { return _queue.Count; } }
        }

        /// <summary>Starts the worker thread; a second call does nothing.</summary>
        public void Register(string name)
        {
            if (_thread != null)
            {
                return;
            }
            Name = name;
            _thread = new Thread(Work) { IsBackground = true, Name = name };
            _thread.Start();
        }

        public void ChangeState(T obj)
        {
            lock (_queue)
            {
                _queue.Enqueue(obj);
                Monitor.Pulse(_queue);
            }
        }

        protected abstract void OnStateChanged(TransferValueEvent<T> eventArgs);

        protected bool WritePlcData(int plcIndex, string itemName, params int[] data)
        {
            var handler = OnWritePlcData;
            return handler != null && handler(plcIndex, itemName, data);
        }

        protected bool WriteTPlcData(int plcIndex, string itemName, object data)
        {
            var handler = OnWriteTPlcData;
            return handler != null && handler(plcIndex, itemName, data);
        }

        private void Work()
        {
            while (true)
            {
                T obj;
                lock (_queue)
                {
                    while (_queue.Count == 0)
                    {
                        Monitor.Wait(_queue);
                    }
                    obj = _queue.Dequeue();
                }
                try
                {
                    OnStateChanged(new TransferValueEvent<T> { Obj = obj });
                }
                catch (Exception ex)
                {
                    Com.Common.LogHelper.Error($"{Name}处理异常，{ex.Message}");
                }
            }
        }
    }
}
