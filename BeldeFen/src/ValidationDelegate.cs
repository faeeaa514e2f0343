using System.Threading.Tasks;

namespace BeldeFen
{
    /// <summary>
    /// Checks a store receipt with the server. The product is null when a restore has none at hand.
    /// </summary>
    public delegate Task<ValidationResult> ValidationDelegate(IProduct product, string signedData, string signature);
}
