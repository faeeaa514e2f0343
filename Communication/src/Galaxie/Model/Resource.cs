/*
 * Holds a resource's id, version and images; Images is get-only and starts as an empty list, so
 * callers fill it in place.
 */
using System;
using System.Collections.Generic;

namespace Communication.Galaxie.Model
{
    public class Resource : DataModel
    {
        public string Id
        {
            get;
            set;
        }

        public IList<Image> Images
        {
            get;
        } = new List<Image>();

        public int Version
        {
            get;
            set;
        }
    }
}
