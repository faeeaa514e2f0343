/*
 * Holds the current DLNA player and notifies only when a different instance is assigned.
 * CastDeviceManager sets the player on connect and clears it on disconnect.
 */
using VeldaVo.Control;
using Cyrodor.UI.Core.API.Utils;

using Player = VeldaVo.Control.Player;

namespace SyviRen.Core.Cast {
    public class DLNAPlayerManager : NotifyProperty, IDLNAPlayerManager {
        private VeldaVo.Control.Player currentPlayer;

        public VeldaVo.Control.Player CurrentPlayer {
            get { return currentPlayer; }
            set {
                if(value != currentPlayer) {
                    currentPlayer = value;
                    NotifyPropertyChanged(nameof(CurrentPlayer));
                }
            }
        }
    }
}
