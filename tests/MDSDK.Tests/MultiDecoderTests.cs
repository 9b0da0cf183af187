/*
 * Drives MMultiDecoder as a caller would and checks what each job leaves in the in-process
 * decoder's cells. ServiceFactory hands out one decoder per address and port for the whole
 * process, so each test takes its own port and starts from four outputs of one empty cell each; a
 * shared port would carry cell state from one test into another. PlayState reads that same decoder
 * directly to see which play command a cell got last.
 */
using System;
using System.Linq;
using DALMELIO.Model.ISDK;
using Pes.DecoderService;
using Pes.DecoderService.Commands;
using Xunit;

namespace DALMELIO.Model.MDSDK.Tests
{
    /// <summary>
    /// Each job through MMultiDecoder as a caller uses it, each test on a decoder port of its own.
    /// </summary>
    public class MultiDecoderTests
    {
        private const string Address = "127.0.0.1";
        private static readonly DateTime Begin = new DateTime(2026, 12, 1, 8, 0, 0);

        [Fact]
        public void ConnectListsTheOutputs()
        {
            var decoder = new MMultiDecoder(Address, 9101);

            Assert.True(decoder.ConnectMultiDecoder());
            // The expected type string is fixed; the four channels match the decoder's four
            // outputs.
            Assert.Equal("MD880", decoder.MultiDecoderType);
            Assert.Equal(4, decoder.ChannelCount);
            Assert.Equal(new[] {0, 1, 2, 3}, decoder.MDChannels.Select(c => c.ChannelID));
        }

        [Fact]
        public void SplitSetOnAFreshChannelIsReadBack()
        {
            var channel = new MMultiDecoder(Address, 9102).CreateMDChannel(1);

            channel.ScreenCount = 4;

            Assert.Equal(4, channel.ScreenCount);
            // 16 equals the decoder's most cells per output.
            Assert.Equal(16, channel.TotleCount);
        }

        [Fact]
        public void LiveStreamShowsInTheCellUntilStopped()
        {
            var channel = new MMultiDecoder(Address, 9103).CreateMDChannel(0);
            var screen = channel.CreateVideoScreen(0);

            // The decoder copies the stream's name and description into the cell, which is how
            // "gate camera" and "Gate" come back.
            var live = screen.OpenEncoder(Encoder(), null);
            // The decoder hands out copies of its cells, so ScreenInfo shows a change only after
            // this re-read.
            channel.GetVideoScreenInfo();

            Assert.True(screen.IsOpenWin);
            Assert.Equal("Gate", screen.Description);
            Assert.Equal("gate camera", screen.ScreenInfo.ChannelName);

            Assert.True(live.StopPlay());
            channel.GetVideoScreenInfo();

            // The decoder's Clear replaces the cell with a fresh one whose Description is null.
            Assert.False(screen.IsOpenWin);
            Assert.Null(screen.Description);
        }

        [Fact]
        public void RecordingSeeksPlaysAndStops()
        {
            var channel = new MMultiDecoder(Address, 9104).CreateMDChannel(0);
            channel.ScreenCount = 4;
            var screen = channel.CreateVideoScreen(2);
            var record = new MManageServerRecordInfo
                {
                    RelationEncoder = Encoder(), BeginPlayTime = Begin, EndPlayTime = Begin.AddHours(1), LevelID = 1
                };

            // Opening a recording is expected to leave Play as the cell's last play command.
            var time = screen.OpenServerRecord(record).TimePlayCtrl;
            Assert.Equal(VideoCell.VideoOperType.Play, PlayState(9104, 2));
            Assert.Equal(16, channel.TotleCount);
            // The seek goes to the decoder as 5000 ms from the start. The decoder stores that as
            // the text "5000", which ScreenInfo.Postime reads back as the number 5000.
            time.CurrentPlayTime = Begin.AddSeconds(5);
            channel.GetVideoScreenInfo();

            Assert.Equal(5000, screen.ScreenInfo.Postime);
            Assert.Equal(Begin.AddSeconds(5), time.CurrentPlayTime);

            // Each speed command should replace the cell's last play command, so each assert
            // checks only the command just sent.
            time.PlayFast();
            Assert.Equal(VideoCell.VideoOperType.Fast, PlayState(9104, 2));
            time.PlaySlow();
            Assert.Equal(VideoCell.VideoOperType.Slow, PlayState(9104, 2));
            time.PlayNormal();
            Assert.Equal(VideoCell.VideoOperType.Normal, PlayState(9104, 2));
            time.PlayFrame();
            Assert.Equal(VideoCell.VideoOperType.FrameIn, PlayState(9104, 2));
            time.IsPlay = false;
            Assert.Equal(VideoCell.VideoOperType.Pause, PlayState(9104, 2));

            // Stopping is expected to empty the cell, so IsOpenWin turns false after the re-read.
            Assert.True(time.Stop(false));
            channel.GetVideoScreenInfo();
            Assert.False(screen.IsOpenWin);
        }

