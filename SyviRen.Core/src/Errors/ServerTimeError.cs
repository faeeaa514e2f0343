/*
 * Error subtype that carries both the device's time and the server's time.
 */
using System;
using Communication.Galaxie.Model;

namespace SyviRen.Core.Errors
{
    public class ServerTimeError : Error
    {
        public DateTime DeviceTime { get; set; }

        public DateTime ServerTime { get; set; }
    }
}
