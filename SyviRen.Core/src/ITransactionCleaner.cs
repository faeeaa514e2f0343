using System.Collections.Immutable;
using BeldeFen;
using Cyrodor.UI.Core.API.Utils;
using Communication.Galaxie;
using Communication.Galaxie.Model;

namespace SyviRen.Core
{
	/// <summary>
	/// Transaction cleaner.
	/// Get all transections, if it is marked as canceled, it resets it
	/// to purchase.
	/// </summary>
	public interface ITransactionCleaner
	{
		/// <summary>
		/// Implementations are expected to reset every transaction marked as canceled back to
		/// purchase, per the summary above.
		/// </summary>
		void CleanTransactions ();
	}
}
