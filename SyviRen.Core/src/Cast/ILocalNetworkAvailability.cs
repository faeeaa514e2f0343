/*
 * Checks local network availability asynchronously and gives true or false through a task.
 */
using System.Threading.Tasks;

namespace SyviRen.Core.Cast
{
	public interface ILocalNetworkAvailability
	{
		Task<bool> Check ();
	}
}
