/*
 * Each group has its own power-of-two value, so several groups can be combined with OR and tested
 * with AND.
 */
using System.Windows.Forms;

namespace RicherTextBoxControls
{
    //
    // Fields defining possible Toolstrip groups
    //
    public enum RicherTextBoxToolStripGroups
    {
        SaveAndLoad = 1,
        FontNameAndSize = 2, 
        BoldUnderlineItalic = 4,
        Alignment = 8,
        FontColor = 16,
        IndentationAndBullets = 32,
        Insert = 64,
        Zoom = 128, 
    }
}
