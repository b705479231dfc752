/*
 * Exception whose Message returns exactly the text given to its constructor, since nothing is
 * passed to the base class.
 */
using System;

namespace VeldeRo.Models
{
    public class VenueGroupException : Exception
    {
        private string _message;

        public VenueGroupException(string message) : base()
        {
            _message = message;
        }

        public override string Message
        {
            get => _message;
        }
    }
}
