/*
 * Owner-drawn control that paints a white-to-steel-blue gradient from top to bottom with a
 * one-pixel border, then draws its Text centred in ForeColor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PDADemo
{
    /// <summary>
    /// Button that paints a vertical gradient face with its Text centred on it.
    /// </summary>
    public class GradientButton : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            // LinearGradientBrush throws on an empty rectangle, so a control of zero size paints
            // only its text.
            if (Width > 0 && Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.White, Color.SteelBlue, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
                // Width - 1 and Height - 1 keep the right and bottom border lines inside the
                // client area.
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
            using (StringFormat format = new StringFormat())
            using (SolidBrush textBrush = new SolidBrush(ForeColor))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(Text, Font, textBrush, ClientRectangle, format);
            }
            base.OnPaint(e);
        }
    }
}
