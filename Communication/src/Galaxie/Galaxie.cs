/*
 * Declares a sealed class with no members; it cannot be inherited.
 */
namespace Communication.Galaxie
{
    public sealed class Galaxie
    {
    }
}
