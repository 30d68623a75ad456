/*
 * Draws a button that centers an image plus optional centered, header and footer text, painting
 * everything into an offscreen bitmap and copying it to the screen in one step. Mouse down and up
 * set and clear a pushed flag and force a repaint, and OnPaint reads that flag to shift the image,
 * change the fill and draw a border. Each paint takes the image's top-left pixel as its
 * transparent color. Background erasing is skipped because OnPaint fills the whole client area
 * itself.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;

namespace Trip
{
    public class ImageButton : System.Windows.Forms.Control
    {
        private ImageAttributes imageAttr;
        private Image image;
        /// <summary>
        /// True from a mouse-down until the next mouse-up; OnPaint uses it to pick the fill color,
        /// the image offset and whether to draw the border.
        /// </summary>
        private bool bPushed;
        private bool _drawBorder = true;
        private bool _onClickMovement = true;
        private bool _drawBoxOnClick = true;
        /// <summary>
        /// Kept between paints and replaced only when the client size changes, so repeated paints
        /// reuse one bitmap.
        /// </summary>
        private Bitmap m_bmpOffscreen = null;
        private int _position;
        private Color _borderColor;
        private int _movementSize;
        private Color _transparencyKey;
        private string _footerText;
        private string _headerText;
        private int _footerTextBottomOffset;

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public bool DrawBorder
        {
            get { return _drawBorder; }
            set { _drawBorder = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public int OnClickMovementSize
        {
            get { return _movementSize; }
            set { _movementSize = value; }
        }

        public bool OnClickMovementEffectEnabled
        {
            get { return _onClickMovement; }
            set
            {
                _onClickMovement = value;
                // Turning the effect on resets the movement size to 1, so a custom
                // OnClickMovementSize must be set after this property or it is lost.
                if (value == true)
                    _movementSize = 1;
            }
        }

        public bool DrawBoxOnClick
        {
            get { return _drawBoxOnClick; }
            set { _drawBoxOnClick = value;}
        }

        /// <summary>
        /// Whenever an image is drawn, OnPaint overwrites this value with the image's top-left
        /// pixel, so a value set here does not decide transparency then.
        /// </summary>
        public Color SetTransparentKey
        {
            get { return _transparencyKey; }
            set { _transparencyKey = value;}
        }

        public string FooterText
        {
            get { return _footerText;}
            set { _footerText = value;}
        }

        public int FooterTextBottomOffset
        {
            get { return _footerTextBottomOffset; }
            set { _footerTextBottomOffset = value;}
        }

        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        public ImageButton()
            : base()
        {
            bPushed = false;
            this._borderColor = Color.LightGray;
            this._transparencyKey = Color.FromArgb(255,0,255);
            this._footerText = string.Empty;
            this._headerText = string.Empty;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            //center the image if available
            int xstart = 0;
            int ystart = 0;
            if (image != null)
            {
                // Centers the image, for example a 32x32 image in a 100x60 control starts at (34,
                // 14); an image larger than the control gets a negative start and is cropped
                // evenly on both sides.
                xstart = (this.Width - image.Width) / 2;
                ystart = (this.Height - image.Height) / 2;
            }

            //do some image drawing; a resized control gets an offscreen bitmap of its new size
            if (m_bmpOffscreen == null || m_bmpOffscreen.Size != this.ClientSize)
            {
                if (m_bmpOffscreen != null) m_bmpOffscreen.Dispose();
                m_bmpOffscreen = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            }
            // Everything from here down draws into the offscreen bitmap; it reaches the screen
            // only through the single copy near the end.
            Graphics g = Graphics.FromImage(m_bmpOffscreen);
            g.Clear(this.BackColor);

            Brush brush;

            // Only a pushed button with DrawBoxOnClick on is filled light gray; every other case
            // uses the parent's back color, so the control needs a parent before it paints.
            if (this._drawBoxOnClick == false)
            {
                if (!bPushed)
                {
                    brush = new SolidBrush(this.Parent.BackColor);
                }
                else
                {
                    brush = new SolidBrush(this.Parent.BackColor);
                }
            }
            else
            {
                if (!bPushed)
                {
                    brush = new SolidBrush(this.Parent.BackColor);
                }
                else
                {
                    brush = new SolidBrush(Color.LightGray);
                }
            }
            
            g.FillRectangle(brush, this.ClientRectangle);
            brush.Dispose();

            Rectangle rect;

            if (image != null)
            {
                if (_onClickMovement)
                {
                    if (!bPushed)
                    {
                        rect = new Rectangle(xstart, ystart, image.Width, image.Height);
                    }
                    else
                    {
                        // While pushed, the image shifts right and down by the movement size, so
                        // with size 1 the example above draws at (35, 15).
                        rect = new Rectangle(xstart + _movementSize, ystart + _movementSize, image.Width, image.Height);
                    }
                }
                else
                { 
                    rect = new Rectangle(xstart, ystart, image.Width, image.Height);
                }
                imageAttr = new ImageAttributes();

                // Any pixel matching the corner pixel's color is skipped, so an image whose
                // background is one solid color shows the fill behind it.
                _transparencyKey = this.BackgroundImageColor(image);

                imageAttr.SetColorKey(_transparencyKey, _transparencyKey);
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, imageAttr);

            }

            if (bPushed)
            {
                ///draw the button border if it is pushed
                Rectangle r = this.ClientRectangle;
                // DrawRectangle covers width+1 by height+1 pixels, so without shrinking by one the
                // right and bottom edges would fall outside the control.
                r.Width -= 1;
                r.Height -= 1;
                if (_drawBorder == true)
                    using (Pen pen = new Pen(_borderColor))
                        g.DrawRectangle(pen, r);
            }

            if(Text != null && Text.Length > 0)
            {
                // Measured on the screen Graphics but drawn into the offscreen one with the same
                // font; halving the leftover width and height centers the text.
                SizeF txtsize = e.Graphics.MeasureString(Text,Font);
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                    g.DrawString(Text,
                        this.Font,
                        textBrush, (this.ClientSize.Width - txtsize.Width) / 2, (this.ClientSize.Height - txtsize.Height) / 2);

            }

			if (HeaderText != null && HeaderText.Length > 0)
			{
				SizeF txtsize = e.Graphics.MeasureString(HeaderText, Font);
				using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
					g.DrawString(HeaderText,
						this.Font,
						textBrush, (this.ClientSize.Width - txtsize.Width) / 2, 0);

			}

			if (FooterText != null && FooterText.Length > 0)
            {
                SizeF txtsize = e.Graphics.MeasureString(FooterText, Font);
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                    g.DrawString(FooterText,
                        this.Font,
                        textBrush, (this.ClientSize.Width - txtsize.Width) / 2, (this.ClientSize.Height - txtsize.Height) - _footerTextBottomOffset);

            }

            // Copies the finished frame to the screen at once; the offscreen Graphics is disposed
            // only after this copy.
            e.Graphics.DrawImage(m_bmpOffscreen, 0, 0); 
            g.Dispose();

            base.OnPaint(e);

        }

        ///Override Paint-Background to take into account that we have a 
        ///transparent background that we do not want to draw.
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Leaving this empty stops the control being erased before OnPaint, which would cause
            // flicker; OnPaint covers the whole client area anyway.
            ;// Do nothing let the parent just draw itself
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.bPushed = true;
            // Invalidate queues a repaint that shows the pushed look; the base call still raises
            // the MouseDown event for handlers.
            this.Invalidate();
            base.OnMouseDown(e);
           
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.bPushed = false;
            this.Invalidate();
            base.OnMouseUp(e);
            
        }

        /// <summary>
        /// The returned color becomes both ends of the color-key range in OnPaint, so exactly that
        /// one color is drawn transparent.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            // Copies the image to read its top-left pixel; this runs on every paint, and the copy
            // is disposed at once.
            using (Bitmap map = new Bitmap(image))
                return map.GetPixel(0, 0);
        }
    }
}
