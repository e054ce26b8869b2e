/*
 * Returns the first screen whose bounds contain a point, counting the left and top edges as inside
 * and the right and bottom edges as outside, or null if none does.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GalleRex.Elvivia.LoggingToolAutoComplete.Dialog
{
    class ScreenPosition
    {
        public static Screen FindScreen(Point pos)
        {
            foreach ( Screen s in Screen.AllScreens )
            {
                Point loc = s.Bounds.Location;
                Size size = s.Bounds.Size;
                if ((loc.X <= pos.X) && (pos.X < loc.X + size.Width)
                     && (loc.Y <= pos.Y) && (pos.Y < loc.Y + size.Height))
                {
                    return s;
                }
            }
            return null;
        }
    }
}
