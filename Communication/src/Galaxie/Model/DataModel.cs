/*
 * Base class of the models, giving each an internal SessionId number.
 */
namespace Communication.Galaxie.Model
{
    public class DataModel
    {
        internal int SessionId
        {
            get;
            set;
        }
    }
}
