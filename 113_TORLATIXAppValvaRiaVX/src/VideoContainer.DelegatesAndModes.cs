using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
   public partial class VideoContainer : UserControl
   {
      #region (class) ContainerMode

      /// <summary>
      /// Selects what the container is showing. None is the default value of the enum, so an unset
      /// field reads as None.
      /// </summary>
      public enum ContainerMode
      {
         None,
         LiveVideo,
         PlaybackVideo,
         FotoBrowse,
         SingleFoto,
         EditPhoto
      }

      #endregion

      private delegate void JogShuttleRingDelegate(int value);

      #region (class) PhotoEventHandler

      public delegate void PhotoEventHandler(object sender, String photoFile);

      #endregion

      #region (class) UpdatePlayerPlaybackPositionMode

      /// <summary>
      /// How a new playback position is applied to the player. None is the default value.
      /// </summary>
      public enum UpdatePlayerPlaybackPositionMode
      {
         None,
         DelayedUpdate,
         ImmediateUpdate,
         // the names the track bar's handlers use: no update while the player moves the track bar, else the normal one
         PassiveDontUpdatePlayer = None,
         UpdateFromFirstMessage = DelayedUpdate
      }

      #endregion
   }
}
