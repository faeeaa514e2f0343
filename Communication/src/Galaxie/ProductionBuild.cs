/*
 * Holds a settable flag stating whether this is a production build.
 */
namespace Communication.Galaxie
{
    public class ProductionBuild : IProductionBuild
    {
        public bool IsProductionBuild { get; set; }
    }
}
