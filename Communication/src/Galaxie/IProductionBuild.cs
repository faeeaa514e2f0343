/*
 * Reports through one read-only flag whether this is a production build.
 */
namespace Communication.Galaxie
{
	public interface IProductionBuild
	{
		bool IsProductionBuild { get; }
	}
}
