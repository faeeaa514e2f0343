/*
 * Sends the same LoginRefresh payload but schedules it under SequentialType.PrioritySession.
 */
namespace Communication.Galaxie.Request.Implementation
{
    internal class PriorityLoginRefresh : LoginRefresh
    {
        public override SequentialType SequentialType => SequentialType.PrioritySession;
    }
}
