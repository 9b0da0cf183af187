/*
 * Represents one cell of a decoder channel and opens streams into it: a live encoder stream
 * through OpenEncoder, or a server recording through OpenServerRecord. Each returns a control
 * object built over this screen's VideoCell and TvWallControl. Opening fills the cell's stream
 * list from the encoder's host-server login data, sets an operation type and sends the cell;
 * StopPlay clears it again. IsOpenWin follows whether the last open or stop command went through,
 * and MMDChannel.GetVideoScreenInfo also overwrites it from device data.
 */
using System;
using System.Collections.Generic;
using Pes.DecoderService;
using Pes.DecoderService.Commands;
using DALMELIO.Model.ISDK;
using DALMELIO.Model.ISDK.Record;
using log4net;

namespace DALMELIO.Model.MDSDK
{
    public class MVideoScreen : MIVideoScreen, MIVideoWin
    {
        /// <summary>
        /// Single command object for this cell, addressed by cell index and channel. This screen
        /// and the controls it returns all write the operation type and fields into this cell
        /// before sending it.
        /// </summary>
        private readonly VideoCell _videoCell;
        private readonly TvWallControl _tvWallControl;
        private static readonly ILog log = LogManager.GetLogger(typeof (MVideoScreen));

        public MVideoScreen(int channlID, int screenID, TvWallControl tvWallControl)
        {
            ChannelID = channlID;
            ScreenID = screenID;
            _tvWallControl = tvWallControl;
            _videoCell = new VideoCell{CellIndex = ScreenID, DecodreIndex = ChannelID};
            // ScreenInfo is created here and later filled by MMDChannel.GetVideoScreenInfo;
            // OpenServerRecord hands it to the playback control.
            ScreenInfo = new VideoScreenInfo {IsError = false};
        }

        public int ChannelID { get; set; }

        public int ScreenID { get; set; }

        public VideoScreenInfo ScreenInfo { get; set; }

        public int Hwnd { get; set; }

        public string Description { get; set; }

        public VideoScreenInfo LastScreenInfo { get; set; }

        public bool IsOpenWin { get; set; }

        /// <summary>
        /// Builds a single live stream entry (stream type 0) from the encoder's host-server login
        /// and name, then sends a Start command. Returns a new MRealTimeControl on success, and
        /// null when no controller is set or the send throws, with IsOpenWin set to match the
        /// outcome. A null encoder or HostServer makes the property reads throw before the try
        /// block, so that exception reaches the caller.
        /// </summary>
        public MIRealTimeControl OpenEncoder(MIEntity encoder, string param)
        {
            if (_tvWallControl == null) return null;
            var loginInfo = new MMDLoginInfo
                {
                    PVGIPAddress = encoder.HostServer.LoginInfo.ServerIP,       //IPC编码器解码服务器IP
                    PVGPort = encoder.HostServer.LoginInfo.ServerPort,      //IPC编码器解码服务器端口
                    PVGUid = encoder.HostServer.LoginInfo.UserName,        //IPC编码器解码服务器用户名
                    PVGPassWord = encoder.HostServer.LoginInfo.UserPassword,    //IPC编码器解码服务器密码
                    AvName = encoder.ObjName,           //音视频名称
                    Description = encoder.Remark,   //视窗描述
                    StreamType = 0,                     //0：实时码流
                };
            var avObjectList = new List<AvObject>();
            var avObject = new AvObject(loginInfo.PVGIPAddress, loginInfo.PVGPort, loginInfo.PVGUid,
                                        loginInfo.PVGPassWord, loginInfo.AvName, loginInfo.StreamType,
                                        loginInfo.Description);
            avObjectList.Add(avObject);

            // The operation type and stream list are written onto the cell before the send because
            // ExecuteVideoCellCmd takes the whole cell; they stay on the cell if the send fails.
            _videoCell.OperType = VideoCell.VideoOperType.Start;
            _videoCell.AvObjectList = avObjectList;

            try
            {
                _tvWallControl.ExecuteVideoCellCmd(_videoCell);
                IsOpenWin = true;
                return new MRealTimeControl(_videoCell,_tvWallControl);
            }
            catch (Exception exception)
            {
                log.Error("OpenEncoder() error.",exception);
                IsOpenWin = false;
                return null;
            }
        }

