// Stand-in for the decoder maker's client library Pes.DecoderService and for the decoder itself,
// not the real library: an in-process object that keeps a decoder's state, with no server behind it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pes.DecoderService.Commands;

namespace Pes.DecoderService
{
    /// <summary>
    /// The decoder: 4 outputs (decoder screens), each split into 1 cell at the start and into at
    /// most 16. A command for an output or cell that the decoder lacks throws.
    /// </summary>
    public class TvWallControl
    {
        private const int MaxCells = 16;
        private readonly List<CellObjectData>[] _screens = new List<CellObjectData>[4];

        internal TvWallControl()
        {
            for (int i = 0; i < _screens.Length; i++) _screens[i] = NewCells(1);
        }

        public int GetDecoderScreenCount()
        {
            return _screens.Length;
        }

        public int GetScreenCells(int screenIndex)
        {
            return Cells(screenIndex).Count;
        }

        public int GetScreenMaxCells(int screenIndex)
        {
            Cells(screenIndex);
            return MaxCells;
        }

        public void ExecuteScreenCmd(Screen screen)
        {
            var cellCount = Cells(screen.ScreenIndex).Count;
            if (screen.OperType == Screen.ScreenOperType.Init)
            {
                if (screen.CellCount < 1 || screen.CellCount > MaxCells)
                    throw new ArgumentOutOfRangeException("CellCount", screen.CellCount,
                                                          "A screen splits into 1 to " + MaxCells + " cells.");
                cellCount = screen.CellCount;
            }
            _screens[screen.ScreenIndex] = NewCells(cellCount);
        }

        public void ExecuteVideoCellCmd(VideoCell videoCell)
        {
            var cells = Cells(videoCell.DecodreIndex);
            var index = videoCell.CellIndex;
            if (index < 0 || index >= cells.Count)
                throw new ArgumentOutOfRangeException("CellIndex", index,
                                                      "Decoder screen " + videoCell.DecodreIndex + " has " + cells.Count + " cells.");
            var cell = cells[index];
            switch (videoCell.OperType)
            {
                case VideoCell.VideoOperType.Start:
                case VideoCell.VideoOperType.VodFile:
                    if (videoCell.AvObjectList == null || videoCell.AvObjectList.Count == 0)
                        throw new ArgumentException("The command carries no stream.", "videoCell");
                    cell.ChannelName = videoCell.AvObjectList[0].avName;
                    cell.Description = videoCell.AvObjectList[0].description;
                    cell.postime = "0";
                    cell.PlayState = null;
                    break;
                case VideoCell.VideoOperType.SetFilter:
                    cell.brightness = videoCell.brightness;
                    cell.contrast = videoCell.contrast;
                    cell.hue = videoCell.hue;
                    cell.saturation = videoCell.saturation;
                    break;
                case VideoCell.VideoOperType.SetTime:
                    cell.postime = videoCell.Play_SetTime.ToString(CultureInfo.InvariantCulture);
                    break;
                case VideoCell.VideoOperType.GetTime:
                    break;
                case VideoCell.VideoOperType.Clear:
                    cells[index] = new CellObjectData(index);
                    break;
                default:
                    cell.PlayState = videoCell.OperType;
                    break;
            }
        }

        public ScreenObjectData[] GetScreenObjectDataList(int[] screenIndexes)
        {
            return screenIndexes.Select(i => new ScreenObjectData
                {
                    CellObjectDataList = Cells(i).Select(cell => cell.Copy()).ToList()
                }).ToArray();
        }

        private List<CellObjectData> Cells(int screenIndex)
        {
            if (screenIndex < 0 || screenIndex >= _screens.Length)
                throw new ArgumentOutOfRangeException("screenIndex", screenIndex,
                                                      "The decoder has " + _screens.Length + " screens.");
            return _screens[screenIndex];
        }

        private static List<CellObjectData> NewCells(int count)
        {
            return Enumerable.Range(0, count).Select(i => new CellObjectData(i)).ToList();
        }
    }
}
