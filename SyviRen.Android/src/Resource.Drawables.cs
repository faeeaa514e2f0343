namespace SyviRen.Android
{
	/// <summary>
	/// Drawable ids the code reads that no generated Resource file holds, in name order from the
	/// section title's arrow icons.
	/// </summary>
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int ic_arrow_section = 0x7f08007d;
			public const int ic_arrow_section_sk = 0x7f08007e;
			public const int ic_notification_new_rckr_small = 0x7f08007f;
			public const int ic_notification_new_sk_small = 0x7f080080;
			public const int icon_free_song = 0x7f080081;
			public const int icon_free_song_lg = 0x7f080082;
			public const int icon_purchased_song = 0x7f080083;
			public const int img_free_song_lg_sk = 0x7f080084;
			public const int img_free_song_sk = 0x7f080085;
			public const int karaoke_mix_logo = 0x7f080086;
			public const int preview_song_options_btn = 0x7f080087;
			public const int preview_song_options_btn_sk = 0x7f080088;
			public const int song_purchased_icon_sml_sk = 0x7f080089;
		}
	}
}
