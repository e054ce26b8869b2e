/*
 * Contract for an item that renders itself as one log line.
 */
namespace IxleRio.Module.Log
{
    public interface ILoggerItem
    {
        string GetLogLine();
    }
}
