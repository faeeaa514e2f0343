/*
 * Holds a log channel name and its level as bindable properties, raising a change notification
 * only when a new value differs from the current one.
 */
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    public class LogItem : NotifyProperty
    {
        private string channel;
        private Level level;

        public string Channel
        {
            get => this.channel;
            set
            {
                // String equality here is by value, so re-assigning the same channel text does not
                // notify.
                if(value == this.channel)
                {
                    return;
                }
                this.channel = value;
                this.NotifyPropertyChanged(nameof(this.Channel));
            }
        }

        public Level Level
        {
            get => this.level;
            set
            {
                if (value == this.level)
                {
                    return;
                }

                this.level = value;
                this.NotifyPropertyChanged(nameof(this.Level));
            }
        }

        public LogItem() { }
    }
}
