// Stand-in for the SocketIOClient library (SocketIO4Net API): the error event arguments its socket raises.
using System;

namespace SocketIOClient
{
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message, Exception exception = null) { Message = message; Exception = exception; }
        public string Message { get; private set; }
        public Exception Exception { get; private set; }
    }
}
