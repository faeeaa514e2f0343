/*
 * Builds a ServerInfo from the answer: the version, the environment name, and the server's current
 * time parsed from text.
 */
using System;
using System.Globalization;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetServerInfo : ProtoParser<GetServerInfoResponse>
	{
		protected override DataModel Parse(GetServerInfoResponse response)
		{
			// date_time must match yyyy-MM-ddTHH:mm:sszzz exactly, with an offset such as +01:00;
			// any other form makes ParseExact throw FormatException.
			ServerInfo info = new ServerInfo
			{
				Version = response.version,
				Name = response.environment_name,
				ServerNow = DateTime.ParseExact(response.date_time, "yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture)
			};
			return info;
		}
	}
}
