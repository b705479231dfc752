/*
 * Exception carrying a message and optionally an inner exception; Message returns the stored
 * string, whichever constructor ran.
 */
using System;

namespace VeldeRo.Models
{
  public class CartException : Exception
  {
    private string _message;

    public CartException(string message, Exception innerException)
    : base(message, innerException)
    {
      _message = message;
    }

    public CartException(string message)
    {
      _message = message;
    }

    public override string Message
    {
      get { return _message; }
    }
  }
}
