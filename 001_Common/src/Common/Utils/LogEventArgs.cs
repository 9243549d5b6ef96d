/*
 * Event data holding two strings, a trailer and a message, set by the constructor as public
 * fields.
 */
using System;
namespace QuizFaber.Common.Utils
{
	public class LogEventArgs : EventArgs
	{
        public string message;
        public string trailer;

        public LogEventArgs(string trailer, string message)
        {
            this.trailer = trailer;
            this.message = message;
        }
	}
}
