using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	/// <summary>
	/// Holds no members; nothing in this class parses.
	/// </summary>
	internal class ErrorParser
	{
	}
}
