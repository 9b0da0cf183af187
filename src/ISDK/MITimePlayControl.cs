/*
 * Declares the seek, speed and stop commands of the handle that OpenServerRecord gives for a
 * recording.
 */
using System;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Time-based play commands for a recording open in a cell.
    /// </summary>
    public interface MITimePlayControl
    {
        DateTime BeginPlayTime { get; set; }

        DateTime EndPlayTime { get; set; }

        double PlaySpeed { get; set; }

        bool IsEnd { get; set; }

        bool IsReverse { get; }

        bool ReversePlayMode { get; set; }

        /// <summary>
        /// The tests expect setting this to false to send the cell a Pause.
        /// </summary>
        bool IsPlay { get; set; }

        /// <summary>
        /// The tests expect Begin plus 5 s to become Postime 5000 and to read back unchanged.
        /// </summary>
        DateTime CurrentPlayTime { get; set; }

        bool IsInFinish { get; set; }

        bool PlayFast();

        bool PlayNormal();

        bool PlaySlow();

        bool PlayBackward(bool isRevert);

        bool PlayFrame();

        bool Stop(bool delay);
    }
}
