/*
 * Declares the outcome values of a flow and opens the disposable IFlow partial interface.
 */
using System;
using System.Threading.Tasks;

namespace SyviRen.Core.Navigation.Flow
{
    public enum FlowResult
    {
        None,
        Completed,
        Disposed,
        Cancelled
    }

    public partial interface IFlow : IDisposable
    {
    }
}
