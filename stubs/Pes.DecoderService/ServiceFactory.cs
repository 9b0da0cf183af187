// Stand-in for the decoder maker's client library Pes.DecoderService and for the decoder itself,
// not the real library: an in-process object that keeps a decoder's state, with no server behind it.
using System.Collections.Generic;

namespace Pes.DecoderService
{
    /// <summary>
    /// Hands out the decoder at an address and port: the same one for the same address and port
    /// within the process. It connects to nothing.
    /// </summary>
    public static class ServiceFactory
    {
        private static readonly Dictionary<string, TvWallControl> Decoders = new Dictionary<string, TvWallControl>();

        public static TvWallControl CreateTvWallControl(string ipAddress, int port)
        {
            lock (Decoders)
            {
                TvWallControl decoder;
                var key = ipAddress + ":" + port;
                if (!Decoders.TryGetValue(key, out decoder))
                {
                    decoder = new TvWallControl();
                    Decoders.Add(key, decoder);
                }
                return decoder;
            }
        }
    }
}
