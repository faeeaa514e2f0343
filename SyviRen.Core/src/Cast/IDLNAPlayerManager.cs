/*
 * Exposes the current DLNA player and raises change notifications for its properties.
 */
using System.ComponentModel;
using VeldaVo.Control;

namespace SyviRen.Core.Cast
{
	public interface IDLNAPlayerManager : INotifyPropertyChanged
	{
		VeldaVo.Control.Player CurrentPlayer { get; set; }
	}
}
