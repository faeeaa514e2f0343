/*
 * Exception that carries an Error model object; its message is the default one.
 */
using System;
using Communication.Galaxie.Model;

namespace Communication.Exceptions
{
    public class GalaxieRequestException : Exception
    {
        public GalaxieRequestException(Error error)
        {
            Error = error;
        }

        public Error Error { get; }
    }
}
