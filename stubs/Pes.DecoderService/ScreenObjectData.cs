// Stand-in for the decoder maker's client library Pes.DecoderService and for the decoder itself,
// not the real library: an in-process object that keeps a decoder's state, with no server behind it.
using System.Collections.Generic;

namespace Pes.DecoderService
{
    /// <summary>
    /// The cells of one output, in cell order.
    /// </summary>
    public class ScreenObjectData
    {
        public List<CellObjectData> CellObjectDataList { get; set; }
    }
}
