/*
 * Exception carrying a caller-supplied message, which the overridden Message property returns
 * unchanged instead of the base class text.
 */
using System;

namespace VeldeRo.Models
{
    public class WebTicketException : Exception
    {
        private string _message;

        public WebTicketException(string message) : base()
        {
            _message = message;
        }

        public override string Message
        {
            get {
                return _message;
            }
        
        }
    }
}
