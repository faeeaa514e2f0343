/*
 * Carries a model Error as an exception; no message reaches the base, so Message stays the
 * default.
 */
using SyviRen.Communication.API.Model;
using System;

namespace SyviRen.Communication.API.Exception
{
    public class GalaxieRequestException : System.Exception
    {
        public GalaxieRequestException(global::SyviRen.Communication.API.Model.Error error)
        {
            Error = error;
        }

        public Error Error { get; }
    }
}
