// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners: queues the writes of the
// wrapped listener and performs them on a background thread; Dispose writes what is still queued.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    public class AsynchronousTraceListenerWrapper : TraceListener
    {
        private readonly TraceListener _wrappedTraceListener;
        private readonly BlockingCollection<object[]> _requests;
        private readonly Thread _thread;

        public AsynchronousTraceListenerWrapper(TraceListener wrappedTraceListener, int bufferSize)
        {
            _wrappedTraceListener = wrappedTraceListener;
            _requests = new BlockingCollection<object[]>(bufferSize);
            _thread = new Thread(WriteRequests) { IsBackground = true, Name = "AsynchronousTraceListenerWrapper" };
            _thread.Start();
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            _requests.Add(new object[] { eventCache, source, eventType, id, data });
        }

        public override void Write(string message)
        {
            _requests.Add(new object[] { message });
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }

        private void WriteRequests()
        {
            foreach (var request in _requests.GetConsumingEnumerable())
            {
                try
                {
                    if (request.Length == 1)
                        _wrappedTraceListener.Write((string)request[0]);
                    else
                        _wrappedTraceListener.TraceData((TraceEventCache)request[0], (string)request[1], (TraceEventType)request[2], (int)request[3], request[4]);
                    _wrappedTraceListener.Flush();
                }
                catch (Exception ex)
                {
                    // A failing listener loses this entry only; the writer thread goes on.
                    Trace.TraceError("Asynchronous trace listener error: {0}", ex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _requests.CompleteAdding();
                _thread.Join();
                _wrappedTraceListener.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