        [Fact]
        public void PictureIsReadBackAfterGetVideoScreenInfo()
        {
            var channel = new MMultiDecoder(Address, 9105).CreateMDChannel(0);
            var screen = channel.CreateVideoScreen(0);
            var effect = screen.OpenEncoder(Encoder(), null).VideoEffectCtrl;

            // These values all differ from an empty cell's 127, so reading them back shows the
            // SetFilter command reached the cell.
            effect.Bright = 200;
            effect.Constrast = 90;
            effect.Hue = 30;
            effect.Saturation = 250;
            channel.GetVideoScreenInfo();

            var info = screen.ScreenInfo;
            Assert.Equal(new[] {200, 90, 30, 250}, new[] {info.Brightness, info.Contrast, info.Hue, info.Saturation});
        }

        [Fact]
        public void CloseAllScreenEmptiesEveryCell()
        {
            var channel = new MMultiDecoder(Address, 9106).CreateMDChannel(0);
            // Cells 0 and 3 exist only because the split is 4; the decoder's Clear rebuilds the
            // output with the same count, so ScreenCount stays 4.
            channel.ScreenCount = 4;
            channel.CreateVideoScreen(0).OpenEncoder(Encoder(), null);
            channel.CreateVideoScreen(3).OpenEncoder(Encoder(), null);

            Assert.True(channel.CloseAllScreen());
            channel.GetVideoScreenInfo();

            Assert.Equal(4, channel.ScreenCount);
            Assert.All(Enumerable.Range(0, 4), i => Assert.False(channel.CreateVideoScreen(i).IsOpenWin));
        }

        [Fact]
        public void WhatTheDecoderLacksGivesErrorValues()
        {
            var decoder = new MMultiDecoder(Address, 9107);
            // Channel 9 lies past the decoder's four outputs, where the decoder throws; the
            // library is expected to give -1 instead.
            var missing = decoder.CreateMDChannel(9);
            Assert.Equal(-1, missing.ScreenCount);
            Assert.Equal(-1, missing.TotleCount);

            var channel = decoder.CreateMDChannel(0);
            // The valid cells are 0 to 15, so -1 and 16 both give null.
            Assert.Null(channel.CreateVideoScreen(-1));
            Assert.Null(channel.CreateVideoScreen(16));

            // The object for cell 3 exists, but fresh channel 0 has one cell, so the decoder
            // throws on it and opening is expected to give null and leave IsOpenWin false.
            var outside = channel.CreateVideoScreen(3);
            Assert.Null(outside.OpenEncoder(Encoder(), null));
            Assert.False(outside.IsOpenWin);
            Assert.Null(outside.OpenServerRecord(new MManageServerRecordInfo {RelationEncoder = Encoder()}));
            Assert.False(outside.IsOpenWin);
        }

        private static MIEntity Encoder()
        {
            // The hosting server's LoginInfo carries only an address and port 9001, apart from the
            // 91xx decoder ports.
            var server = new TestEntity {LoginInfo = new MLoginInfo {ServerIP = Address, ServerPort = 9001}};
            return new TestEntity {ObjName = "gate camera", Remark = "Gate", HostServer = server};
        }

        private static VideoCell.VideoOperType? PlayState(int port, int cell)
        {
            // Reaching the decoder through the same address and port gives the object the library
            // drove; only output 0 is read.
            var cells = ServiceFactory.CreateTvWallControl(Address, port).GetScreenObjectDataList(new[] {0});
            return cells[0].CellObjectDataList[cell].PlayState;
        }
    }
}
