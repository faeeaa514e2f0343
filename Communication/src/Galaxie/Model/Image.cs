/*
 * Pairs an image Id, of type DataOption, with its Uri.
 */
using System;

namespace Communication.Galaxie.Model
{
    public class Image : DataModel
    {
        public DataOption Id
        {
            get;
            set;
        }

        public Uri Uri
        {
            get;
            set;
        }
    }
}
