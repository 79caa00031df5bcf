/*
 * A custom Windows Forms control paints itself in OnPaint using one of seven fixed layouts, chosen
 * by its public integer type field. The layouts are a filled text block in a regular, underlined
 * or strikeout font, a bordered button with text, a bare image, a filled bordered box, and a
 * bordered panel with text and a color-keyed image. Callers set the public fields (text, obrazok,
 * colors, font, textsize) before painting. Setting these plain fields does not repaint the control
 * by itself, and any type value outside 1 to 7 paints nothing beyond the base control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Imaging;

namespace Pocketedu
{
	public class Mycontrol : Control
	{
		Bitmap bitmap;
		Graphics graphics;
		public string text;
		public int ID;
		public Image obrazok;
		/// <summary>
		/// Selects the layout drawn in OnPaint; the default of 1 gives the plain text block.
		/// </summary>
		public int type = 1;
		public int textsize = 12;
		public Color farba = Color.FromArgb(209, 221, 241);
		public Color farbatextu = Color.Black;
		public Color farbapozadia = Color.FromArgb(219,231,251);
		public string font = "Courier New";
		System.Drawing.Imaging.ImageAttributes attr = new ImageAttributes();
		
		public Bitmap Bitmap
		{
			get {return bitmap;}
			set {bitmap = value;}
		}

		public Mycontrol()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// All painting goes through the Graphics passed to OnPaint, which has the control's
			// present size.
			graphics = e.Graphics;
			// Types 1, 4 and 6 fill a fixed area (200 by 90, or 200 by 50) rather than the
			// control's own size.
			if (type == 1) // label1
			{
				graphics.FillRectangle(new SolidBrush(farbapozadia), 0, 0, 200, 90);
				graphics.DrawString(this.text, new Font(font, textsize, FontStyle.Regular), new SolidBrush(farbatextu), 0, 0);
			}
			if (type == 2) // button1
			{
				graphics.FillRectangle(new SolidBrush(farba), 0, 0, 240, 100);
				graphics.DrawRectangle(new Pen(Color.FromArgb(216,99,6)), 0, 0, this.Size.Width-1, this.Size.Height-1);
				// Text over 20 characters is drawn at (10,10). Shorter text is roughly centered,
				// assuming 10 pixels per character: a 240-wide control with 8 characters at
				// textsize 12 gives x = 120 - 40 = 80 and y = height/2 - 8.
				if (this.text.Length > 20)
					graphics.DrawString(this.text, new Font(font, textsize, FontStyle.Regular), new SolidBrush(farbatextu),10, 10);
				else
					graphics.DrawString(this.text, new Font(font, textsize, FontStyle.Regular), new SolidBrush(farbatextu), this.Size.Width/2 - (this.text.Length*10/2), this.Size.Height/2 - (textsize*2/3));
			}
			if (type == 3) // obrazok
			{
				// Types 3 and 7 need obrazok set; it is drawn at its own size from the top-left
				// corner.
				graphics.DrawImage(this.obrazok,0,0);
			}
			if (type == 4) // nadpis
			{
				graphics.FillRectangle(new SolidBrush(farbapozadia), 0, 0, 200, 50);
				graphics.DrawString(this.text, new Font(font, textsize, FontStyle.Underline), new SolidBrush(farbatextu), 0, 0);
			}
			if (type == 5)
			{
				graphics.FillRectangle(new SolidBrush(farbapozadia), 0, 0, Width, Height);
				graphics.DrawRectangle(new Pen(farba), 0, 0, this.Width-1, this.Height-1);
			}
			if (type == 6)
			{
				graphics.FillRectangle(new SolidBrush(farbapozadia), 0, 0, 200, 50);
				graphics.DrawString(this.text, new Font(font, textsize, FontStyle.Strikeout), new SolidBrush(farbatextu), 0, 0);

			}
			if (type == 7) // komponenta
			{
				graphics.FillRectangle(new SolidBrush(farba), 0, 0, 240, 100);
				graphics.DrawRectangle(new Pen(Color.FromArgb(216,99,6)), 0, 0, this.Size.Width-1, this.Size.Height-1);
				
				// Single-line text starts 7 pixels down, while multi-line text starts at the top
				// so more lines fit.
				if (text.IndexOf("\n") == -1)
					graphics.DrawString(this.text, new Font(font, textsize, FontStyle.Regular), new System.Drawing.SolidBrush(Color.Black), 25, 7);
				else
					graphics.DrawString(this.text, new Font(font, textsize, FontStyle.Regular), new System.Drawing.SolidBrush(Color.Black), 25, 0);
				// White becomes transparent so the image's white background shows the fill. The
				// image sits at (5,8), left of the text, which starts at x = 25.
				this.attr.SetColorKey(Color.White, Color.White);

				graphics.DrawImage(this.obrazok, new Rectangle(5, 8, this.obrazok.Width, this.obrazok.Height), 0, 0, this.obrazok.Width, this.obrazok.Height, GraphicsUnit.Pixel, this.attr);
			}
		}
	}
}
