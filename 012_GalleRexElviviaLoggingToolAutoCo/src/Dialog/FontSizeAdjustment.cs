/*
 * Replaces the font face of controls while keeping their text at a similar visual height.
 * GetFontSize scales the point size by how the old and new families' cell heights compare with
 * their em heights, and ChangeFontName applies the new face with that size, keeping the old style
 * and character set. ChangeFontInControl changes only direct children; ChangeFontInDescendants
 * recurses through the whole tree but leaves topControl itself unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.LoggingToolAutoComplete.Dialog
{
    public class FontSizeAdjustment
    {
        static public void ChangeFontInControl(Control topControl, string fontName)
        {
            Control.ControlCollection controls = topControl.Controls;
            foreach (Control c in controls)
            {
                ChangeFontName(c, fontName);
            }
        }

        static public void ChangeFontInDescendants(Control topControl, string fontName)
        {
            foreach (Control c in topControl.Controls)
            {
                ChangeFontName(c, fontName);
                ChangeFontInDescendants(c, fontName);
            }
        }

        static public void ChangeFontName(Control c, string fontName)
        {
            int fontSize = GetFontSize(c, fontName);

            try
            {
                // An ArgumentException from building the font, such as for a size of zero, leaves
                // the control's font unchanged.
                c.Font = new Font(fontName, fontSize, c.Font.Style,
                               GraphicsUnit.Point, c.Font.GdiCharSet, c.Font.GdiVerticalFont);
            }
            catch (ArgumentException)
            {
            }
        }

        static public int GetFontSize(Control c, string fontName)
        {
            if (c.Font.Name == fontName)
            {
                return (int)System.Math.Round(c.Font.SizeInPoints);
            }

            // Example: source cell height 1.2 times its em height, target 1.0 times, at 9 pt: 9 *
            // 10000 * 1.2 / 1.0 gives 108000, and dividing by 10000 gives 10 pt.
            int csize = c.Font.FontFamily.GetEmHeight(FontStyle.Regular);
            int ccellheight = c.Font.FontFamily.GetCellAscent(FontStyle.Regular) +
                c.Font.FontFamily.GetCellDescent(FontStyle.Regular);
            int cdstPoint = (int)System.Math.Round(c.Font.SizeInPoints);

            try
            {
                int fontSize = 0;
                using (FontFamily dstFontFamily = new FontFamily(fontName))
                {
                    int dsize = dstFontFamily.GetEmHeight(FontStyle.Regular);
                    int ddellheight = dstFontFamily.GetCellAscent(FontStyle.Regular) +
                        dstFontFamily.GetCellDescent(FontStyle.Regular);

                    // The factor 10000 keeps precision through the integer divisions, which
                    // truncate at each step.
                    fontSize = cdstPoint * 10000 * ccellheight / csize * dsize / ddellheight;
                }

                // Truncates rather than rounds, so 10.8 becomes 10.
                return fontSize / 10000;
            }
            catch (ArgumentException)
            {
                // FontFamily throws ArgumentException for a family name it cannot find, so the
                // current size is kept.
                return (int)System.Math.Round(c.Font.SizeInPoints);
            }
        }
    }
}
