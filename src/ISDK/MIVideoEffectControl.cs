/*
 * Declares a cell's picture settings; the tests expect values set here to appear in ScreenInfo
 * after GetVideoScreenInfo.
 */
namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Picture settings of a cell.
    /// </summary>
    public interface MIVideoEffectControl
    {
        int Bright { get; set; }

        int Constrast { get; set; }

        int Saturation { get; set; }

        int Hue { get; set; }

        int EffectDefault { get; set; }

        int EffectMax { get; set; }

        bool IsFrontEnd { get; set; }
    }
}
