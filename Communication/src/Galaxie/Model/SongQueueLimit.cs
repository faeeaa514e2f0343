/*
 * Wraps one integer limit for the song queue as a data model.
 */
namespace Communication.Galaxie.Model
{
    public class SongQueueLimit : DataModel
    {
        public int Value
        {
            get;
            set;
        }
    }
}
