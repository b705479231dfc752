/*
 * Exception whose Message returns the text passed to its constructor in place of the base class's
 * default message.
 */
using System;

namespace VeldeRo.Models
{
    public class VenueException : Exception
    {
        private string _message;

        public VenueException(string message) : base()
        {
            _message = message;
        }

        public override string Message
        {
            get => _message;
        }
    }
}
