/*
 * Converts a server resource into a client Resource with its name as Id, its version, and each
 * attached image parsed by the Image parser in order.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    internal class Resource
    {
        public virtual Model.Resource Parse(GResource proto)
        {
            var resource = new Model.Resource
            {
                Id = proto.name,
                Version = proto.version
            };

            // The count check only skips creating the image parser; with no images, Images stays
            // as the model initialised it.
            if (0 < proto.resource_images.Count)
            {
                var imageParser = new Model.Parser.Image();
                foreach (GImage image in proto.resource_images)
                {
                    resource.Images.Add(imageParser.Parse(image));
                }
            }

            return resource;
        }
    }
}
