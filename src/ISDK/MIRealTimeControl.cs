/*
 * Declares the handle that OpenEncoder returns for a live stream: its picture and volume controls,
 * a snapshot, stop and pause commands, and two events.
 */
using System;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Handle for a stream open in a cell.
    /// </summary>
    public interface MIRealTimeControl
    {
        DateTime? OpenStreamTime { get; set; }

        MIVideoEffectControl VideoEffectCtrl { get; set; }

        MIVideoVolumeControl VideoVolumeCtrl { get; set; }

        MIStreamInfoControl StreamInfoCtrl { get; set; }

        MIOSD OSD { get; set; }

        MIDGZoom DGZoom { get; set; }

        MIServerOSDControl ServerOSD { get; set; }

        bool Capture(string filename);

        /// <summary>
        /// The tests expect true here, and IsOpenWin false after the next GetVideoScreenInfo.
        /// </summary>
        bool StopPlay();

        void PausePlay(bool p);

        event EventHandler RobbedEvent;

        event EventHandler StreamStopEvent;
    }
}
