namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// The window that a cell draws in.
    /// </summary>
    public interface MIVideoWin
    {
        int Hwnd { get; set; }
    }
}
