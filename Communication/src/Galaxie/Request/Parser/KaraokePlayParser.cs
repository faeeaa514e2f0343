/*
 * Turns a karaoke play answer into a KaraokePlayInfo: the mix type and theme given and those
 * requested, the available choices, asset access, the song ID and the link and duration to play.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokePlayParser : ProtoParser<KaraokePlayResponse>
	{
		protected override DataModel Parse(KaraokePlayResponse response)
		{
			KaraokePlayInfo description = new KaraokePlayInfo();
			// Optional fields are converted only when the server marked them specified; otherwise
			// the model keeps its defaults.
			if (response.mix_typeSpecified)
			{
				description.MixType = ProtobufUtil.ToKaraokeMixType(response.mix_type);
			}
			if (response.requested_mix_typeSpecified)
			{
				description.MixTypeRequested = ProtobufUtil.ToKaraokeMixType(response.requested_mix_type);
			}
			if (response.themeSpecified)
			{
				description.ThemeType = ProtobufUtil.ToKaraokThemeType(response.theme);
			}
			if (response.requested_themeSpecified)
			{
				description.ThemeTypeRequested = ProtobufUtil.ToKaraokThemeType(response.requested_theme);
			}
			// Available mixes and themes are converted one by one and keep response order.
			foreach (GKaraokeMixType.Enum mix in response.available_mix)
			{
				description.AvailableMix.Add(ProtobufUtil.ToKaraokeMixType(mix));
			}
			foreach (GKaraokeThemeType.Enum theme in response.available_theme)
			{
				description.AvailableTheme.Add(ProtobufUtil.ToKaraokThemeType(theme));
			}
			if (response.asset_accessSpecified)
			{
				description.AssetAccess = ProtobufUtil.ToKaraokeAssetAccess(response.asset_access);
			}
			// The song ID and play link are copied without any specified check; play_link must be
			// present in the response.
			description.SongId = response.requested_karaoke_id;
			description.DurationInSec = response.play_link.duration_sec;
			description.PlayLink = response.play_link.link;
			return description;
		}
	}
}
