using System;

namespace Communication.Galaxie.Model
{
    /// <summary>
    /// Server info retrieved from the galaxie "info" URL.
    /// </summary>
    public class ServerInfo : DataModel
    {
        /// <summary>
        /// The name of the server.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Server local datetime (GMT+0)
        /// </summary>
        public DateTime ServerNow
        {
            get;
            set;
        }

        /// <summary>
        /// The version of the server!
        /// </summary>
        public string Version
        {
            get;
            set;
        }
    }
}
