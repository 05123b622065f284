/*
 * Lets a type publish log messages as plain strings through its OnLog event.
 */
namespace ObsaLor.Logger
{
    public delegate void LogHandler(string logMsg);
    public interface ILogable
    {
        event LogHandler OnLog;
    }
}
