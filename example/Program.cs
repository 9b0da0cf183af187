/*
 * Runs the library's jobs once against one decoder and prints each result: it connects, splits
 * output 0 into four cells, opens a live stream in cell 0 and a one-hour recording in cell 1,
 * seeks, speeds up and pauses the recording, and changes the live picture. It then prints every
 * cell, stops and empties the cells, and prints them again. Each PrintCells call comes after
 * GetVideoScreenInfo, the order the tests also use before reading cell state.
 */
using System;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDSDK.Example
{
    /// <summary>
    /// One short run of the library's jobs against the decoder at the address and port given as
    /// the two arguments.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument is the address and the second is the port; with fewer than two
            // arguments, or a port that is not a number, this line throws.
            var decoder = new MMultiDecoder(args[0], int.Parse(args[1]));
            Console.WriteLine("ConnectMultiDecoder: " + decoder.ConnectMultiDecoder());
            Console.WriteLine("MultiDecoderType: " + decoder.MultiDecoderType);
            Console.WriteLine("ChannelCount: " + decoder.ChannelCount);
            foreach (var mdChannel in decoder.MDChannels) Console.WriteLine("MDChannels: ChannelID " + mdChannel.ChannelID);

            var channel = decoder.CreateMDChannel(0);
            channel.ScreenCount = 4;
            Console.WriteLine("ScreenCount: " + channel.ScreenCount + ", TotleCount: " + channel.TotleCount);

            // The encoder's video server is taken to run on the decoder's host.
            var server = new Entity
                {
                    ObjName = "video server",
                    LoginInfo = new MLoginInfo {ServerIP = args[0], ServerPort = 9001, UserName = "demo", UserPassword = "demo"}
                };
            // The tests expect Remark and ObjName to come back as the cell's Description and
            // ChannelName.
            var encoder = new Entity {ObjName = "gate camera", Remark = "Gate", HostServer = server};
            // The tests expect null when the cell lies outside the channel's current split.
            var live = channel.CreateVideoScreen(0).OpenEncoder(encoder, null);
            Console.WriteLine("OpenEncoder on cell 0: " + (live != null));

            var begin = new DateTime(2026, 12, 1, 8, 0, 0);
            var record = new MManageServerRecordInfo
                {
                    RelationEncoder = encoder,
                    BeginPlayTime = begin,
                    EndPlayTime = begin.AddHours(1),
                    LevelID = 1
                };
            var playback = channel.CreateVideoScreen(1).OpenServerRecord(record);
            Console.WriteLine("OpenServerRecord on cell 1: " + (playback != null));
            // Ten minutes into the span. The tests map 5 s to Postime 5000, so this position is
            // 600000 ms.
            playback.TimePlayCtrl.CurrentPlayTime = begin.AddMinutes(10);
            Console.WriteLine("PlayFast: " + playback.TimePlayCtrl.PlayFast());
            playback.TimePlayCtrl.IsPlay = false;
            live.VideoEffectCtrl.Bright = 200;
            live.VideoEffectCtrl.Constrast = 90;

            channel.GetVideoScreenInfo();
            PrintCells(channel);
            Console.WriteLine("Recording CurrentPlayTime: " + playback.TimePlayCtrl.CurrentPlayTime.ToString("yyyy-MM-dd HH:mm:ss"));

            Console.WriteLine("StopPlay on cell 0: " + live.StopPlay());
            Console.WriteLine("CloseAllScreen: " + channel.CloseAllScreen());
            channel.GetVideoScreenInfo();
            PrintCells(channel);
        }

        private static void PrintCells(MIMDChannel channel)
        {
            // In the tests a channel the decoder lacks reports ScreenCount -1, so for such a
            // channel this loop prints nothing.
            for (int i = 0; i < channel.ScreenCount; i++)
            {
                var screen = channel.CreateVideoScreen(i);
                Console.WriteLine("cell " + i + ": IsOpenWin " + screen.IsOpenWin + ", Description " + screen.Description
                                  + ", ChannelName " + screen.ScreenInfo.ChannelName + ", Brightness " + screen.ScreenInfo.Brightness);
            }
        }
    }
}
