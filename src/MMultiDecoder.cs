/*
 * Represents one multi-decoder reached at an IP address and port. It creates its TvWallControl on
 * first need and hands that single instance to every channel object it builds. Channel objects are
 * created fresh on each request, so every read of MDChannels returns new MMDChannel instances.
 */
using System.Collections.Generic;
using Pes.DecoderService;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDSDK
{
    public class MMultiDecoder : MIMultiDecoder
    {
        /// <summary>
        /// Created on demand by CreateMultiControl and shared by every channel; it stays null until
        /// a method that calls CreateMultiControl has run.
        /// </summary>
        private TvWallControl _tvWallControl;
        private int _channelCount;
        public MMultiDecoder(string ipAddress, int port)       //MD运行服务的IP地址 和 MD运行服务端口
        {
            IPAddress = ipAddress;
            Port = port;
        }

        public string IPAddress { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public List<MIMDChannel> MDChannels
        {
            get { return GetAllMDChannel(); }
        }

        public string MultiDecoderType
        {
            get { return "MD880"; }
        }

        /// <summary>
        /// Each read queries the device and overwrites whatever the setter stored; -1 means the
        /// query threw.
        /// </summary>
        public int ChannelCount
        {
            get
            {
                _channelCount = GetChannelCount();
                return _channelCount;
            }
            set { _channelCount = value; }
        }

        public MIMDChannel CreateMDChannel(int channelID)
        {
            CreateMultiControl();
            return new MMDChannel(channelID, _tvWallControl);
        }

        private void CreateMultiControl()
        {
            if (_tvWallControl == null)
                _tvWallControl = ServiceFactory.CreateTvWallControl(IPAddress, Port);
        }

        private int GetChannelCount()
        {
            CreateMultiControl();
            try
            {
                return _tvWallControl.GetDecoderScreenCount();
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// ChannelCount is read again on every loop test, so each iteration queries the device; a
        /// result of -1 or 0 yields an empty list. The first ChannelCount read creates the control
        /// before any channel is built.
        /// </summary>
        private List<MIMDChannel> GetAllMDChannel()
        {
            List<MIMDChannel> mdChannels = new List<MIMDChannel>();
            for (int i = 0; i < ChannelCount; i++)
            {
                mdChannels.Add(new MMDChannel(i, _tvWallControl));
            }
            return mdChannels;
        }

        /// <summary>
        /// Returns true once CreateMultiControl has run without throwing.
        /// </summary>
        public bool ConnectMultiDecoder()
        {
            CreateMultiControl();
            return true;
        }
    }
}
