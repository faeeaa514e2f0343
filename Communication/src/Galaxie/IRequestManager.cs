/*
 * Internal contract for queuing requests that resolve with a DataModel, ending the session, and
 * cancelling queued work by SequentialType.
 */
using System;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request;
using Cyrodor.UI.Core.API.Utils;

namespace Communication.Galaxie
{
	interface IRequestManager
	{
		event EventHandler OnSessionLogOff;

		Promise<DataModel, Error> QueueRequest (BaseRequest request);
		void LogOffSession ();
		void CancelSequence (SequentialType type);
	}
}
