/*
 * Converts values between the client's model enums and option objects and the generated protobuf
 * types of the galaxie API, and renders any IExtensible protobuf message as an indented,
 * human-readable text tree. Almost every conversion is one switch that maps each named member to
 * its counterpart and sends anything unlisted to a fixed fallback member, so an unknown or
 * out-of-range enum value never throws. Methods named ToGalaxie..., ToKaraoke... or ToSK... read
 * wire values into the model; methods named ToProto... go the other way. Most members are static.
 * ToProtoParam and ToProtoQuery need an instance, because they stamp the client time from the
 * provider given to the constructor. Several converters are virtual, and ToProtoParam and
 * ToProtoQuery call them through this, so an override in a subclass changes what those builders
 * send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using global::SyviRen.Communication.API.Model;
using global::SyviRen.Communication.API;
using global::SyviRen.Communication.API.Parameters;
using global::Cyrodor.UI.Core.API.Utils.Time;
using ProtoBuf;

namespace SyviRen.Communication.Implementation.Request
{
	/// <summary>
	/// Its only state is the time provider, which only ToProtoParam reads. The static members can
	/// be called without an instance. Instance methods such as ToKaraokeAssetAccess or
	/// ToProtoMixType use no state, but still need an object built with a non-null provider.
	/// </summary>
	internal class ProtobufUtilImpl
	{
		/// <summary>
		/// Starts the recursive dump with an empty indent, so the outermost header and braces sit
		/// at column zero. The returned text always begins with a CRLF, because the worker seeds
		/// its builder with one. A null protoData throws a NullReferenceException when the worker
		/// calls GetType on it.
		/// </summary>
		static public string ToStringFormat(IExtensible protoData)
		{
			return ToStringFormat(protoData, "");
		}

		/// <summary>
		/// Recursive worker. depthLevelSeparator is the prefix written at the start of each line of
		/// this level. A nested message held directly in a property adds four spaces to it, and a
		/// message that is an element of a collection adds eight. Worked example: a message of type
		/// Foo whose only property id holds 5, called with an empty prefix, yields CRLF, "Protobuf
		/// Type: Foo", CRLF, "{", CRLF, "    id: 5", a line break, then "}", with no line break
		/// after the closing brace.
		/// </summary>
		static private string ToStringFormat(IExtensible protoData, string depthLevelSeparator)
		{
			// The runtime type is read, not the declared IExtensible, so the header names the
			// concrete generated class and the properties listed are that class's own.
			Type dataInstanceType = protoData.GetType();

			// Every property that reflection returns gets one entry, in the order reflection
			// yields them. Nothing is filtered by attribute or by name, so the dump is not limited
			// to serialized fields. Changing this call changes which members appear in every dump,
			// nested levels included.
			var typeReflexion = dataInstanceType.GetRuntimeProperties();

			// Seeding the builder with a CRLF makes each dump, nested or not, start on a fresh
			// line. The nested branches depend on this: a child message is appended right after
			// its parent's "name: " label, and it only appears on the next line because of this
			// leading break.
			var sb = new StringBuilder("\r\n");
			// Writes the header line and the opening brace, both at the current indent. The
			// doubled braces in the format string are escapes that produce one literal "{". The
			// invariant culture only matters for how the arguments are formatted; here both
			// arguments are strings.
			sb.AppendFormat(CultureInfo.InvariantCulture, "{0}Protobuf Type: {1}\r\n{2}{{\r\n", depthLevelSeparator, dataInstanceType.Name, depthLevelSeparator);

			foreach (var property in typeReflexion)
			{
				// The property label goes four spaces past the current indent. What follows it on
				// the same line depends on the value: the word null, a braced block for a generic
				// collection, a nested dump for a message, or the value's text.
				sb.AppendFormat(CultureInfo.InvariantCulture, "{0}    {1}: ", depthLevelSeparator, property.Name);

				// GetValue with a null index array reads a non-indexed property. An indexer
				// property would make this call throw, which ends the whole dump, outer levels
				// included, because nothing here catches the exception.
				var propertyValue = property.GetValue(protoData, null);
				if (null != propertyValue)
				{
					// A value whose runtime type is generic is taken to be a collection, such as
					// the List<T> that holds a repeated field. The test is on the value's own
					// type, not the property's declared type, and it runs only after the null
					// check, so a null collection has already printed as null.
					if (propertyValue.GetType().GetTypeInfo().IsGenericType)
					{
						// The cast to the non-generic IEnumerable lets one loop walk a collection
						// of any element type, whether it holds nested messages, strings, numbers
						// or enum members.
						var propertyAsEnumerable = propertyValue as IEnumerable;
						if (null != propertyAsEnumerable)
						{
							// Elements are visited in the collection's own order. An empty
							// collection still prints an opening brace and a closing brace, each
							// on its own line below the label, with nothing between them.
							var enumerator = propertyAsEnumerable.GetEnumerator();

							// Opens the block on a new line, four spaces past the current indent,
							// which puts the brace directly below the start of the property label.
							sb.AppendFormat(CultureInfo.InvariantCulture, "\r\n{0}    {{", depthLevelSeparator);
							while (enumerator.MoveNext())
							{
								// Null elements are skipped without any output, so the number of
								// printed entries can be lower than the collection's Count.
								if (null != enumerator.Current)
								{
									// An element is tested for IExtensible one by one, so a
									// collection that mixes messages with other values prints each
									// element in the form that suits it.
									var currentEnumerableValueAsProtobufData = enumerator.Current as IExtensible;
									if (null != currentEnumerableValueAsProtobufData)
									{
										// A message element recurses with eight more spaces of
										// indent. No line break is written before it here, because
										// the nested dump starts with its own CRLF. As a result,
										// the eight-space prefix written first sits alone on a
										// line of only spaces, and the child's header starts on
										// the line after it.
										sb.AppendFormat(CultureInfo.InvariantCulture, "{0}        {1}", depthLevelSeparator, ToStringFormat(currentEnumerableValueAsProtobufData, "        " + depthLevelSeparator));
									}
									else
									{
										// A non-message element goes on its own line, eight spaces
										// past the current indent. Formatting goes through
										// AppendFormat with the invariant culture, so a double
										// element prints with a "." decimal separator whatever the
										// machine's culture is.
										sb.AppendFormat(CultureInfo.InvariantCulture, "\r\n{0}        {1}", depthLevelSeparator, enumerator.Current);
									}
								}
							}

							// Closes the block at the same indent as its opening brace and ends
							// the line. The next property label then starts at the beginning of a
							// fresh line.
							sb.AppendFormat(CultureInfo.InvariantCulture, "\r\n{0}    }}\r\n", depthLevelSeparator);
						}
					}
					else
					{
						// A non-generic value is either a nested message or a plain value such as
						// a number, string, bool or enum member. The as-cast returns null for the
						// plain kinds and sends them to ToString.
						var propertyValueAsProtobufData = propertyValue as IExtensible;
						// A nested message recurses with four extra spaces, and its leading CRLF
						// moves it below the label. Other values print through ToString, which
						// formats numbers with the current culture, unlike the invariant
						// formatting used for collection elements. In both cases AppendLine ends
						// the line with Environment.NewLine.
						sb.AppendLine(propertyValueAsProtobufData!=null ? ToStringFormat(propertyValueAsProtobufData, "    " + depthLevelSeparator) : propertyValue.ToString());
					}
				}
				else
				{
					// A property whose value is null still gets its label, followed by the word
					// null. Reference-typed fields that hold nothing therefore stay visible in the
					// dump.
					sb.AppendLine("null");
				}
			}

			// Closes the message at the caller's indent with no trailing line break. The caller
			// supplies what follows: the AppendLine in the property branch, or the next element or
			// the closing brace in the collection branch.
			sb.AppendFormat(CultureInfo.InvariantCulture, "{0}}}", depthLevelSeparator);

			return sb.ToString();
		}

		/// <summary>
		/// Reads the wire asset-access value into the model enum, member by member. The fallback
		/// folds any value outside the five named members into None, which is also what NONE maps
		/// to. After conversion, an unknown value can't be told apart from an explicit NONE.
		/// </summary>
		public KaraokeAssetAccess ToKaraokeAssetAccess(global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum assetAccess)
		{
			switch (assetAccess)
			{
				case global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.NONE: return KaraokeAssetAccess.None;
				case global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.IN_SUBSCRIPTION: return KaraokeAssetAccess.InSubscription;
				case global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.PURCHASED: return KaraokeAssetAccess.Purchased;
				case global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.SHOWCASE: return KaraokeAssetAccess.Showcase;
				case global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.SAMPLE: return KaraokeAssetAccess.Sample;
				default: return KaraokeAssetAccess.None;
			}
		}

		/// <summary>
		/// Maps the three wire mix types to the model. An unrecognised value becomes AMix, which is
		/// also the fallback of ToProtoMixType, so a value passed through both directions comes out
		/// as AMix at either end.
		/// </summary>
		public KaraokeMixType ToKaraokeMixType(global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum mixType)
		{
			switch (mixType)
			{
				case global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.AMIX: return KaraokeMixType.AMix;
				case global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.CMIX: return KaraokeMixType.CMix;
				case global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.ACMIX: return KaraokeMixType.ACMix;
				default: return KaraokeMixType.AMix;
			}
		}


		/// <summary>
		/// Maps the two known themes. Any other wire value becomes Black, the same member that
		/// ToProtoThemeType uses as its own fallback, so the two directions agree on what an
		/// unknown theme turns into.
		/// </summary>
		public KaraokeThemeType ToKaraokThemeType(global::com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum themeType)
		{
			switch (themeType)
			{
				case global::com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.BLACK: return KaraokeThemeType.Black;
				case global::com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.ANIMATED: return KaraokeThemeType.Animated;
				default: return KaraokeThemeType.Black;
			}
		}

		/// <summary>
		/// Reverse of ToKaraokeAssetAccess. Each of the five named members goes back to the wire
		/// member it was read from, so a value that came in through that method leaves unchanged. A
		/// KaraokeAssetAccess cast from an out-of-range integer is sent as NONE.
		/// </summary>
		public global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum ToProtoAssetAccess(KaraokeAssetAccess assetAccess)
		{
			switch (assetAccess)
			{
				case KaraokeAssetAccess.None: return global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.NONE;
				case KaraokeAssetAccess.InSubscription: return global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.IN_SUBSCRIPTION;
				case KaraokeAssetAccess.Purchased: return global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.PURCHASED;
				case KaraokeAssetAccess.Showcase: return global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.SHOWCASE;
				case KaraokeAssetAccess.Sample: return global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.SAMPLE;
				default: return global::com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.NONE;
			}
		}

		/// <summary>
		/// The clock used for the client_time field that ToProtoParam writes. It is the only
		/// instance state, is set once in the constructor and is never replaced, so every query
		/// built by one instance reads the same provider.
		/// </summary>
		private readonly ISystemTimeProvider timeProvider;

		/// <summary>
		/// Rejects a null provider at construction time. Without this check, a null would only
		/// surface later, as a NullReferenceException inside ToProtoParam when it reads the clock
		/// for the first query.
		/// </summary>
		public ProtobufUtilImpl(ISystemTimeProvider timeProvider)
		{
			this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
		}

		/// <summary>
		/// Maps the three audio qualities. An unrecognised wire value becomes Normal, the same
		/// member ToProtoAudioQuality falls back to, so only Normal, High and Ultra survive a round
		/// trip with their identity intact.
		/// </summary>
		static public AudioQuality ToGalaxieAudioQuality(global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum audioQuality)
		{
			switch (audioQuality)
			{
				case global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.NORMAL: return AudioQuality.Normal;
				case global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.HIGH: return AudioQuality.High;
				case global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.ULTRA: return AudioQuality.Ultra;
				default: return AudioQuality.Normal;
			}
		}

		/// <summary>
		/// Only NONE and EXCLUSIVE have model counterparts. Any other qualifier value, including
		/// ones added to the wire enum later, is read as None.
		/// </summary>
		static public ChannelQualifiers ToGalaxieChannelQualifiers(global::com.cyrodor.galaxie.api.proto.GChannelQualifier.Enum channelQualifier)
		{
			switch (channelQualifier)
			{
				case global::com.cyrodor.galaxie.api.proto.GChannelQualifier.Enum.NONE: return ChannelQualifiers.None;
				case global::com.cyrodor.galaxie.api.proto.GChannelQualifier.Enum.EXCLUSIVE: return ChannelQualifiers.Exclusive;
				default: return ChannelQualifiers.None;
			}
		}

		/// <summary>
		/// Maps the two known channel types. An unknown value is read as Standard, so new wire
		/// channel types show up as ordinary channels until a case is added here.
		/// </summary>
		static public ChannelType ToGalaxieChannelType(global::com.cyrodor.galaxie.api.proto.GChannelType.Enum channelType)
		{
			switch (channelType)
			{
				case global::com.cyrodor.galaxie.api.proto.GChannelType.Enum.STANDARD: return ChannelType.Standard;
				case global::com.cyrodor.galaxie.api.proto.GChannelType.Enum.VIBE: return ChannelType.Vibe;
				default: return ChannelType.Standard;
			}
		}

		/// <summary>
		/// Inbound half of the data-option table; ToProtoDataOption maps the same pairs the other
		/// way. A member added on one side needs a matching case in both switches, or it quietly
		/// turns into AlbumArtists or ALBUM_ARTISTS. Most names match after changing the casing. A
		/// few are paired by hand: TRACK_LYRICS_AVAILABILITY_STATUS with TrackLyricsAvailability,
		/// CHANNEL_ARTIST_DESCRIPTION with ChannelArtistsDescription, and TRACK_LIKESTATUS with
		/// TrackLikeStatus.
		/// </summary>
		static public DataOption ToGalaxieDataOption(global::com.cyrodor.galaxie.api.proto.GDataOption.Enum option)
		{
			switch (option)
			{
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_REVIEW: return DataOption.AlbumReview;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_YEAR: return DataOption.AlbumYear;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_LABEL: return DataOption.AlbumLabel;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_TRACK_COUNT: 	return DataOption.AlbumTrackCount;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_ARTISTS: return DataOption.AlbumArtists;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_LIKE_STATUS: return DataOption.AlbumLikeStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_BIO: return DataOption.ArtistBio;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_ARTISTS: return DataOption.ArtistRelatedArtists;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_CHANNELS: return DataOption.ArtistChannels;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_LIKE_STATUS: return DataOption.ArtistLikeStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_VIDEO_COUNT: return DataOption.ArtistVideoCount;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_SEARCH_LINK: return DataOption.ArtistSearchLink;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_COUNT: return DataOption.ArtistRelatedKaraokeCount;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_PACK_COUNT: return DataOption.ArtistRelatedKaraokePackCount;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_IDS: return DataOption.ArtistRelatedKaraokeIds;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_PACK_IDS: return DataOption.ArtistRelatedKaraokePackIds;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_DESCRIPTION: return DataOption.ChannelDescription;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_SHORT_DESCRIPTION: return DataOption.ChannelShortDescription;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ARTIST_DESCRIPTION: return DataOption.ChannelArtistsDescription;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_PROGRAMMER: return DataOption.ChannelProgrammer;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_FAVORITES_SUMMARY: return DataOption.ChannelFavoritesSummary;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_RECENT_TRACKS: return DataOption.ChannelRecentTracks;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_GENRE: return DataOption.ChannelGenre;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_LIKE_STATUS: return DataOption.ChannelLikeStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_SMART_STATUS: return DataOption.ChannelSmartStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_IS_SMART_ENABLED: return DataOption.ChannelIsSmartEnabled;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CURRENT_CHANNEL: return DataOption.CurrentChannel;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CHANNEL_TAGS: return DataOption.VibeChannelTags;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_ARTISTS: return DataOption.VideoArtists;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_LIKE_STATUS: return DataOption.VideoLikeStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_COVER_SMALL: return DataOption.VideoCoverSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_COVER_MEDIUM: return DataOption.VideoCoverMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_COVER_LARGE: return DataOption.VideoCoverLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_PLAYLIST_COVER_SMALL: return DataOption.VideoPlaylistCoverSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_PLAYLIST_COVER_MEDIUM: return DataOption.VideoPlaylistCoverMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_PLAYLIST_COVER_LARGE: return DataOption.VideoPlaylistCoverLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_CHANNELS: return DataOption.GenreChannels;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_ARTISTS: return DataOption.TrackArtists;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_ALBUM: return DataOption.TrackAlbum;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_LIKESTATUS: return DataOption.TrackLikeStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_LYRICS_AVAILABILITY_STATUS: return DataOption.TrackLyricsAvailability;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_SEARCH_LINK: return DataOption.TrackSearchLink;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROFILE_FAVORITES_SUMMARY: return DataOption.ProfileFavoritesSummary;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_SMALL: return DataOption.AlbumCoverSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_MEDIUM: return DataOption.AlbumCoverMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_LARGE: return DataOption.AlbumCoverLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_BORDER_SMALL: return DataOption.AlbumCoverBorderSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_BORDER_MEDIUM: return DataOption.AlbumCoverBorderMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_BORDER_LARGE: return DataOption.AlbumCoverBorderLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_SMALL: return DataOption.ArtistPicSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_MEDIUM: return DataOption.ArtistPicMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_LARGE: return DataOption.ArtistPicLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_BORDER_SMALL: return DataOption.ArtistPicBorderSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_BORDER_MEDIUM: return DataOption.ArtistPicBorderMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_BORDER_LARGE: return DataOption.ArtistPicBorderLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_SMALL: return DataOption.ChannelIconSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_MEDIUM: return DataOption.ChannelIconMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_LARGE: return DataOption.ChannelIconLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_LARGE_WIDE: return DataOption.ChannelIconLargeWide;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICON_SMALL: return DataOption.GenreIconSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICON_MEDIUM: return DataOption.GenreIconMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICON_LARGE: return DataOption.GenreIconLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICONLABEL_SMALL: return DataOption.GenreIconLabelSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICONLABEL_MEDIUM: return DataOption.GenreIconLabelMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICONLABEL_LARGE: return DataOption.GenreIconLabelLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_SILHOUETTE_SMALL: return DataOption.GenreSilhouetteSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_SILHOUETTE_MEDIUM: return DataOption.GenreSilhouetteMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_SILHOUETTE_LARGE: return DataOption.GenreSilhouetteLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_BORDER_SMALL: return DataOption.ProgrammerPicBorderSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_BORDER_MEDIUM: return DataOption.ProgrammerPicBorderMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_BORDER_LARGE: return DataOption.ProgrammerPicBorderLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_SMALL: return DataOption.ProgrammerPicSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_MEDIUM: return DataOption.ProgrammerPicMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_LARGE: return DataOption.ProgrammerPicLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_CHANNELS: return DataOption.ProgrammerChannels;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_FAVORITE_BANDS: return DataOption.ProgrammerFavoriteBands;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_INFLUENCES: return DataOption.ProgrammerInfluences;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_INTERESTS: return DataOption.ProgrammerInterests;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_SHORT_DESCRIPTION: return DataOption.ProgrammerShortDescription;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_COLOR_SMALL: return DataOption.ProviderLogoColorSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_COLOR_MEDIUM: return DataOption.ProviderLogoColorMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_COLOR_LARGE: return DataOption.ProviderLogoColorLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_WHITE_SMALL: return DataOption.ProviderLogoWhiteSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_WHITE_MEDIUM: return DataOption.ProviderLogoWhiteMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_WHITE_LARGE: return DataOption.ProviderLogoWhiteLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_CHANNELS_HAVE_NUMBERS: return DataOption.ProviderChannelsHaveNumbers;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_ARTISTS: return DataOption.ConcertArtists;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_FEATURED_ARTISTS: return DataOption.ConcertFeaturedArtists;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVER_LARGE: return DataOption.ConcertCoverLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVER_MEDIUM: return DataOption.ConcertCoverMedium;
				// The COVERP_ members pair with the ConcertCoverPortrait members of the model, not
				// with the ConcertCover ones. Keep this pairing in step with the matching cases of
				// ToProtoDataOption.
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVERP_LARGE: return DataOption.ConcertCoverPortraitLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVERP_MEDIUM: return DataOption.ConcertCoverPortraitMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVERP_SMALL: return DataOption.ConcertCoverPortraitSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVER_SMALL: return DataOption.ConcertCoverSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_LIKE_STATUS: return DataOption.ConcertLikeStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_WATCHED_INFO: return DataOption.ConcertWatchedInfo;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PAIRING_QR_CODE_SMALL: return DataOption.PairingQrCodeSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PAIRING_QR_CODE_MEDIUM: return DataOption.PairingQrCodeMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PAIRING_QR_CODE_LARGE: return DataOption.PairingQrCodeLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CATEGORY_ICON_SMALL: return DataOption.VibeCategoryIconSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CATEGORY_ICON_MEDIUM: return DataOption.VibeCategoryIconMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CATEGORY_ICON_LARGE: return DataOption.VibeCategoryIconLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_ARTISTS: return DataOption.KaraokeArtists;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_LIKE_STATUS: return DataOption.KaraokeLikeStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PURCHASE_STATUS: return DataOption.KaraokePurchaseStatus;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_SAMPLE: return DataOption.KaraokeSample;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_KARAOKES: return DataOption.KaraokePackKaraokes;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_SAVINGS: return DataOption.KaraokePackSavings;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_RELATED_KARAOKE_PACK: return DataOption.KaraokeRelatedKaraokePack;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PREVIEW_MIMETYPE_LINK: return DataOption.KaraokePreviewMimeTypeLink;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_POSTER_ART_SMALL: return DataOption.KaraokePackPosterArtSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_POSTER_ART_LARGE: return DataOption.KaraokePackPosterArtLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_BACKGROUND_SMALL: return DataOption.ProviderBackgroundSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_BACKGROUND_MEDIUM: return DataOption.ProviderBackgroundMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_BACKGROUND_LARGE: return DataOption.ProviderBackgroundLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PREAUTHORIZED_OFFER_SMALL: return DataOption.PreauthorizedOfferSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PREAUTHORIZED_OFFER_MEDIUM: return DataOption.PreauthorizedOfferMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PREAUTHORIZED_OFFER_LARGE: return DataOption.PreauthorizedOfferLarge;
				// The wire member SONG_LYRICS is read into the model member ObsoleteSongLyrics.
				// ToProtoDataOption sends it back under the same wire name.
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.SONG_LYRICS: return DataOption.ObsoleteSongLyrics;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.OPERATOR_LOGO_SMALL: return DataOption.OperatorLogoSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.OPERATOR_LOGO_MEDIUM: return DataOption.OperatorLogoMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.OPERATOR_LOGO_LARGE: return DataOption.OperatorLogoLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PARTYMIX_COVER_SMALL: return DataOption.KaraokePartyMixCoverSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PARTYMIX_COVER_MEDIUM: 	return DataOption.KaraokePartyMixCoverMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PARTYMIX_COVER_LARGE: return DataOption.KaraokePartyMixCoverLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_FILTER_ART_SMALL: return DataOption.KaraokeFilterArtSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_FILTER_ART_MEDIUM: return DataOption.KaraokeFilterArtMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_FILTER_ART_LARGE: return DataOption.KaraokeFilterArtLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_FILTER_ART_SMALL: return DataOption.KaraokeHeaderFilterArtSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_FILTER_ART_MEDIUM: return DataOption.KaraokeHeaderFilterArtMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_FILTER_ART_LARGE: return DataOption.KaraokeHeaderFilterArtLarge;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_PARTYMIX_SMALL: return DataOption.KaraokeHeaderPartyMixSmall;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_PARTYMIX_MEDIUM: return DataOption.KaraokeHeaderPartyMixMedium;
				case global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_PARTYMIX_LARGE: return DataOption.KaraokeHeaderPartyMixLarge;
				// An unrecognised option comes back as AlbumArtists, which is a real option and
				// not a marker, so a caller can't tell an unknown wire value from a genuine
				// ALBUM_ARTISTS.
				default: return DataOption.AlbumArtists;
			}
		}

		/// <summary>
		/// Maps the history event kinds one to one. An unrecognised value is read as TuneAlbum,
		/// while ToProtoEventType falls back to PLAY_TRACK, so the two directions disagree on what
		/// an unknown event becomes.
		/// </summary>
		static public HistoryItem.EventType ToGalaxieEventType(global::com.cyrodor.galaxie.api.proto.GEventType.Enum eventType)
		{
			switch (eventType)
			{
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_TRACK: return HistoryItem.EventType.PlayTrack;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_ALBUM: return HistoryItem.EventType.TuneAlbum;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_ARTIST: return HistoryItem.EventType.TuneArtist;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_TRACK: return HistoryItem.EventType.TuneTrack;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_CHANNEL: return HistoryItem.EventType.TuneChannel;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_VIBE: return HistoryItem.EventType.TuneVibeChannel;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_VIDEO: return HistoryItem.EventType.PlayVideo;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_VIDEO_PLAYLIST: return HistoryItem.EventType.TuneVideoPlaylist;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_USER_VIDEO_PLAYLIST: return HistoryItem.EventType.TuneUserVideoPlaylist;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_FAVORITE_VIDEOS: return HistoryItem.EventType.TuneFavoriteVideos;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_CONCERT: return HistoryItem.EventType.PlayConcert;
				case global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_KARAOKE: return HistoryItem.EventType.PlayKaraoke;
				default: return HistoryItem.EventType.TuneAlbum;
			}
		}

		/// <summary>
		/// Maps the five likeable kinds. An unrecognised value is read as Artist, which is also the
		/// fallback of ToProtoLikeableType, so the two directions agree on it.
		/// </summary>
		static public LikeableType ToGalaxieLikeableType(global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum likeableType)
		{
			switch (likeableType)
			{
				case global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.ARTIST: return LikeableType.Artist;
				case global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.TRACK: return LikeableType.Track;
				case global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.CHANNEL: return LikeableType.Channel;
				case global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.CONCERT: return LikeableType.Concert;
				case global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.KARAOKESONG: return LikeableType.KaraokeSong;
				default: return LikeableType.Artist;
			}
		}

		/// <summary>
		/// An unrecognised value maps to Unsetted, a member with no wire counterpart of its own.
		/// ToProtoLikeStatus sends Unsetted as UNSPECIFIED, so an unknown status received here goes
		/// back out as UNSPECIFIED.
		/// </summary>
		static public LikeStatus ToGalaxieLikeStatus(global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum status)
		{
			switch (status)
			{
				case global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.BANNED: return LikeStatus.Banned;
				case global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.LIKED: return LikeStatus.Liked;
				case global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.UNSPECIFIED: return LikeStatus.Unspecified;
				default: return LikeStatus.Unsetted;
			}
		}

		/// <summary>
		/// Maps each named login mode to its model member. Any other value is read as Guest, so an
		/// unknown mode looks the same as a real guest login once it has been converted.
		/// </summary>
		static public LogOnMode ToGalaxieLogOnMode(global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum logonMode)
		{
			switch (logonMode)
			{
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.SSO: return LogOnMode.SSO;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.ADOBE_PASS: return LogOnMode.AdobePass;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.ACCOUNT_ID: return LogOnMode.AccountId;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.INTERNAL_STORE: return LogOnMode.InternalStore;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.DEVICE_ID: return LogOnMode.DeviceId;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.GUEST: return LogOnMode.Guest;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.WATERMARK: return LogOnMode.Watermark;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.PAIRING_CODE: return LogOnMode.PairingCode;
				case global::com.cyrodor.galaxie.api.proto.GLoginMode.Enum.PREAUTHORIZED: return LogOnMode.Preauthorized;				
				default: return LogOnMode.Guest;
			}
		}

		/// <summary>
		/// Maps the four known login types. Unlike most converters in this class, the fallback here
		/// is a dedicated Unknown member, so callers can tell an unrecognised type apart from a
		/// real one.
		/// </summary>
		static public LogOnType ToGalaxieLogOnType(global::com.cyrodor.galaxie.api.proto.GLoginType.Enum logOnType)
		{
			switch (logOnType)
			{
				case global::com.cyrodor.galaxie.api.proto.GLoginType.Enum.FACEBOOK: return LogOnType.Facebook;
				case global::com.cyrodor.galaxie.api.proto.GLoginType.Enum.USERNAME_PASSWORD: return LogOnType.UserNamePassword;
				case global::com.cyrodor.galaxie.api.proto.GLoginType.Enum.GUEST_MODE: return LogOnType.GuestMode;
				case global::com.cyrodor.galaxie.api.proto.GLoginType.Enum.APPLE: return LogOnType.Apple;
				default: return LogOnType.Unknown;
			}
		}

		/// <summary>
		/// Maps the five availability states. An unrecognised value becomes InternalError, the same
		/// member INTERNAL_ERROR maps to, so an unknown status is treated as a server-side error.
		/// </summary>
		static public LyricsAvailability ToGalaxieLyricsAvailabilityStatus(global::com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum status)
		{
			switch (status)
			{
				case global::com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.AVAILABLE: return LyricsAvailability.Available;
				case global::com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.INSTRUMENTAL: return LyricsAvailability.Instrumental;
				case global::com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.INTERNAL_ERROR: return LyricsAvailability.InternalError;
				case global::com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.NOT_VIEWABLE: return LyricsAvailability.NotViewable;
				case global::com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.UNAVAILABLE: return LyricsAvailability.Unavailable;
				default: return LyricsAvailability.InternalError;
			}
		}

		/// <summary>
		/// Maps the five mailing lists. An unrecognised list name becomes GalaxieSpecialOffers,
		/// which is also the fallback of ToProtoMailingListType, so both directions agree on it.
		/// </summary>
		static public MailingListType ToGalaxieMailingListType(global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum type)
		{
			switch (type)
			{
				case global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GALAXIE_NEWSLETTER: return MailingListType.GalaxieNewsletter;
				case global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GALAXIE_SPECIAL_OFFERS: return MailingListType.GalaxieSpecialOffers;
				case global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.SD3_RD_PARTY_NEWS_AND_OFFERS: return MailingListType.Sd3RdPartyNewAndOffers;
				case global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KARAOKE_NEWSLETTER: return MailingListType.KaraokeNewsletter;
				case global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KARAOKE_SPECIAL_OFFERS: return MailingListType.KaraokeSpecialOffers;
				default: return MailingListType.GalaxieSpecialOffers;
			}
		}

		/// <summary>
		/// Maps each named platform one to one, the FUTURE_PLATFORM members included. An
		/// unrecognised value becomes Web, the same fallback ToProtoPlatform uses, so an unknown
		/// platform comes back out as WEB.
		/// </summary>
		static public PlatformType ToGalaxiePlatform(global::com.cyrodor.galaxie.api.proto.GPlatform.Enum platform)
		{
			switch (platform)
			{
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.IPAD: return PlatformType.Ipad;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.IPHONE: return PlatformType.Iphone;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ANDROID: return PlatformType.Android;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ANDROID_TABLET: return PlatformType.AndroidTablet;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.DREAM_GALLERY: return PlatformType.DreamGallery;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.GALAXIE_WEBSITE: return PlatformType.GalaxieWebsite;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.MEDIA_ROOM: return PlatformType.Mediaroom;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.METROLOGICAL: return PlatformType.Metrological;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.WEB: return PlatformType.Web;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ARRIS: return PlatformType.Arris;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ESPIAL: return PlatformType.Espial;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.SMART_TV_DEMO: return PlatformType.SmartTvDemo;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.PSEUDO_GENERATOR: return PlatformType.PseudoGenerator;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.SONOS: return PlatformType.Sonos;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.WATERMARK: return PlatformType.Watermark;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.TIVO: return PlatformType.Tivo;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.EMBED: return PlatformType.Embed;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.SELLEZO_USB: return PlatformType.SellezoUsb;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ADTH: return PlatformType.Adth;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.CHROMECAST: return PlatformType.Chromecast;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.TEO: return PlatformType.Teo;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.FUTURE_PLATFORM_1: return PlatformType.FuturePlatform1;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.FUTURE_PLATFORM_2: return PlatformType.FuturePlatform2;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.FUTURE_PLATFORM_3: return PlatformType.FuturePlatform3;
				case global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.WEB_BUSINESS: return PlatformType.WebBusiness;
				default: return PlatformType.Web;
			}
		}

		/// <summary>
		/// Only the two profile flags are known. Any other flag is read as CurrentProfileReset, so
		/// an unrecognised flag takes the same path as a profile reset wherever callers branch on
		/// the result.
		/// </summary>
		static public ResponseError ToGalaxieResponseFlag(global::com.cyrodor.galaxie.api.proto.GResponseFlag.Enum responseFlag)
		{
			switch (responseFlag)
			{
				case global::com.cyrodor.galaxie.api.proto.GResponseFlag.Enum.CURRENT_PROFILE_DELETED: return ResponseError.CurrentProfileDeleted;
				case global::com.cyrodor.galaxie.api.proto.GResponseFlag.Enum.CURRENT_PROFILE_RESET: return ResponseError.CurrentProfileReset;
				default: return ResponseError.CurrentProfileReset;
			}
		}

		/// <summary>
		/// Converts one session flag at a time into one model member. An unrecognised flag becomes
		/// HasTemporaryProfile, so an unknown flag looks like a genuine HAS_TEMPORARY_PROFILE to
		/// any caller.
		/// </summary>
		static public SessionProperties ToGalaxieSessionProperties(global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum sessionFlag)
		{
			switch (sessionFlag)
			{					
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.NO_OPERATOR: return SessionProperties.NoOperator;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.CURRENT_ACCOUNT_UNLINKED: return SessionProperties.CurrentAccountUnlinked;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.CURRENT_ACCOUNT_CHANGED: return SessionProperties.CurrentAccountChanged;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.SUBSCRIPTION_PLAN_CHANGED: return SessionProperties.SubscriptionPlanChanged;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HAS_TEMPORARY_PROFILE: return SessionProperties.HasTemporaryProfile;				
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.MAILING_LIST_SELECTION_REQUIRED: return SessionProperties.MailingListSelectionRequired;				
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.AGREEMENTS_APPROVAL_REQUIRED: return SessionProperties.AgreementsApprovalRequired;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.PRODUCT_REGISTRATION_REQUIRED: return SessionProperties.ProductRegistrationRequired;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.PREAUTHORIZATION_AVAILABLE: return SessionProperties.PreauthorizationAvailable;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HAS_EXCLUSIVITY_AVAILABLE: return SessionProperties.HasExclusivityAvailable;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.LEGACY_STORE_MERGE_REQUEST_REQUIRED: return SessionProperties.LegacyStoreMergeRequestRequired;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.REDEEM_PROMOTION_CODE_SUGGESTED: return SessionProperties.RedeemPromotionCodeSuggested;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.SELECT_FILE_FORMAT_REQUIRED: return SessionProperties.SelectFileFormatRequired;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HAS_FREE_BANDWIDTH_PLAN: return SessionProperties.HasFreeBandwidthPlan;
				case global::com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HAS_VALID_CYRODOR_EMAIL: return SessionProperties.HasValidCyrodorEmail;
				default: return SessionProperties.HasTemporaryProfile;
			}
		}

		/// <summary>
		/// Maps the five plans. An unrecognised plan is read as None, the same member that the
		/// explicit NONE maps to, so the two can't be told apart after conversion.
		/// </summary>
		static public SubscriptionPlan ToGalaxieSubscriptionPlan(global::com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum subscriptionPlan)
		{
			switch (subscriptionPlan)
			{
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.BASIC: return SubscriptionPlan.Basic;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.GUEST: return SubscriptionPlan.Guest;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.NONE: return SubscriptionPlan.None;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.PREMIUM: return SubscriptionPlan.Premium;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.PREMIUM_TRIAL: return SubscriptionPlan.PremiumTrial;
				default: return SubscriptionPlan.None;
			}
		}

		/// <summary>
		/// Maps each named subscription type, one member each. An unrecognised value becomes None,
		/// which also stands for the explicit NONE member.
		/// </summary>
		static public SubscriptionType ToGalaxieSubscriptionType(global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum subscriptionType)
		{
			switch (subscriptionType)
			{
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OPERATOR_SSO: return SubscriptionType.OperatorSso;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OPERATOR_ACCOUNT: return SubscriptionType.OperatorAccount;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.WATERMARK: return SubscriptionType.Watermark;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.GRACE_PERIOD: return SubscriptionType.GracePeriod;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.INTERNAL_STORE: return SubscriptionType.InternalStore;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.ADOBE_PASS: return SubscriptionType.AdobePass;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.APP_STORE: return SubscriptionType.AppStore;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.PLAY_STORE: return SubscriptionType.PlayStore;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.CYRODOR_TRIAL: return SubscriptionType.CyrodorTrial;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.CMS: return SubscriptionType.Cms;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.GUEST: return SubscriptionType.Guest;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.NONE: return SubscriptionType.None;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.PROMO_CODE: return SubscriptionType.PromoCode;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OPERATOR_DEVICE: return SubscriptionType.OperatorDevice;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.SECURED_TOKEN: return SubscriptionType.SecuredToken;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.ANONYMOUS: return SubscriptionType.Anonymous;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.PREAUTHORIZED: return SubscriptionType.Preauthorized;				
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OPERATOR_OAUTH: return SubscriptionType.OperatorOAuth;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.SOFT_SLATE: return SubscriptionType.Softslate;
				case global::com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.RECURLY: return SubscriptionType.Recurly;
				default: return SubscriptionType.None;
			}
		}

		/// <summary>
		/// Maps the three vibe tag codes. An unrecognised code is read as NoVibesFound, the same
		/// member the explicit NO_VIBES_FOUND maps to.
		/// </summary>
		static public TagCode ToGalaxieTagCode(global::com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum tagCode)
		{
			switch (tagCode)
			{
				case global::com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum.ALL_GOOD_VIBES: return TagCode.AllGoodVibes;
				case global::com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum.NO_VIBES_FOUND: return TagCode.NoVibesFound;
				case global::com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum.MAX_TAG_SELECTED: return TagCode.MaxTagSelected;
				default: return TagCode.NoVibesFound;
			}
		}

		/// <summary>
		/// INCOMPATIBLE_SUBSCRIPTION_STATUS maps to IncompatibleSubscriptionPlan, the one pair here
		/// whose names differ. An unrecognised status is read as HasBeenCanceledByUser.
		/// </summary>
		static public TrialAccessStatus ToGalaxieTrialAccessStatus(global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum status)
		{
			switch (status)
			{
				case global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HAS_ACCESS: return TrialAccessStatus.HasAccess;
				case global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.INCOMPATIBLE_SUBSCRIPTION_STATUS: return TrialAccessStatus.IncompatibleSubscriptionPlan;
				case global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HAS_BEEN_CANCELED_BY_USER: return TrialAccessStatus.HasBeenCanceledByUser;
				case global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HAS_BEEN_IN_PREVIOUS_SUBSCRIPTION: return TrialAccessStatus.HasBeenInPreviousSubscription;
				case global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HAS_ENDED: return TrialAccessStatus.HasEnded;
				case global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HAS_STARTED: return TrialAccessStatus.HasStarted;
				case global::com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.NOT_OFFERED_BY_OPERATOR: return TrialAccessStatus.NotOfferedByOperator;
				default: return TrialAccessStatus.HasBeenCanceledByUser;
			}
		}

		/// <summary>
		/// Outbound half of the data-option table. ToProtoParam calls it through this for each
		/// requested option, so an override in a subclass changes the data_option list of every
		/// paginated query this instance builds. A model member with no case is sent as
		/// ALBUM_ARTISTS.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GDataOption.Enum ToProtoDataOption(DataOption option)
		{
			switch (option)
			{
				case DataOption.AlbumReview: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_REVIEW;
				case DataOption.AlbumYear: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_YEAR;
				case DataOption.AlbumLabel: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_LABEL;
				case DataOption.AlbumTrackCount: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_TRACK_COUNT;
				case DataOption.AlbumArtists: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_ARTISTS;
				case DataOption.AlbumLikeStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_LIKE_STATUS;
				case DataOption.ArtistBio: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_BIO;
				case DataOption.ArtistRelatedArtists: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_ARTISTS;
				case DataOption.ArtistChannels: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_CHANNELS;
				case DataOption.ArtistLikeStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_LIKE_STATUS;
				case DataOption.ArtistVideoCount: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_VIDEO_COUNT;
				case DataOption.ArtistSearchLink: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_SEARCH_LINK;
				case DataOption.ArtistRelatedKaraokeCount: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_COUNT;
				case DataOption.ArtistRelatedKaraokePackCount: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_PACK_COUNT;
				case DataOption.ArtistRelatedKaraokeIds: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_IDS;
				case DataOption.ArtistRelatedKaraokePackIds: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_RELATED_KARAOKE_PACK_IDS;
				case DataOption.ChannelDescription: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_DESCRIPTION;
				case DataOption.ChannelShortDescription: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_SHORT_DESCRIPTION;
				case DataOption.ChannelArtistsDescription: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ARTIST_DESCRIPTION;
				case DataOption.ChannelProgrammer: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_PROGRAMMER;
				case DataOption.ChannelFavoritesSummary: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_FAVORITES_SUMMARY;
				case DataOption.ChannelRecentTracks: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_RECENT_TRACKS;
				case DataOption.ChannelGenre: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_GENRE;
				case DataOption.ChannelLikeStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_LIKE_STATUS;
				case DataOption.ChannelSmartStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_SMART_STATUS;
				case DataOption.ChannelIsSmartEnabled: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_IS_SMART_ENABLED;
				case DataOption.CurrentChannel: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CURRENT_CHANNEL;
				case DataOption.VibeChannelTags: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CHANNEL_TAGS;
				case DataOption.VideoArtists: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_ARTISTS;
				case DataOption.VideoLikeStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_LIKE_STATUS;
				case DataOption.VideoCoverSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_COVER_SMALL;
				case DataOption.VideoCoverMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_COVER_MEDIUM;
				case DataOption.VideoCoverLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_COVER_LARGE;
				case DataOption.VideoPlaylistCoverSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_PLAYLIST_COVER_SMALL;
				case DataOption.VideoPlaylistCoverMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_PLAYLIST_COVER_MEDIUM;
				case DataOption.VideoPlaylistCoverLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIDEO_PLAYLIST_COVER_LARGE;
				case DataOption.GenreChannels: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_CHANNELS;
				case DataOption.TrackArtists: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_ARTISTS;
				case DataOption.TrackAlbum: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_ALBUM;
				case DataOption.TrackLikeStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_LIKESTATUS;
				case DataOption.TrackLyricsAvailability: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_LYRICS_AVAILABILITY_STATUS;
				case DataOption.TrackSearchLink: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.TRACK_SEARCH_LINK;
				case DataOption.ProfileFavoritesSummary: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROFILE_FAVORITES_SUMMARY;
				case DataOption.AlbumCoverSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_SMALL;
				case DataOption.AlbumCoverMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_MEDIUM;
				case DataOption.AlbumCoverLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_LARGE;
				case DataOption.AlbumCoverBorderSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_BORDER_SMALL;
				case DataOption.AlbumCoverBorderMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_BORDER_MEDIUM;
				case DataOption.AlbumCoverBorderLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_COVER_BORDER_LARGE;
				case DataOption.ArtistPicSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_SMALL;
				case DataOption.ArtistPicMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_MEDIUM;
				case DataOption.ArtistPicLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_LARGE;
				case DataOption.ArtistPicBorderSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_BORDER_SMALL;
				case DataOption.ArtistPicBorderMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_BORDER_MEDIUM;
				case DataOption.ArtistPicBorderLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ARTIST_PIC_BORDER_LARGE;
				case DataOption.ChannelIconSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_SMALL;
				case DataOption.ChannelIconMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_MEDIUM;
				case DataOption.ChannelIconLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_LARGE;
				case DataOption.ChannelIconLargeWide: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CHANNEL_ICON_LARGE_WIDE;
				case DataOption.GenreIconSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICON_SMALL;
				case DataOption.GenreIconMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICON_MEDIUM;
				case DataOption.GenreIconLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICON_LARGE;
				case DataOption.GenreIconLabelSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICONLABEL_SMALL;
				case DataOption.GenreIconLabelMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICONLABEL_MEDIUM;
				case DataOption.GenreIconLabelLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_ICONLABEL_LARGE;
				case DataOption.GenreSilhouetteSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_SILHOUETTE_SMALL;
				case DataOption.GenreSilhouetteMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_SILHOUETTE_MEDIUM;
				case DataOption.GenreSilhouetteLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.GENRE_SILHOUETTE_LARGE;
				case DataOption.ProgrammerPicBorderSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_BORDER_SMALL;
				case DataOption.ProgrammerPicBorderMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_BORDER_MEDIUM;
				case DataOption.ProgrammerPicBorderLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_BORDER_LARGE;
				case DataOption.ProgrammerPicSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_SMALL;
				case DataOption.ProgrammerPicMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_MEDIUM;
				case DataOption.ProgrammerPicLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_PIC_LARGE;
				case DataOption.ProgrammerChannels: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_CHANNELS;
				case DataOption.ProgrammerFavoriteBands: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_FAVORITE_BANDS;
				case DataOption.ProgrammerInfluences: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_INFLUENCES;
				case DataOption.ProgrammerInterests: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_INTERESTS;
				case DataOption.ProgrammerShortDescription: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROGRAMMER_SHORT_DESCRIPTION;
				case DataOption.ProviderLogoColorSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_COLOR_SMALL;
				case DataOption.ProviderLogoColorMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_COLOR_MEDIUM;
				case DataOption.ProviderLogoColorLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_COLOR_LARGE;
				case DataOption.ProviderLogoWhiteSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_WHITE_SMALL;
				case DataOption.ProviderLogoWhiteMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_WHITE_MEDIUM;
				case DataOption.ProviderLogoWhiteLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_LOGO_WHITE_LARGE;	
				case DataOption.ConcertArtists: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_ARTISTS;
				case DataOption.ConcertFeaturedArtists: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_FEATURED_ARTISTS;
				case DataOption.ConcertCoverLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVER_LARGE;
				case DataOption.ConcertCoverMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVER_MEDIUM;
				case DataOption.ConcertCoverPortraitLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVERP_LARGE;
				case DataOption.ConcertCoverPortraitMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVERP_MEDIUM;
				case DataOption.ConcertCoverPortraitSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVERP_SMALL;
				case DataOption.ConcertCoverSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_COVER_SMALL;
				case DataOption.ConcertLikeStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_LIKE_STATUS;
				case DataOption.ConcertWatchedInfo: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.CONCERT_WATCHED_INFO;
				case DataOption.PairingQrCodeSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PAIRING_QR_CODE_SMALL;
				case DataOption.PairingQrCodeMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PAIRING_QR_CODE_MEDIUM;
				case DataOption.PairingQrCodeLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PAIRING_QR_CODE_LARGE;
				case DataOption.VibeCategoryIconSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CATEGORY_ICON_SMALL;
				case DataOption.VibeCategoryIconMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CATEGORY_ICON_MEDIUM;
				case DataOption.VibeCategoryIconLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.VIBE_CATEGORY_ICON_LARGE;	
				case DataOption.KaraokeArtists: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_ARTISTS;
				case DataOption.KaraokeLikeStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_LIKE_STATUS;
				case DataOption.KaraokePurchaseStatus: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PURCHASE_STATUS;
				case DataOption.KaraokeSample: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_SAMPLE;
				case DataOption.KaraokePackKaraokes: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_KARAOKES;
				case DataOption.KaraokePackSavings: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_SAVINGS;
				case DataOption.KaraokeRelatedKaraokePack: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_RELATED_KARAOKE_PACK;
				case DataOption.KaraokePackPosterArtSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_POSTER_ART_SMALL;
				case DataOption.KaraokePackPosterArtLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PACK_POSTER_ART_LARGE;
				case DataOption.KaraokePreviewMimeTypeLink: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PREVIEW_MIMETYPE_LINK;
				case DataOption.ProviderBackgroundSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_BACKGROUND_SMALL;
				case DataOption.ProviderBackgroundMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_BACKGROUND_MEDIUM;
				case DataOption.ProviderBackgroundLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_BACKGROUND_LARGE;
				case DataOption.ProviderChannelsHaveNumbers: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PROVIDER_CHANNELS_HAVE_NUMBERS;
				case DataOption.PreauthorizedOfferSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PREAUTHORIZED_OFFER_SMALL;
				case DataOption.PreauthorizedOfferMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PREAUTHORIZED_OFFER_MEDIUM;
				case DataOption.PreauthorizedOfferLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.PREAUTHORIZED_OFFER_LARGE;
				case DataOption.ObsoleteSongLyrics: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.SONG_LYRICS;
				case DataOption.OperatorLogoSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.OPERATOR_LOGO_SMALL;
				case DataOption.OperatorLogoMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.OPERATOR_LOGO_MEDIUM;
				case DataOption.OperatorLogoLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.OPERATOR_LOGO_LARGE;
				case DataOption.KaraokePartyMixCoverSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PARTYMIX_COVER_SMALL;
				case DataOption.KaraokePartyMixCoverMedium: return 	global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PARTYMIX_COVER_MEDIUM;
				case DataOption.KaraokePartyMixCoverLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_PARTYMIX_COVER_LARGE;
				case DataOption.KaraokeFilterArtSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_FILTER_ART_SMALL;
				case DataOption.KaraokeFilterArtMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_FILTER_ART_MEDIUM;
				case DataOption.KaraokeFilterArtLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_FILTER_ART_LARGE;
				case DataOption.KaraokeHeaderFilterArtSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_FILTER_ART_SMALL;
				case DataOption.KaraokeHeaderFilterArtMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_FILTER_ART_MEDIUM;
				case DataOption.KaraokeHeaderFilterArtLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_FILTER_ART_LARGE;
				case DataOption.KaraokeHeaderPartyMixSmall: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_PARTYMIX_SMALL;
				case DataOption.KaraokeHeaderPartyMixMedium: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_PARTYMIX_MEDIUM;
				case DataOption.KaraokeHeaderPartyMixLarge: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.KARAOKE_HEADER_PARTYMIX_LARGE;
				// Because the fallback is a real option, an unmapped model member still sends a
				// valid request, but that request asks for album artists instead of what was
				// meant.
				default: return global::com.cyrodor.galaxie.api.proto.GDataOption.Enum.ALBUM_ARTISTS;
			}
		}

		/// <summary>
		/// Only the five criteria listed have a counterpart on the karaoke list request. Any other
		/// SortCriteria, such as NaturalOrder, ArtistName, Genre or Language, is sent as
		/// ALPHABETICAL.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest.GSortCriteria.Enum ToProtoKaraokeSortCriteria(SortCriteria criteria)
		{
			switch (criteria)
			{
				case SortCriteria.Alphabetical: return global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest.GSortCriteria.Enum.ALPHABETICAL;
				case SortCriteria.DateAdded: return global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest.GSortCriteria.Enum.DATE_ADDED;
				case SortCriteria.Popularity: return global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest.GSortCriteria.Enum.POPULARITY;
				case SortCriteria.ReleaseYear: return global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest.GSortCriteria.Enum.RELEASE_YEAR;
				case SortCriteria.ArtistAlphabetical: return global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest.GSortCriteria.Enum.ARTIST_ALPHABETICAL;
				default: return global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest.GSortCriteria.Enum.ALPHABETICAL;
			}
		}

		/// <summary>
		/// Here ArtistAlphabetical, not Alphabetical, selects ALPHABETICAL. Plain Alphabetical
		/// falls through to the default, as does every other criterion, and is sent as POPULARITY.
		/// </summary>
		public global::com.cyrodor.galaxie.api.proto.KaraokeArtistGetListRequest.GSortCriteria.Enum ToProtoKaraokeArtistSortCriteria(SortCriteria criteria)
		{
			switch (criteria)
			{
				case SortCriteria.Popularity: return global::com.cyrodor.galaxie.api.proto.KaraokeArtistGetListRequest.GSortCriteria.Enum.POPULARITY;
				case SortCriteria.ArtistAlphabetical: return global::com.cyrodor.galaxie.api.proto.KaraokeArtistGetListRequest.GSortCriteria.Enum.ALPHABETICAL;
				default: return global::com.cyrodor.galaxie.api.proto.KaraokeArtistGetListRequest.GSortCriteria.Enum.POPULARITY;
			}
		}

		/// <summary>
		/// The library request sorts by its own five criteria. Alphabetical, Popularity and any
		/// other criterion not listed are sent as DATE_ADDED, which is also the value the explicit
		/// DateAdded case produces.
		/// </summary>
		public global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum ToProtoLibraryGetListSortCriteria(SortCriteria criteria)
		{
			switch (criteria)
			{
				case SortCriteria.ArtistName: return global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum.ARTIST_NAME;
				case SortCriteria.DateAdded: return global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum.DATE_ADDED;
				case SortCriteria.Genre: return global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum.GENRE;
				case SortCriteria.Language: return global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum.LANGUAGE;
				case SortCriteria.ReleaseYear: return global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum.RELEASE_YEAR;
				default: return global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum.DATE_ADDED;
			}
		}

		/// <summary>
		/// ToProtoQuery uses this for both the parent and the child type of a query. Each model
		/// type has a plural wire member, and anything unlisted is sent as ALBUMS.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum ToProtoMetadataType(DataType type)
		{
			switch (type)
			{
				case DataType.Album: return global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.ALBUMS;
				case DataType.Artist: return global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.ARTISTS;
				case DataType.Channel: return global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.CHANNELS;
				case DataType.Track: return global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.TRACKS;
				case DataType.Related: return global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.RELATED;
				case DataType.KaraokeSong: return global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.KARAOKE_SONGS;
				default: return global::com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.ALBUMS;
			}
		}

		/// <summary>
		/// Builds the paging and sorting block of a list request. Sort order and criterion go
		/// through the virtual converters on this instance. option must not be null, because its
		/// members are read straight away. Each call reads the clock anew, so two params built from
		/// the same option can carry different client_time values.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GPaginatedListQueryParam ToProtoParam(PaginatedListOption option)
		{
			var result = new global::com.cyrodor.galaxie.api.proto.GPaginatedListQueryParam
			{				
				// Sorting uses the general ToProtoSortCriteria, so a karaoke- or library-only
				// criterion is sent as ALPHABETICAL. client_time uses the pattern
				// yyyy-MM-ddTHH:mm:ss: a 24-hour clock, whole seconds, no zone suffix, and a
				// literal T. With the invariant culture, the ":" time separator is always a colon.
				sort_order								= this.ToProtoSortOrder(option.SortOrder),
				sort_criteria							= this.ToProtoSortCriteria(option.SortCriteria),
				client_time								= this.timeProvider.Now().ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)				
			};

			// Zero means the caller set no limit. max_items_to_get is then left at whatever the
			// generated class starts with, so an explicit 0 can never be sent.
			if (option.MaxItem != 0)
			{
				result.max_items_to_get = option.MaxItem;	
			}

			// The same rule applies to the page size: zero leaves page_size untouched, and any
			// other value, negative ones included, is copied as it is.
			if (option.PageSize != 0)
			{
				result.page_size = option.PageSize;
			}

			// A null DataOption list is allowed and adds nothing to the request; an empty list
			// adds nothing either.
			if(null != option.DataOption)
			{
				// Options are appended in the caller's order. Duplicates are not removed, so an
				// option listed twice is sent twice, and a model member that has no case goes out
				// as ALBUM_ARTISTS.
				foreach(var item in option.DataOption)
				{
					result.data_option.Add(this.ToProtoDataOption(item));
				}
			}
			
			return result;
		}

		/// <summary>
		/// Reverse of ToGalaxiePlatform, with one case per named platform. An unlisted value is
		/// sent as WEB, which is also the inbound fallback, so the two directions agree.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GPlatform.Enum ToProtoPlatform(PlatformType platformType)
		{
			switch (platformType)
			{
				case PlatformType.Ipad: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.IPAD;
				case PlatformType.Iphone: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.IPHONE;
				case PlatformType.Android: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ANDROID;
				case PlatformType.AndroidTablet: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ANDROID_TABLET;
				case PlatformType.DreamGallery: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.DREAM_GALLERY;
				case PlatformType.GalaxieWebsite: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.GALAXIE_WEBSITE;
				case PlatformType.Mediaroom: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.MEDIA_ROOM;
				case PlatformType.Metrological: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.METROLOGICAL;
				case PlatformType.Web: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.WEB;
				case PlatformType.Arris: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ARRIS;
				case PlatformType.Espial: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ESPIAL;
				case PlatformType.SmartTvDemo: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.SMART_TV_DEMO;
				case PlatformType.PseudoGenerator: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.PSEUDO_GENERATOR;
				case PlatformType.Sonos: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.SONOS;
				case PlatformType.Watermark: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.WATERMARK;
				case PlatformType.Tivo: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.TIVO;
				case PlatformType.Embed: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.EMBED;
				case PlatformType.SellezoUsb: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.SELLEZO_USB;
				case PlatformType.Adth: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.ADTH;
				case PlatformType.Chromecast: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.CHROMECAST;
				case PlatformType.Teo: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.TEO;
				case PlatformType.FuturePlatform1: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.FUTURE_PLATFORM_1;
				case PlatformType.FuturePlatform2: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.FUTURE_PLATFORM_2;
				case PlatformType.FuturePlatform3: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.FUTURE_PLATFORM_3;
				case PlatformType.WebBusiness: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.WEB_BUSINESS;
				default: return global::com.cyrodor.galaxie.api.proto.GPlatform.Enum.WEB;
			}
		}

		/// <summary>
		/// Maps each search kind. An unlisted value is sent as KARAOKESONG, the same as an explicit
		/// KaraokeSong, so a search with an unknown type becomes a karaoke song search.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum ToProtoSearchAssetType(SearchType type)
		{
			switch (type)
			{
				case SearchType.Video: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.VIDEO;
				case SearchType.Track: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.TRACK;
				case SearchType.Artist: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.ARTIST;
				case SearchType.Concert: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.CONCERT;
				case SearchType.Channel: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.CHANNEL;
				case SearchType.VibeTag: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.VIBE_TAG;
				case SearchType.KaraokeSong: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.KARAOKESONG;
				default: return global::com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.KARAOKESONG;
			}
		}
			
		/// <summary>
		/// Maps the four searchable fields. Any other value searches by TITLE, the same as an
		/// explicit Title.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GSearchField.Enum ToProtoSearchFieldType(SearchField searchField)
		{
			switch (searchField)
			{
				case SearchField.Title: return global::com.cyrodor.galaxie.api.proto.GSearchField.Enum.TITLE;
				case SearchField.Artists: return global::com.cyrodor.galaxie.api.proto.GSearchField.Enum.ARTISTS;
				case SearchField.Lyrics: return global::com.cyrodor.galaxie.api.proto.GSearchField.Enum.LYRICS;
				case SearchField.Name: return global::com.cyrodor.galaxie.api.proto.GSearchField.Enum.NAME;
				default: return global::com.cyrodor.galaxie.api.proto.GSearchField.Enum.TITLE;
			}
		}

		/// <summary>
		/// The general wire enum has only four criteria. ReleaseYear, ArtistAlphabetical,
		/// ArtistName, Genre, Language and any other criterion are sent as ALPHABETICAL.
		/// ToProtoParam uses this converter, so it sets the sort of every paginated query.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GSortCriteria.Enum ToProtoSortCriteria(SortCriteria criteria)
		{
			switch (criteria)
			{
				case SortCriteria.Alphabetical: return global::com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.ALPHABETICAL;
				case SortCriteria.DateAdded: return global::com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.DATE_ADDED;
				case SortCriteria.Popularity: return global::com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.POPULARITY;
				case SortCriteria.NaturalOrder: return global::com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.NATURAL_ORDER;
				default: return global::com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.ALPHABETICAL;
			}
		}

		/// <summary>
		/// Maps the two directions. An out-of-range SortOrder is sent as ASCENDING.
		/// </summary>
		virtual public global::com.cyrodor.galaxie.api.proto.GSortOrder.Enum ToProtoSortOrder(SortOrder order)
		{
			switch (order)
			{
				case SortOrder.Ascending: return global::com.cyrodor.galaxie.api.proto.GSortOrder.Enum.ASCENDING;
				case SortOrder.Descending: return global::com.cyrodor.galaxie.api.proto.GSortOrder.Enum.DESCENDING;
				default: return global::com.cyrodor.galaxie.api.proto.GSortOrder.Enum.ASCENDING;
			}
		}

		/// <summary>
		/// Features arrive as named records, so they are matched by their name string. A C# switch
		/// on a string compares ordinally and case-sensitively, so "payment_mode",
		/// "honeymoon_period" and "ads_preroll_period" only match in lower case. A null name falls
		/// to Feature.None. A null featureType throws when its name is read.
		/// </summary>
		static public Feature ToSKFeature(global::com.cyrodor.galaxie.api.proto.GFeature featureType)
		{
			switch (featureType.name)
			{
				case "KARAOKE_ALBUM_COVERS": return Feature.KaraokeShowAlbumCover;
				case "KARAOKE_MINIMAL_IN_STYLE_OF": return Feature.KaraokeShowMinimalInTheStyleOf;
				case "payment_mode": return Feature.KaraokePaymentMode;
				case "FREE_MODE": return Feature.FreeMode;
				case "FREE_MODE_AVAILABLE": return Feature.FreeModeAvailable;
				case "ADS_BANNER": return Feature.AdsBanner;
				case "ADS_PREROLL": return Feature.AdsPreroll;
				case "LEAD_VOCAL_UNAVAILABLE": return Feature.LeadVocalUnavailable;
				case "VIDEO_BACKGROUND_DISABLED": return Feature.VideoBackgroundDisabled;
				case "MY_PREFERENCES": return Feature.MyPreferences;
				case "MY_HISTORY": return Feature.MyHistory;
				case "honeymoon_period": return Feature.HoneymoonPeriod;
				case "ads_preroll_period": return Feature.AdsPrerollPeriod;
				case "LIMITED_SONG_QUEUE": return Feature.LimitedSongQueue;
				default: return Feature.None;
			}
		}

		/// <summary>
		/// Builds a new GFeature that carries only the name. Feature.None, HoneymoonPeriod,
		/// AdsPrerollPeriod and any other member without a case produce null rather than an object,
		/// so a caller must check the result before adding it to a request.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GFeature ToProtoFeature(Feature featureType)
		{
			switch (featureType)
			{
				case Feature.KaraokeShowAlbumCover: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "KARAOKE_ALBUM_COVERS" };
				case Feature.KaraokeShowMinimalInTheStyleOf: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "KARAOKE_MINIMAL_IN_STYLE_OF" };
				case Feature.KaraokePaymentMode: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "payment_mode" };
				case Feature.FreeMode: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "FREE_MODE" };
				case Feature.FreeModeAvailable: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "FREE_MODE_AVAILABLE" };
				case Feature.AdsBanner: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "ADS_BANNER" };
				case Feature.AdsPreroll: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "ADS_PREROLL" };
				case Feature.LeadVocalUnavailable: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "LEAD_VOCAL_UNAVAILABLE" };
				case Feature.VideoBackgroundDisabled: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "VIDEO_BACKGROUND_DISABLED" };
				case Feature.MyPreferences: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "MY_PREFERENCES" };
				case Feature.MyHistory: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "MY_HISTORY" };
				case Feature.LimitedSongQueue: return new global::com.cyrodor.galaxie.api.proto.GFeature() { name = "LIMITED_SONG_QUEUE" };
				default: return null;
			}
		}

		/// <summary>
		/// info must not be null. The subscription flag is copied as it is, and the list name goes
		/// through ToProtoMailingListType, so an unknown list is sent as GALAXIE_SPECIAL_OFFERS.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GMarketingMailingListSubcriptionInfo ToProtoMailingListInfo(MailingListInfo info)
		{
			return new global::com.cyrodor.galaxie.api.proto.GMarketingMailingListSubcriptionInfo()
			{
				isSubscribed = info.IsSubscribed,
				marketing_mailing_list_name = ToProtoMailingListType(info.MailingList)
			};
		}

		/// <summary>
		/// Copies one play log entry into a wire event. The two mix types, the two themes and the
		/// asset access are converted through ProtobufUtil. The durations and the song id are
		/// copied as they are. time_played comes from the item's StartTime, not from the clock,
		/// with the same invariant pattern as client_time. A null item throws.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.KaraokeLogStreamingPlayRequest.StreamingPlayEvent ToProtoStreamingPlayEvent(LogPlayItem item)
		{
		    return new global::com.cyrodor.galaxie.api.proto.KaraokeLogStreamingPlayRequest.StreamingPlayEvent
		    {
				requested_mix_type = ProtobufUtil.ToProtoMixType(item.MixTypeRequested),
				requested_theme = ProtobufUtil.ToProtoThemeType(item.ThemeRequested),
				mix_type = ProtobufUtil.ToProtoMixType(item.MixType),
				theme = ProtobufUtil.ToProtoThemeType(item.Theme),
				asset_access = ProtobufUtil.ToProtoAssetAccess(item.KaraokeAssetAccess),
				duration_played_sec = item.DurationPlayed,
				duration_karaoke_sec = item.SongDuration,
				karaoke_id = item.SongId,
				time_played = item.StartTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
			};
		}

		/// <summary>
		/// Reverse of ToGalaxieMailingListType, with one case per list. An unlisted value is sent
		/// as GALAXIE_SPECIAL_OFFERS, which matches the inbound fallback.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum ToProtoMailingListType(MailingListType type)
		{
			switch (type)
			{
				case MailingListType.GalaxieNewsletter: return global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GALAXIE_NEWSLETTER;
				case MailingListType.GalaxieSpecialOffers: return global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GALAXIE_SPECIAL_OFFERS;
				case MailingListType.Sd3RdPartyNewAndOffers: return global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.SD3_RD_PARTY_NEWS_AND_OFFERS;
				case MailingListType.KaraokeNewsletter: return global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KARAOKE_NEWSLETTER;
				case MailingListType.KaraokeSpecialOffers: return global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KARAOKE_SPECIAL_OFFERS;
				default: return global::com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GALAXIE_SPECIAL_OFFERS;
			}
		}

		/// <summary>
		/// This is an instance method because ToProtoParam reads the clock. query and its
		/// PaginatedListOptions must both be non-null. Both types pass through ToProtoMetadataType,
		/// so an unknown type is sent as ALBUMS, and parent_id is copied as it is.
		/// </summary>
		public global::com.cyrodor.galaxie.api.proto.GMetadataListQuery ToProtoQuery(QueryParam query)
		{
			return new global::com.cyrodor.galaxie.api.proto.GMetadataListQuery()
			{
				parent_type = ToProtoMetadataType(query.ParentType),
				parent_id = query.ParentId,
				child_type = ToProtoMetadataType(query.ChildType),
				param = ToProtoParam(query.PaginatedListOptions)
			};
		}

		/// <summary>
		/// Reverse of ToGalaxieEventType. An unlisted event is sent as PLAY_TRACK, while the
		/// inbound direction falls back to TuneAlbum, so an unknown value does not return as the
		/// same member in both directions.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GEventType.Enum ToProtoEventType(HistoryItem.EventType eventType)
		{
			switch (eventType)
			{
				case HistoryItem.EventType.PlayTrack: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_TRACK;
				case HistoryItem.EventType.TuneArtist: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_ARTIST;
				case HistoryItem.EventType.TuneChannel: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_CHANNEL;
				case HistoryItem.EventType.TuneVibeChannel: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_VIBE;
				case HistoryItem.EventType.TuneTrack: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_TRACK;
				case HistoryItem.EventType.TuneAlbum: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_ALBUM;
				case HistoryItem.EventType.PlayVideo: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_VIDEO;
				case HistoryItem.EventType.TuneVideoPlaylist: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_VIDEO_PLAYLIST;
				case HistoryItem.EventType.TuneUserVideoPlaylist: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_USER_VIDEO_PLAYLIST;
				case HistoryItem.EventType.TuneFavoriteVideos: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.TUNE_FAVORITE_VIDEOS;
				case HistoryItem.EventType.PlayConcert: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_CONCERT;
				case HistoryItem.EventType.PlayKaraoke: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_KARAOKE;
				default: return global::com.cyrodor.galaxie.api.proto.GEventType.Enum.PLAY_TRACK;
			}
		}

		/// <summary>
		/// Reverse of ToGalaxieLikeableType. An unlisted kind is sent as ARTIST, which matches the
		/// inbound fallback.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum ToProtoLikeableType(LikeableType likeableType)
		{
			switch (likeableType)
			{
				case LikeableType.Artist: return global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.ARTIST;
				case LikeableType.Track: return global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.TRACK;
				case LikeableType.Channel: return global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.CHANNEL;
				case LikeableType.Concert: return global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.CONCERT;
				case LikeableType.KaraokeSong: return global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.KARAOKESONG;
				default: return global::com.cyrodor.galaxie.api.proto.GLikeableType.Enum.ARTIST;
			}
		}

		/// <summary>
		/// The wire has no counterpart for Unsetted, so it and Unspecified both go out as
		/// UNSPECIFIED. Reading that value back in yields Unspecified, never Unsetted.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum ToProtoLikeStatus(LikeStatus status)
		{
			switch (status)
			{
				case LikeStatus.Banned: return global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.BANNED;
				case LikeStatus.Liked: return global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.LIKED;
				case LikeStatus.Unspecified: return global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.UNSPECIFIED;
				case LikeStatus.Unsetted: return global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.UNSPECIFIED;
				default: return global::com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.UNSPECIFIED;
			}
		}

		/// <summary>
		/// BanTrack is sent as BAN_SONG, the one pair here whose names differ. An unlisted action
		/// is sent as SKIP_ERROR.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum ToProtoNextTracksAction(NextTrackAction action)
		{
			switch (action)
			{
				case NextTrackAction.BanAlbum: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.BAN_ALBUM;
				case NextTrackAction.BanArtist: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.BAN_ARTIST;
				case NextTrackAction.BanTrack: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.BAN_SONG;
				case NextTrackAction.Next: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.NEXT;
				case NextTrackAction.Skip: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SKIP;
				case NextTrackAction.SkipError: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SKIP_ERROR;
				case NextTrackAction.SkipNotPlayed: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SKIP_NOT_PLAYED;
				case NextTrackAction.SmartTune: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SMART_TUNE;
				default: return global::com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SKIP_ERROR;
			}
		}

		/// <summary>
		/// Maps the three paging moves. An unlisted action is sent as PREVIOUS, so an out-of-range
		/// value moves back a page.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum ToProtoPaginatedListPagesAction(ChangePageAction action)
		{
			switch (action)
			{
				case ChangePageAction.Previous: return global::com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.PREVIOUS;
				case ChangePageAction.Next: return global::com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.NEXT;
				case ChangePageAction.Current: return global::com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.CURRENT;
				default: return global::com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.PREVIOUS;
			}
		}

		/// <summary>
		/// Reverse of ToKaraokeMixType. Both directions fall back to AMix or AMIX, so an unknown
		/// value in either direction converges on the same member.
		/// </summary>
		public global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum ToProtoMixType(KaraokeMixType mixType)
		{
			switch (mixType)
			{
				case KaraokeMixType.AMix: return global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.AMIX;
				case KaraokeMixType.CMix: return global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.CMIX;
				case KaraokeMixType.ACMix: return global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.ACMIX;
				default: return global::com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.AMIX;
			}
		}

		/// <summary>
		/// Reverse of ToKaraokThemeType. Both directions fall back to Black or BLACK.
		/// </summary>
		public global::com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum ToProtoThemeType(KaraokeThemeType themeType)
		{
			switch (themeType)
			{
				case KaraokeThemeType.Black: return global::com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.BLACK;
				case KaraokeThemeType.Animated: return global::com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.ANIMATED;
				default: return global::com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.BLACK;
			}
		}

		/// <summary>
		/// Unlisted brands are sent as the Cyrodor referrer.
		/// </summary>
		public global::com.cyrodor.galaxie.api.proto.GReferrer.Enum ToProtoReferrer(AppBrand appBrand)
		{
			// Matching is by enum member, not by text, so the different casing of the Cyrodor and
			// SELLEZO members does not affect the result.
			switch (appBrand)
			{
				case AppBrand.Cyrodor: return global::com.cyrodor.galaxie.api.proto.GReferrer.Enum.Cyrodor;
				case AppBrand.SELLEZO: return global::com.cyrodor.galaxie.api.proto.GReferrer.Enum.SELLEZO;
				default: return global::com.cyrodor.galaxie.api.proto.GReferrer.Enum.Cyrodor;
			}
		}

		/// <summary>
		/// Reverse of ToGalaxieAudioQuality. An unlisted quality is sent as NORMAL, which matches
		/// the inbound fallback.
		/// </summary>
		static public global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum ToProtoAudioQuality(AudioQuality audioQuality)
		{
			switch (audioQuality)
			{
				case AudioQuality.Normal: return global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.NORMAL;
				case AudioQuality.High: return global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.HIGH;
				case AudioQuality.Ultra: return global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.ULTRA;
				default: return global::com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.NORMAL;
			}
		}
	}
}
