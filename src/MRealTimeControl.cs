/*
 * Handle returned when a screen opens a live encoder stream; it issues commands on the screen's
 * VideoCell through the shared TvWallControl. Only the video-effect control is built, and the
 * volume, stream-info, OSD, zoom and server-OSD properties stay null unless a caller assigns them.
 */
using System;
using Pes.DecoderService;
using Pes.DecoderService.Commands;
using DALMELIO.Model.ISDK;
using log4net;

namespace DALMELIO.Model.MDSDK
{
    public class MRealTimeControl:MIRealTimeControl
    {
        /// <summary>
        /// Provided by the opening MVideoScreen and passed on to the effect control.
        /// </summary>
        private readonly VideoCell _videoCell;
        private readonly TvWallControl _tvWallControl;
        private static readonly ILog log = LogManager.GetLogger(typeof (MRealTimeControl));

        public DateTime? OpenStreamTime { get; set; }

        public MRealTimeControl(VideoCell videoCell, TvWallControl tvWallControl)
        {
            _videoCell = videoCell;
            _tvWallControl = tvWallControl;
            InitControls();
        }

        private void InitControls()
        {
            VideoEffectCtrl = new MVideoEffectControl(_videoCell, _tvWallControl);
        }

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
        /// Clears the cell's stream list and sends a Clear command. Returns false when no
        /// controller exists or when the command throws, logging the exception in that case. Unlike
        /// MVideoScreen.StopPlay, it leaves the screen's Description and IsOpenWin untouched.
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
        public event EventHandler RobbedEvent;
        /// <summary>
        /// Passes the message as sender and null as event args; copying the delegate first keeps
        /// the null check and the call on the same snapshot.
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
