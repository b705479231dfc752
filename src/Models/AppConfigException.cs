/*
 * Exception whose Message returns the string given to its constructor, held in its own field.
 */
using System;

namespace VeldeRo.Models
{
  public class AppConfigException : Exception
  {
    private string _message;

    public AppConfigException(string message)
    {
      _message = message;
    }

    public override string Message
    {
      get { return _message; }
    }
  }
}
