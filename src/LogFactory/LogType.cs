/*
 * Severity levels passed to ILog.Log; Fatal is the only one.
 */
namespace MovieMaker.LogFactory
{
    public enum LogType
    {
        Fatal
    }
}
