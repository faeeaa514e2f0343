/*
 * Converts a proto resource into the model Resource, using its name as Id, copying the version,
 * and appending each parsed image to the Images collection the model already holds.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class Resource
	{
		public virtual API.Model.Resource Parse(GResource proto)
		{
			var response = new API.Model.Resource {
				Id = proto.name,
				Version = proto.version
			};

			if (0 < proto.resource_images.Count) {
				var parser = new Image ();
				foreach (var image in proto.resource_images) {
					response.Images.Add (parser.Parse (image));
				}
			}
			return response;
		}
	}
}
