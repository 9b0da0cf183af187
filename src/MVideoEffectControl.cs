/*
 * Keeps brightness, contrast, saturation and hue for one decoder cell and pushes all four to the
 * device whenever any one of them is assigned. Values start at 127 with a reported maximum of 255,
 * and the setters store whatever they are given without checking it against EffectMax.
 */
using Pes.DecoderService;
using Pes.DecoderService.Commands;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDSDK
{
    public class MVideoEffectControl : MIVideoEffectControl
    {
        private readonly TvWallControl _tvWallControl;
        private readonly VideoCell _videoCell;

        protected int _bright;
        protected int _constrast;
        protected int _saturation;
        protected int _hue;
        /// <summary>
        /// Default and maximum are only reported to callers; no setter here checks values against
        /// them.
        /// </summary>
        protected int _effectDefault;
        protected int _effectMax;
        protected bool _isFrontEnd;

        public MVideoEffectControl(VideoCell videoCell, TvWallControl tvWallControl)
        {
            _videoCell = videoCell;
            _tvWallControl = tvWallControl;

            _effectDefault = 127;
            _effectMax = 255;
            _bright = 127;
            _constrast = 127;
            _saturation = 127;
            _hue = 127;
            _isFrontEnd = false;
        }

        /// <summary>
        /// Each filter setter stores its value and then resends all four values, so setting two
        /// properties sends two SetFilter commands.
        /// </summary>
        public int Bright
        {
            get { return _bright; }
            set
            {
                _bright = value;
                SetVideoEffect();
            }
        }
        public int Constrast
        {
            get { return _constrast; }
            set
            {
                _constrast = value;
                SetVideoEffect();
            }
        }
        public int Saturation
        {
            get { return _saturation; }
            set
            {
                _saturation = value;
                SetVideoEffect();
            }
        }
        public int Hue
        {
            get { return _hue; }
            set
            {
                _hue = value;
                SetVideoEffect();
            }
        }
        public int EffectDefault
        {
            get { return _effectDefault; }
            set { _effectDefault = value; }
        }
        public int EffectMax
        {
            get { return _effectMax; }
            set { _effectMax = value; }
        }
        public bool IsFrontEnd
        {
            get { return _isFrontEnd; }
            set
            {
                _isFrontEnd = value;
                GetVideoEffect();
            }
        }

        protected void GetVideoEffect()
        {
        }

        /// <summary>
        /// Writes the SetFilter operation and all four values into the cell, then sends it.
        /// Exceptions from the controller reach the caller of the property setter. The cell's
        /// operation type stays SetFilter until another command overwrites it.
        /// </summary>
        protected void SetVideoEffect()
        {
            _videoCell.OperType = VideoCell.VideoOperType.SetFilter;
            _videoCell.brightness = _bright;
            _videoCell.contrast = _constrast;
            _videoCell.saturation = _saturation;
            _videoCell.hue = _hue;
            _tvWallControl.ExecuteVideoCellCmd(_videoCell);
        }
    }
}