        /// <summary>
        /// Follows the same flow as OpenEncoder but sends VodFile, using the recording's play
        /// window as start and end times and its LevelID as the vod type. A null RelationEncoder or
        /// HostServer throws before the try block and reaches the caller.
        /// </summary>
        public MIPlaybackControl OpenServerRecord(MManageServerRecordInfo serverRecordInfo)
        {
            if (_tvWallControl == null) return null;
            var encoder =serverRecordInfo.RelationEncoder;
            var loginInfo = new MMDLoginInfo
            {
                PVGIPAddress = encoder.HostServer.LoginInfo.ServerIP,       //IPC编码器解码服务器IP
                PVGPort = encoder.HostServer.LoginInfo.ServerPort,      //IPC编码器解码服务器端口
                PVGUid = encoder.HostServer.LoginInfo.UserName,        //IPC编码器解码服务器用户名
                PVGPassWord = encoder.HostServer.LoginInfo.UserPassword,    //IPC编码器解码服务器密码
                AvName = encoder.ObjName,           //音视频名称
                Description = encoder.Remark,   //视窗描述
                VodType = serverRecordInfo.LevelID,
                StreamType = 0
            };
            var avObjectList = new List<AvObject>();
            var avObject = new AvObject(loginInfo.PVGIPAddress, loginInfo.PVGPort, loginInfo.PVGUid,
                                        loginInfo.PVGPassWord, loginInfo.AvName, loginInfo.StreamType, loginInfo.Description)
                {
                    vodType = loginInfo.VodType,
                };
            avObjectList.Add(avObject);
            // Formatted with a 24-hour clock and milliseconds; the ':' in a custom format takes
            // the current culture's time separator.
            var beginTime = serverRecordInfo.BeginPlayTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            var endTime = serverRecordInfo.EndPlayTime.ToString("yyyy-MM-dd HH:mm:ss.fff");

            _videoCell.StartTime = beginTime;
            _videoCell.EndTime = endTime;
            _videoCell.OperType = VideoCell.VideoOperType.VodFile;
            _videoCell.AvObjectList = avObjectList;

            try
            {
                _tvWallControl.ExecuteVideoCellCmd(_videoCell);
                IsOpenWin = true;
                // After a successful send, the control is marked as server playback, which sends
                // Play through its time control, and then the play window is copied so
                // CurrentPlayTime offsets are measured from BeginPlayTime. If that Play send
                // throws, the catch below reports failure and sets IsOpenWin to false even though
                // VodFile was already sent.
                MPlaybackControl playbackControl = new MPlaybackControl(_videoCell, ScreenInfo,_tvWallControl);
                playbackControl.SetPlaybacked(PlaybackTypes.Server);
                playbackControl.TimePlayCtrl.BeginPlayTime = serverRecordInfo.BeginPlayTime;
                playbackControl.TimePlayCtrl.EndPlayTime = serverRecordInfo.EndPlayTime;
                ((MIRecordBaseInfo)playbackControl.TimePlayCtrl).BeginDateTime = serverRecordInfo.BeginDateTime;
                ((MIRecordBaseInfo)playbackControl.TimePlayCtrl).EndDateTime = serverRecordInfo.EndDateTime;
                return playbackControl;
            }
            catch (Exception exception)
            {
                IsOpenWin = false;
                log.Error("OpenServerRecord() error.",exception);
                return null;
            }
        }

        public MIPlaybackControl OpenLocalRecord(ILocalRecord localRecord)
        {
            return null;
        }

        /// <summary>
        /// Clears the stream list and sends Clear; on success it also resets Description and
        /// IsOpenWin, which the control objects' StopPlay methods do not do. Returns false without
        /// sending when no controller is set, and false when the send throws.
        /// </summary>
        public bool StopPlay()
        {
            if (_tvWallControl == null) return false;
            _videoCell.OperType = VideoCell.VideoOperType.Clear;
            _videoCell.AvObjectList = null;
            try
            {
                _tvWallControl.ExecuteVideoCellCmd(_videoCell);
                Description = null;
                IsOpenWin = false;
                return true;
            }
            catch (Exception exception)
            {
                log.Error("StopPlay() error.",exception);
                return false;
            }
        }

        public void SetWatermark(IWatermarkInfo watermark)
        {
        }
    }
}
