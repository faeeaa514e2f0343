/*
 * Base data contract that the models derive from, holding only an assembly-internal session id.
 */
using System.Runtime.Serialization;

namespace SyviRen.Communication.API.Model
{
	[DataContract(Name = "DataModel", Namespace = "SyviRen.Communication.API.Model")]
	public class DataModel
	{
		#region Properties

		internal int SessionId { get; set; }

		#endregion
	}
}
