/*
 * Two log levels, Debug and Event, with default values zero and one.
 */
namespace MimeRia.Infrastructure.Library
{
  public enum LogLevel
  {
    Debug,
    Event
  }
}
