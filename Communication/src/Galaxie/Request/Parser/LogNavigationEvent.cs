/*
 * The stream is never read: every navigation event log call gets a new empty model.
 */
using System.IO;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class LogNavigationEvent : IParser
	{
		public DataModel Parse(Stream serializedProto)
		{
			return new DataModel();
		}
	}
}
