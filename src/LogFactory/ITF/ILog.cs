using System;

namespace MovieMaker.LogFactory.ITF
{
    /// <summary>
    /// The program's logger; the caller hands in its own implementation.
    /// </summary>
    public interface ILog
    {
        void Log(LogType logType, string message, Exception err);
    }
}
