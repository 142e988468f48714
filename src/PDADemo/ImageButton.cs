using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PDADemo
{
	/// <summary>
	/// Owner-drawn button that stretches an image over the control and draws its Text on
	/// top.
	/// </summary>
	public class ImageButton : Control
	{
		private Image backgroundImage;
		private bool pressed;

		public ImageButton()
		{
		}

		public Image BackgroundImage
		{
			get
			{
				return backgroundImage;
			}
			set
			{
				backgroundImage = value;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = true;
			// Invalidate forces a repaint so the pressed state shows immediately.
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			SolidBrush brush = new SolidBrush(SystemColors.ControlDarkDark);
			e.Graphics.FillRectangle(brush, e.ClipRectangle);
			if (backgroundImage != null)
			{
				ImageAttributes attributes = new ImageAttributes();
				// Magenta pixels are made transparent, so image art should use magenta for
				// see-through areas.
				attributes.SetColorKey(Color.Magenta, Color.Magenta);
				if (pressed)
				{
					// Pressed, the image is drawn one pixel down and to the right.
					e.Graphics.DrawImage(
						backgroundImage, 
						new Rectangle(1, 1, this.ClientSize.Width, this.ClientSize.Height),  
						0, 0, backgroundImage.Width, backgroundImage.Height, 
						GraphicsUnit.Pixel, attributes);					
				}
				else
				{
					e.Graphics.DrawImage(
						backgroundImage, 
						this.ClientRectangle,  
						0, 0, backgroundImage.Width, backgroundImage.Height, 
						GraphicsUnit.Pixel, attributes);
				}
			}	
			
			// Text is drawn in the fore colour at the top-left corner.
			brush.Color = this.ForeColor;
			e.Graphics.DrawString(this.Text,this.Font,brush,0,0);
			brush.Dispose();
			
		}
	}
}
