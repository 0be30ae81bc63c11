/*
 * Uses the same power-of-two group values as the RicherTextBoxControls enum, so combined flags
 * match value for value.
 */
using System.Windows;
using System.Windows.Forms;

namespace TordeRa
{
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
