/*
 * Receipt results with explicit values 0 and 1, so ValidNoSessionModification is the default.
 */
namespace Communication.Galaxie
{
	public enum ReceiptStatus
	{
		ValidNoSessionModification = 0,
		Valid = 1,
	}
}
