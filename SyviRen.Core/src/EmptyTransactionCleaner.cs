/*
 * Implements ITransactionCleaner with a CleanTransactions method that does nothing.
 */
namespace SyviRen.Core
{
    public class EmptyTransactionCleaner : ITransactionCleaner
    {
        public void CleanTransactions() { }
    }
}
