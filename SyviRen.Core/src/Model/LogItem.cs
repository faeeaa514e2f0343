/*
 * Holds a log channel name and its level. Each setter raises a property-change notification only
 * when the new value differs from the current one.
 */
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Model
{
	public class LogItem : NotifyProperty
	{
		private string channel;
		private Level level;

		public string Channel
		{
			get
			{
				return channel;
			}
			set
			{
				if (value == channel)
				{
					return;
				}

				channel = value;
				NotifyPropertyChanged(nameof(Channel));
			}
		}

		public Level Level
		{
			get
			{
				return level;
			}
			set
			{
				if (value == level)
				{
					return;
				}

				level = value;
				NotifyPropertyChanged(nameof(Level));
			}
		}
	}
}
