/*
 * Provides Initialize, which takes a service provider and has an empty body.
 */
using System;

namespace SyviRen.Core.API
{
	public class SKCore
	{

		public void Initialize( IServiceProvider serviceProvider )
		{
		}
		
	}
}
