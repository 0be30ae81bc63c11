using System;
using System.Windows.Forms;

namespace BrireLix
{
    #region BrireLix

    /// <summary>
    /// Progress bar borderstyle determines the appearance of the border of the progress bar
    /// </summary>
    public enum TProgressBarBorderStyle
    {
        /// <summary>
        /// Values follow member order, with Flat at 0, so reordering changes cast values.
        /// </summary>
        Flat,
        SunkenOut,
        SunkenInner,
        Sunken,
        Single,
        None
    }

    #endregion
}
