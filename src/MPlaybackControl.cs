/*
 * Playback handle returned when a screen opens a server recording. It receives the screen's
 * VideoCell, screen info and TvWallControl and passes them to the time-play and video-effect
 * controls it builds. Commands from any of these objects set fields on that same VideoCell before
 * sending it. The other control properties stay null unless a caller assigns them.
 */
using System;
using Pes.DecoderService;
using Pes.DecoderService.Commands;
using DALMELIO.Model.ISDK;
using log4net;

namespace DALMELIO.Model.MDSDK
{
    public class MPlaybackControl:MIPlaybackControl, MIRealTimeControl
    {
        /// <summary>
        /// Received from MVideoScreen and passed on to both sub-controls built in InitControls.
        /// </summary>
        private readonly VideoCell _videoCell;
        private readonly TvWallControl _tvWallControl;
        private readonly VideoScreenInfo _screenInfo;
                private static readonly ILog log = LogManager.GetLogger(typeof (MPlaybackControl));

        public DateTime? OpenStreamTime { get; set; }

        public MPlaybackControl(VideoCell videoCell, VideoScreenInfo screenInfo, TvWallControl tvWallControl)
        {
            _videoCell = videoCell;
            _screenInfo = screenInfo;
            _tvWallControl = tvWallControl;
            InitControls();
        }

        /// <summary>
        /// Called from the constructor, so both sub-controls exist before OpenServerRecord
        /// configures TimePlayCtrl.
        /// </summary>
        private void InitControls()
        {
            VideoEffectCtrl = new MVideoEffectControl(_videoCell,_tvWallControl);
            TimePlayCtrl = new MTimePlayControl(_videoCell, _screenInfo,_tvWallControl);
        }

        public MIEntity RelationEncoder{ get; set; }

        public PlaybackTypes PlaybackType { get; set; }

        public MManageServerRecordInfo ServerRecordInfo { get; set; }

        public MITimePlayControl TimePlayCtrl { get; set; }

        public MIVideoEffectControl VideoEffectCtrl { get; set; }

        public MIVideoVolumeControl VideoVolumeCtrl { get; set; }

        public MIStreamInfoControl StreamInfoCtrl { get; set; }

        public MIOSD OSD { get; set; }

        public MIDGZoom DGZoom { get; set; }

        public MIServerOSDControl ServerOSD { get; set; }

        public bool Capture(string filename)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets the Clear operation and drops the stream list before sending. Returns false if no
        /// controller is set, or if the command throws, in which case the exception is logged.
        /// </summary>
        public bool StopPlay()
        {
            if (_tvWallControl == null) return false;
            _videoCell.OperType = VideoCell.VideoOperType.Clear;
            _videoCell.AvObjectList = null;
            try
            {
                _tvWallControl.ExecuteVideoCellCmd(_videoCell);
                return true;
            }
            catch (Exception exception)
            {
                log.Error("StopPlay() error", exception);
                return false;
            }
        }

        /// <summary>
        /// The cast assumes TimePlayCtrl is still the MTimePlayControl built in InitControls;
        /// assigning another implementation makes this throw.
        /// </summary>
        internal void SetPlaybacked(PlaybackTypes playbackType)
        {
            // IsPlay is set last so the Play command it triggers in MTimePlayControl goes out
            // after the playback type has been copied across.
            PlaybackType =playbackType;
            ((MTimePlayControl)TimePlayCtrl).PlaybackType = playbackType;
            TimePlayCtrl.IsPlay = true;
        }

        public event EventHandler RobbedEvent;
        /// <summary>
        /// Raises RobbedEvent with the message as sender and null event args. The delegate is
        /// copied first so the null check and the call use the same snapshot.
        /// </summary>
        protected void OnRobbedEvent(object msg)
        {
            EventHandler handler = RobbedEvent;
            if (handler != null) handler(msg, null);
        }
        public event EventHandler StreamStopEvent;
        /// <summary>
        /// Same pattern as OnRobbedEvent, for StreamStopEvent.
        /// </summary>
        protected void OnStreamStopEvent(object msg)
        {
            EventHandler handler = StreamStopEvent;
            if (handler != null) handler(msg, null);
        }
        public void PausePlay(bool p)
        {
            throw new NotImplementedException();
        }
    }
}
