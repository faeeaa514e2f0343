/*
 * Contract for a cast-device popup that can be shown and marked paused.
 */
namespace SyviRen.Core.Component
{
	public interface ICastDevicesPopup
	{
		bool IsPaused { get; set; }

		void ShowPopup ();
	}
}
