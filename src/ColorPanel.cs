/*
 * Clicking the panel opens a full color dialog seeded with its background and applies the color
 * chosen on OK.
 */
using System;
using System.Windows.Forms;

namespace Bohr_Model_Generator
{
	class ColorPanel : Panel
	{
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			
			using (ColorDialog cd =new ColorDialog())
			{
				cd.FullOpen = true;
				cd.Color = BackColor;
				
				if (cd.ShowDialog() == DialogResult.OK)
				{
					BackColor = cd.Color;
				}
			}
		}
	}
}
