/*
 * Creates a client Image from a GImage, using the mapped data option as Id and wrapping the uri
 * string in a Uri.
 */
namespace Communication.Galaxie.Model.Parser
{
    using System;
    using com.cyrodor.galaxie.api.proto;
    using Request;

    internal class Image
    {
        public virtual Model.Image Parse(GImage proto)
        {
            // The Uri constructor throws when the string is null or not a valid absolute URI.
            var serverResponse = new Model.Image
            {
                Id = ProtobufUtil.ToGalaxieDataOption(proto.data_option),
                Uri = new Uri(proto.uri)
            };

            return serverResponse;
        }
    }
}
