/*
 * Captures an exception's message and stack trace with a local timestamp for XML output; the stack
 * trace becomes the element's text.
 */
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public class CrashHolder
  {
    public CrashHolder()
    {
    }

    public CrashHolder(Exception exception)
      : this()
    {
      Message = exception.Message;
      StackTrace = exception.StackTrace;
      // The time is kept only as text, to the minute, in day-month-year order.
      DateTime = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm");
    }

    [XmlAttribute]
    public string Message { get; set; }

    [XmlText]
    public string StackTrace { get; set; }

    [XmlAttribute]
    public string DateTime { get; set; }
  }
}
