/*
 * Keeps the now-playing state in step with a PlayerModel and a PlayerButtonManager through two
 * Binding objects. The constructor wires both bindings and then registers. Any change to the
 * current song, the current player's time, or the four Show* button properties routes to
 * UpdateNowPlaying. Dispose releases both bindings.
 */
using System;


using SyviRen.Core.Model;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core
{
  public class NowPlayingManager : Java.Lang.Object
  {
    private readonly PlayerModel playerModel;
    private readonly PlayerButtonManager playerButtonManager;
    private Binding playerBinding;
    private Binding buttonBinding;

    /// <summary>
    /// Runs the platform hook first, then drops the bindings, and calls the base Java object's
    /// Dispose last.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      PlatformDispose(disposing);

      if (disposing)
      {
        // Each field is nulled after disposal, so a second Dispose call skips it instead of
        // disposing it twice.
        if (buttonBinding != null)
        {
          buttonBinding.Dispose();
          buttonBinding = null;
        }

        if (playerBinding != null)
        {
          playerBinding.Dispose();
          playerBinding = null;
        }
      }

      base.Dispose(disposing);
    }

    public NowPlayingManager(PlayerModel model, PlayerButtonManager buttonManager)
    {
      this.playerModel = model;
      this.playerButtonManager = buttonManager;

      // Create the player binding
      this.playerBinding = new Binding();
      this.playerBinding.Bind("CurrentSong", () => UpdateNowPlaying());
      // The path goes through CurrentPlayer into its CurrentTime; the old and new times are
      // ignored, since only the fact of a change matters.
      this.playerBinding.ChainBind<long?>("CurrentPlayer.CurrentTime", (oldValue, newValue) => { UpdateNowPlaying(); });
      this.playerBinding.BindingSource = this.playerModel;

      // Create the button binding
      this.buttonBinding = new Binding();
      this.buttonBinding.Bind("ShowPrevious", () => UpdateNowPlaying());
      this.buttonBinding.Bind("ShowNext", () => UpdateNowPlaying());
      this.buttonBinding.Bind("ShowPlay", () => UpdateNowPlaying());
      this.buttonBinding.Bind("ShowPause", () => UpdateNowPlaying());
      this.buttonBinding.BindingSource = this.playerButtonManager;

      Register();
    }

    private void Register()
    {
    }

    private void UpdateNowPlaying()
    {
    }

    #region Platform Specific

    /// <summary>
    /// This method allow the platform to dispose the object.
    /// </summary>
    /// <param name="disposing">True if the object is being disposed explicitly.</param>
    private void PlatformDispose(bool disposing)
    {
    }

    #endregion
  }
}
