/*
 * Play-log strategy that reports a song to the server only when its play is finished: OnLogStop
 * sends the item through the log query as a one-item array, while OnLogStart and Cancel do
 * nothing.
 */
using System;
using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;

namespace SyviRen.Core.Logging
{
    public class LogToServerStrategy : Play.ILogPlayStrategy
    {
        private readonly ILogQuery logQuery;

        public LogToServerStrategy(ILogQuery logQuery)
        {
            this.logQuery = logQuery ?? throw new ArgumentNullException(nameof(logQuery));
        }

        public void Cancel(LogPlayItem item)
        {

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        public void OnLogStart(LogPlayItem item)
        {

        }

        public void OnLogStop(LogPlayItem item)
        {
            logQuery.LogPlay(new[] { item });
        }

        protected virtual void Dispose(bool disposing)
        {

        }
    }
}
