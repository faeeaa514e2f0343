/*
 * Contract for reporting an Error and for subscribing to reported errors.
 */
using System;

using Communication.Galaxie.Model;

namespace SyviRen.Core.API
{
	public interface IErrorNotifier
	{
		void NotifyError( Error error );


		event Action<Error> OnError;
	}
}
