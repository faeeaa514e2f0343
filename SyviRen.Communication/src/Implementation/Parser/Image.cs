/*
 * Builds the model Image from a proto image by mapping its data option and constructing a Uri,
 * which throws on a null or malformed URI string.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class Image
	{
		public virtual API.Model.Image Parse(GImage proto)
		{
			return new API.Model.Image {
				Id = proto.data_option.ToGalaxieDataOption(),
				Uri = new Uri(proto.uri)
			};
		}
	}
}
