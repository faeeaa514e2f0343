/*
 * Defines item kinds, a product enum and a base item interface holding an id, name and type. The
 * list-item interface adds two images and a gradient, and maps them through Newtonsoft.Json
 * attributes to hyphenated JSON names, with a custom converter for the gradient.
 */
using MobileAPI.CyrodorPlayerService;
using Newtonsoft.Json;
using Cyrodor.UI.Core.API.Graphic;

namespace Communication.Galaxie
{
	public enum SKItemType
	{
		KaraokeSong,
		CustomItem,
		EmptyItem,
	}

	public enum SKProduct
	{
		KARAOKE,
	}

	public interface ISKItem
	{
		string ID { get; set; }
		string Name { get; set; }
		SKItemType Type { get; set; }
	}

	public interface ISKListItem : ISKItem
	{
		[JsonProperty(PropertyName = "header-image")]
		string HeaderImage { get; set; }
		[JsonProperty(PropertyName = "home-image")]
		string HomeImage { get; set; }
		[JsonProperty(PropertyName = "gradient", ItemConverterType = typeof (CyrodorJsonConverter<GradientInfo>), NullValueHandling = NullValueHandling.Ignore)]
		GradientInfo Gradient { get; set; }
	}
}
