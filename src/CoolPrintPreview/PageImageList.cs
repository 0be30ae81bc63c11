/*
 * A list of page images with no members beyond List<Image>.
 */
using System.Drawing;
using System.Collections.Generic;

namespace CoolPrintPreview
{
	#region PageImageList

	internal class PageImageList : List<Image>
	{
		public PageImageList(): base()
		{
		}
	}

	#endregion
}
