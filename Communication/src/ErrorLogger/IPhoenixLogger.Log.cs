/*
 * Declares logging of ILogInfo entries and setting session info; partial, so other parts may add
 * members.
 */
using Communication.ErrorLogger.ErrorLogs;
using MobileAPI.Model;

namespace Communication.ErrorLogger
{
    public partial interface IPhoenixLogger
    {
        void Log(ILogInfo logInfo);
        void SetSessionInfo(SessionInfo sessionInfo);
    }
    
}
