/*
 * Wraps one decoder output channel of a TV wall. It reads and sets how many cells the channel is
 * split into, builds one MVideoScreen per possible cell on first need, and copies per-cell state
 * reported by the TvWallControl onto those screens. Every screen built here shares the
 * TvWallControl passed in by the creator. The screen list must be filled (through TotleCount or
 * CreateVideoScreen) before GetVideoScreenInfo can update anything, because that method only
 * writes into screens already in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pes.DecoderService;
using Pes.DecoderService.Commands;
using DALMELIO.Model.ISDK;
using log4net;

namespace DALMELIO.Model.MDSDK
{
	public class MMDChannel : MIMDChannel
	{
        /// <summary>
        /// Shared controller for this channel; every command for the channel and for its screens
        /// goes through it, and it is never replaced after construction.
        /// </summary>
        private readonly TvWallControl _tvWallControl;
        private readonly List<MIVideoScreen> _videoScreenList;
        /// <summary>
        /// Cell data from the last read in GetVideoScreenInfo; it is kept between calls and used
        /// again when a read returns nothing.
        /// </summary>
        private List<CellObjectData> _cellObjectDataList;
        /// <summary>
        /// Cached split count; holds -1 after a failed read.
        /// </summary>
        protected int _screenCount;
        /// <summary>
        /// Maximum cell count found by InitTotalCount, or -1 if that read threw.
        /// </summary>
        private int _totleCount;
        private static readonly ILog log = LogManager.GetLogger(typeof(MMDChannel));

        public MMDChannel(int channelID, TvWallControl tvWallControl)
		{
            ChannelID = channelID;
            _tvWallControl = tvWallControl;
            _videoScreenList = new List<MIVideoScreen>();
		}

        public int ChannelID { get; set; }

        /// <summary>
        /// Each read queries the device again, so the getter returns -1 whenever that query throws.
        /// </summary>
        public int ScreenCount
        {
            get
            {
                GetSplitScreenCount();
                return _screenCount;
            }
            set
            {
                // Writes are skipped when the value equals the cached count.
                if (_screenCount == value) return;
                // The value is stored before the Init command is sent because SetSplitScreenCount
                // reads the field, not a parameter.
                _screenCount = value;
                SetSplitScreenCount();
            }
        }

        public int TotleCount
        {
            // The screen list is built once, so TotleCount, CreateVideoScreen and
            // GetVideoScreenInfo share the screens already handed out.
            get { if (_videoScreenList.Count == 0) InitTotalCount(); return _totleCount; }
        }

        /// <summary>
        /// Rebuilds the screen list with one MVideoScreen per cell index from 0 to max-1; a maximum
        /// of 4 creates screens 0 to 3. If GetScreenMaxCells throws, the list stays empty and the
        /// count becomes -1, so the next TotleCount or CreateVideoScreen call tries again.
        /// </summary>
        private void InitTotalCount()
        {
            try
            {
                _videoScreenList.Clear();
                var maxCellCnt = _tvWallControl.GetScreenMaxCells(ChannelID);
                for (int i = 0; i < maxCellCnt; i++)
                {
                    _videoScreenList.Add(new MVideoScreen(ChannelID, i, _tvWallControl));
                }
                _totleCount = maxCellCnt;
            }
            catch (Exception)
            {
                _totleCount = -1;
            }
        }

        /// <summary>
        /// Returns the cached screen for screenID, or null when the index is past the end of the
        /// list, including when the device reported zero cells or the build failed. A negative
        /// screenID makes the indexer throw, and the catch turns that into null as well.
        /// </summary>
        public MIVideoScreen CreateVideoScreen(int screenID)
        {
            try
            {
                if (_videoScreenList.Count == 0) InitTotalCount();
                return screenID < _videoScreenList.Count ? _videoScreenList[screenID] : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Refreshes Description, IsOpenWin, and the picture and position values of each screen
        /// from the first entry returned for this channel. Cells are matched by CellIndex, and the
        /// loop stops at the first index beyond the screen list, so any later entries are not
        /// applied. Any exception, including a postime that long.Parse cannot read, is logged and
        /// leaves the update part-way done.
        /// </summary>
        public void GetVideoScreenInfo()
        {
            try
            {
                var screenObjList = _tvWallControl.GetScreenObjectDataList(new[] { ChannelID });
                // When nothing comes back, the cell list stored by an earlier call is applied
                // again.
                if (screenObjList != null && screenObjList.Length != 0)
                {
                        _cellObjectDataList = screenObjList[0].CellObjectDataList;
                   
                }
                foreach (CellObjectData cellObj in _cellObjectDataList)
                {
                    var index = cellObj.CellIndex;
                    if (index >= _videoScreenList.Count) break;
                    var screenInfo = _videoScreenList[index].ScreenInfo;

                    _videoScreenList[index].Description = cellObj.Description;
                    // A window counts as open exactly when the cell carries a non-blank
                    // description.
                    _videoScreenList[index].IsOpenWin = !string.IsNullOrWhiteSpace(cellObj.Description);
                    screenInfo.ChannelName = cellObj.ChannelName;
                    screenInfo.Title = cellObj.ChannelName;
                    screenInfo.Brightness = cellObj.brightness;
                    screenInfo.Contrast = cellObj.contrast;
                    screenInfo.Hue = cellObj.hue;
                    screenInfo.Saturation = cellObj.saturation;
                    // MTimePlayControl adds Postime as milliseconds to BeginPlayTime to compute
                    // the current playback position.
                    screenInfo.Postime = long.Parse(cellObj.postime);
                }
            }
            catch (Exception exception)
            {
                log.Error("GetVideoScreenInfo() error.", exception);
            }
        }

         /// <summary>
         /// Sends a Clear command for the whole channel and returns true whenever the call does not
         /// throw; exceptions from the controller reach the caller.
         /// </summary>
         public bool CloseAllScreen()
        {
            var screen = new Screen();
            screen.ScreenIndex = ChannelID;
            screen.OperType = Screen.ScreenOperType.Clear;
            _tvWallControl.ExecuteScreenCmd(screen);
            return true;
        }

        /// <summary>
        /// Reads the current split count into the cache; -1 marks a failed read.
        /// </summary>
        protected void GetSplitScreenCount()
        {
            try
            {
                _screenCount = _tvWallControl.GetScreenCells(ChannelID);
            }
            catch (Exception)
            {
                _screenCount = -1;
            }
        }

        /// <summary>
        /// Sends an Init command using the cached count; exceptions from the controller are not
        /// caught here.
        /// </summary>
        protected void SetSplitScreenCount()
        {
            var screen = new Screen();
            screen.ScreenIndex = ChannelID;
            screen.CellCount = _screenCount;
            screen.OperType = Screen.ScreenOperType.Init;
            _tvWallControl.ExecuteScreenCmd(screen);            
        }
	}
}
