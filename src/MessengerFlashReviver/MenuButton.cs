/*
 * A button that, when given a context menu, pops that menu up on a left mouse press and on click,
 * and paints a small downward triangle near its right edge to mark it as a menu button. With Menu
 * null, all three overrides fall back to plain Button behaviour. ShowMenuUnderCursor chooses
 * whether the menu opens at the pointer or just below the button's bottom-left corner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MessengerFlashReviver
{
    public class MenuButton : Button
    {
        [DefaultValue(null)]
        public ContextMenu Menu
        {
            get;
            set;
        }

        [DefaultValue(false)]
        public bool ShowMenuUnderCursor
        {
            get;
            set;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (Menu != null)
            {
                // Only the left button opens the menu. The position is in client coordinates, so
                // (0, Height) sits just under the bottom-left corner.
                if (mevent.Button == MouseButtons.Left)
                {
                    // Show the menu under the button.
                    Point menupos = ShowMenuUnderCursor ? mevent.Location : new Point(0, this.Height);
                    this.Menu.Show(this, menupos);
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Menu != null)
            {
                // Click carries no location, so the cursor's screen position is converted to
                // client coordinates here.
                Point menupos = ShowMenuUnderCursor ? this.PointToClient(Cursor.Position) : new Point(0, this.Height);
                this.Menu.Show(this, menupos);
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Draw the arrow ourselves.
            if (Menu != null)
            {
                // For a 100x30 button, posx is 86 and posy is 14, giving the points (86,14),
                // (93,14) and (89,18): a downward triangle 14 pixels in from the right edge.
                int posx = this.ClientRectangle.Width - 14;
                int posy = this.ClientRectangle.Height / 2 - 1;
                // The arrow is greyed when the button is disabled.
                Brush brush = (this.Enabled == true) ? SystemBrushes.ControlText : SystemBrushes.ControlDark;
                Point[] arrows = new Point[] { new Point(posx, posy), new Point(posx + 7, posy), new Point(posx + 3, posy + 4) };
                pevent.Graphics.FillPolygon(brush, arrows);
            }
        }
    }
}
