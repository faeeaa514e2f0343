/*
 * Base for login variants, each writing its own credentials into a LoginRequest through FillProto.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
	internal abstract class LogOnParameter
	{
		public abstract void FillProto(ref LoginRequest proto);
	}
}
