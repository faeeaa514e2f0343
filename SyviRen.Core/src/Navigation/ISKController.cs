/*
 * Extends IController with a settable list of log event items holding navigation info.
 */
using System.Collections.Generic;
using SyviRen.Core.Logging;
using Cyrodor.UI.Core.API.Controller;

namespace SyviRen.Core.Navigation
{
    public interface ISKController : IController
    {
        List<ILogEventItem> NavigationInfo { get; set; }
    }
}
