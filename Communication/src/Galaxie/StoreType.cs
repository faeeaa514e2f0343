/*
 * Stores that can be passed to IQueries.GetStoreAccount; AppStore is the zero default.
 */
using MobileAPI.CyrodorPlayerService;

namespace Communication.Galaxie
{
	public enum StoreType
	{
		AppStore,
		PlayStore,
		Recurly
	}
}
