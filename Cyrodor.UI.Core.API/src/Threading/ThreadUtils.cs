/*
 * Creates a Task<T> for a function and starts it on the current task scheduler, returning the
 * running task.
 */
using System;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Threading
{
	public static class ThreadUtils
		{
		public static Task<T> CreateSimpleTask<T>(Func<T> function) where T : class
		{
			// The class constraint limits T to reference types.
			var task = new Task<T>(function);
			task.Start();
			return task;
		}
	}
}
