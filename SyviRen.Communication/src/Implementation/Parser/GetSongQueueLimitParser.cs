/*
 * Declares an internal IParser implementation with no members defined in it.
 */
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Parser
{
  internal class GetSongQueueLimitParser : IParser
  {
  }
}
