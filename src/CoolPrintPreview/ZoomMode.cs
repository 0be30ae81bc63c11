/*
 * Names the zoom modes a preview can be set to.
 */
using System.Windows;
using System.Windows.Forms;

namespace CoolPrintPreview
{
	#region ZoomMode

	internal enum ZoomMode
	{
		ActualSize,
		FullPage,
		PageWidth,
		TwoPages,
		Custom
	};
	#endregion
}
