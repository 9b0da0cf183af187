/*
 * Drives playback of a recording on one decoder cell. Each speed, pause, seek or position request
 * sets an operation type on the VideoCell and sends it through TvWallControl. Positions are
 * measured in milliseconds from BeginPlayTime, both when seeking and when reading the position
 * back from the Postime that MMDChannel.GetVideoScreenInfo writes into the screen info.
 * BeginPlayTime must therefore be set before CurrentPlayTime is read or written.
 */
using System;
using Pes.DecoderService;
using Pes.DecoderService.Commands;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDSDK
{
    public class MTimePlayControl : MITimePlayControl,MIRecordBaseInfo
    {
        private readonly VideoCell _videoCell;
        private readonly VideoScreenInfo _screenInfo;

        /// <summary>
        /// Backing field for IsPlay; the speed methods set it directly so they do not also send a
        /// Play command.
        /// </summary>
        protected bool _isPlay;
        protected DateTime _currentPlayTime;
        private readonly TvWallControl _tvWallControl;

        public MTimePlayControl(VideoCell videoCell, VideoScreenInfo screenInfo,TvWallControl tvWallControl)
        {
            _videoCell = videoCell;
            _screenInfo = screenInfo;
            _tvWallControl = tvWallControl;
            // Starts at normal speed; none of the speed methods here change this value.
            PlaySpeed = 1.0;
        }

        public PlaybackTypes PlaybackType { get; set; }

        public DateTime BeginDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public int LevelID { get; set; }

        public DateTime BeginPlayTime { get; set; }
        public DateTime EndPlayTime { get; set; }

        public double PlaySpeed { get; set; }

        public bool IsEnd { get; set; }

        public bool IsReverse { get; private set; }
        public bool ReversePlayMode { get; set; }
        /// <summary>
        /// Every assignment sends a command, Play for true and Pause for false, even when the value
        /// is unchanged.
        /// </summary>
        public bool IsPlay
        {
            get { return _isPlay; }
            set
            {
                _isPlay = value;
                IsPlayChanged();
            }
        }

        /// <summary>
        /// A read sends a GetTime request and then computes the position from the screen info's
        /// Postime, so the result reflects whatever Postime was last stored there. A write seeks to
        /// the given time.
        /// </summary>
        public DateTime CurrentPlayTime
        {
            get
            {
                GetPlayTime();
                return _currentPlayTime;
            }
            set
            {
                _currentPlayTime = value;
                SetPlayTime();
            }
        }

        public bool IsInFinish { get; set; }

        /// <summary>
        /// Marks playback as running without sending Play, then sends the speed change; returns
        /// false only when no controller is set.
        /// </summary>
        public bool PlayFast()
        {
            IsEnd = false;
            _isPlay = true;
            return PlaybackControl(VideoCell.VideoOperType.Fast);
        }

        public bool PlayNormal()
        {
            IsEnd = false;
            _isPlay = true;
            return PlaybackControl(VideoCell.VideoOperType.Normal);
        }

        public bool PlaySlow()
        {
            IsEnd = false;
            _isPlay = true;
            return PlaybackControl(VideoCell.VideoOperType.Slow);
        }

        /// <summary>
        /// Returns true without sending any command.
        /// </summary>
        public bool PlayBackward(bool isRevert)
        {
            return true;
        }

        /// <summary>
        /// Steps one frame; unlike the speed methods, it leaves the play flag unchanged.
        /// </summary>
        public bool PlayFrame()
        {
            IsEnd = false;
            return PlaybackControl(VideoCell.VideoOperType.FrameIn);
        }

        protected void PlayVideo()
        {
            IsEnd = false;
            PlaybackControl(VideoCell.VideoOperType.Play);
        }

        protected void PauseVideo()
        {
            PlaybackControl(VideoCell.VideoOperType.Pause);
        }

        protected void SetPlayTime()
        {
            // Example: BeginPlayTime 10:00:00 and a target of 10:01:30.500 give Play_SetTime
            // 90500. Offsets larger than int.MaxValue milliseconds (about 24.8 days) do not fit
            // this int field.
            _videoCell.Play_SetTime = (int)(_currentPlayTime - BeginPlayTime).TotalMilliseconds;
            PlaybackControl(VideoCell.VideoOperType.SetTime);
        }

        protected void GetPlayTime()
        {
            PlaybackControl(VideoCell.VideoOperType.GetTime);

            // Example: Postime 90500 with BeginPlayTime 10:00:00 gives 10:01:30.500.
            _currentPlayTime = BeginPlayTime.AddMilliseconds(_screenInfo.Postime);
        }

        /// <summary>
        /// Sends Clear and returns true regardless of PlaybackControl's result, even when no
        /// controller is set.
        /// </summary>
        public bool Stop(bool delay)
        {
            PlaybackControl(VideoCell.VideoOperType.Clear);
            return true;
        }

        private void IsPlayChanged()
        {
            if(_isPlay)
            {
                PlayVideo();
            }else
            {
                PauseVideo();
            }
        }

        /// <summary>
        /// Central send step for every playback command. Play_SetTime is reset to 0 for every
        /// operation except SetTime, so a seek offset left on the cell is not sent again with a
        /// later command. Returns false only when there is no controller; exceptions from the send
        /// reach the caller.
        /// </summary>
        private bool PlaybackControl(VideoCell.VideoOperType operationType)
        {
            if (_tvWallControl == null) return false;
            _videoCell.OperType = operationType;
            if (operationType != VideoCell.VideoOperType.SetTime) _videoCell.Play_SetTime = 0;
            _tvWallControl.ExecuteVideoCellCmd(_videoCell);
            return true;
        }
    }
}
