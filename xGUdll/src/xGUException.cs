/*
 * xGUException wraps a ServerMessage and uses its msg as Message. xGUInternalException carries
 * plain text, which xGUi rethrows unchanged.
 */
using System;

namespace xGUdll
{
    internal class xGUException : Exception
    {
        public ServerMessage message;

        public xGUException(ServerMessage _message)
            : base(_message.msg)
        {
            message = _message;
        }
    }

    internal class xGUInternalException : Exception
    {
        public string message;

        public xGUInternalException(string _message)
            : base(_message)
        {
            message = _message;
        }
    }
}
