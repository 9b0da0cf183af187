using System.Collections.Generic;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// One multi-decoder at an address and port, with its output channels.
    /// </summary>
    public interface MIMultiDecoder
    {
        string IPAddress { get; set; }

        int Port { get; set; }

        string UserName { get; set; }

        string Password { get; set; }

        List<MIMDChannel> MDChannels { get; }

        string MultiDecoderType { get; }

        int ChannelCount { get; set; }

        MIMDChannel CreateMDChannel(int channelID);

        bool ConnectMultiDecoder();
    }
}
