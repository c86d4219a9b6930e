/*
 * Event data for a failure, carrying a message and a socket error code; both are optional and
 * default to null and 0.
 */
using System;

namespace Renmevik.Drivers
{
    public class ErrorOccurredEventArgs : EventArgs
    {
        private readonly int socketErrorCode;
        private readonly string message;

        public int SocketErrorCode
        {
            get => socketErrorCode;
        }

        public string Message
        {
            get => message;
        }

        /// <summary>
        /// Both arguments can be left out, so a caller can report a message without a socket code,
        /// or a code without a message.
        /// </summary>
        public ErrorOccurredEventArgs(string message = null, int socketErrorCode = 0)
        {
            this.message = message;
            this.socketErrorCode = socketErrorCode;
        }
    }
}
