/*
 * Extends the image section with song name, sub-name, a song type image, an options image flag and
 * a read-only anchor rectangle, and can play a toast animation with queued-song feedback text. The
 * Imp interface gives native access.
 */
using System;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Structure;

namespace SyviRen.UI.Core.API.Component
{
    public interface ISectionSongProperty : ISectionImageProperty
    {
        string Name { get; set; }
        string SubName { get; set; }
        string SongTypeImage { get; set; }
        Action NameAction { get; set; }
        bool OptionsImageIsVisible { get; set; }
        Rectangle AnchorSubset { get; }
        void StartToastAnimation(string songQueuedFeedback);
    }

    public interface ISectionSongPropertyImp : IPropertyImplementor
    {
        T GetNativeInterface<T>() where T : class;
    }

}
