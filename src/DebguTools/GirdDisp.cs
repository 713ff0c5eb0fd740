/*
 * Draws an editable level chart: the height is split into three bands, and the width, after an
 * 8-pixel margin, into GirdNumber columns; each character of GirdData puts a thick line in one
 * band of its column. All drawing goes into an off-screen bitmap through Draw_panel, and the
 * picture box's Paint handler only copies that bitmap to the screen, so setters and mouse handlers
 * call Draw_panel before refreshing or invalidating. Resizing recomputes y1, y2 and x1 and
 * rebuilds the bitmap. Hovering highlights the cell under the cursor, and a click rewrites that
 * column's character to the clicked band's level.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DebguTools
{
	public class GirdDisp : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(bufferimage != null)
				{
					bufferimage.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        private Color lineColor;
        private Color GirdColor;
        private Color DarkGirdColor;
        /// <summary>
        /// 1-based column and row of the hovered cell; column 0 means no highlight is drawn.
        /// </summary>
        private int cGirdx;
        private int cGirdy;

        private int cGirdNo = 2;

        // GDI buffered drawing
        private int y1;
        /// <summary>
        /// y1 is the band height, a third of the control height, and y2 is twice that, the top of
        /// the bottom band.
        /// </summary>
        private int y2;
        private int x2;
        /// <summary>
        /// Column width in pixels; x2 is only a running x position while drawing.
        /// </summary>
        private double x1;
        /// <summary>
        /// Last hovered cell, so mouse moves within the same cell skip a redraw.
        /// </summary>
        private int cOldGirdx;
        private int cOldGirdy;

        /// <summary>
        /// Off-screen image holding the whole rendered chart; replaced whenever the picture box
        /// changes size.
        /// </summary>
        private Bitmap bufferimage;

        /// <summary>
        /// One character per column; Draw_panel reads the codes.
        /// </summary>
        private string sData;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(122, 65);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.SizeChanged += new System.EventHandler(this.pictureBox1_SizeChanged);
            // 
            // GirdDisp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.Name = "GirdDisp";
            this.Size = new System.Drawing.Size(383, 145);
            this.Resize += new System.EventHandler(this.GirdDisp_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        public GirdDisp()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These styles prevent the system from automatically repainting the client window
            // before the OnPaint method (see below).
            SetStyle(ControlStyles.Opaque |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.EnableNotifyMessage, true);
            UpdateStyles();

            // Created at the initial size so Draw_panel has a target before the first resize.
            bufferimage = new Bitmap(this.Width, this.Height);

            sData = "13131313131313131313131313131313131313131313131313131313131313131313131313131313131313130";
        }

        public int GirdNumber
        {
            get
            {
                return cGirdNo;
            }
            set
            {
                cGirdNo = value;
                // Zero or negative counts fall back to 2, which keeps the divisions below from
                // dividing by zero; width 383 with 2 columns gives x1 = 367 / 2 = 183.5.
                if (cGirdNo <= 0)
                {
                    cGirdNo = 2;
                }
                x1 = (this.Width - 16d) / cGirdNo;

                Draw_panel();
                this.Refresh();
            }
        }

        public string GirdData
        {
            get
            {
                return sData;
            }
            set
            {
                // A string shorter than the column count is ignored and the old data kept, since
                // Draw_panel needs a character for every column; the chart is still redrawn.
                if (value.Length >= cGirdNo)
                {
                    sData = value;
                }
                Draw_panel();
                this.Refresh();
            }
        }

        protected override void OnNotifyMessage(Message m)
        {
            // Message 0x14 is dropped and every other one passed on; with the empty
            // OnPaintBackground this leaves all painting to the buffered image.
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #region Property Set and Get

        public Color GardColor
        {
            set
            {
                GirdColor = value;
                Draw_panel();
                this.Refresh();
            }
            get
            {
                return GirdColor;
            }

        }

        public Color LineColor
        {
            set
            {
                lineColor = value;
                Draw_panel();
                this.Refresh();
            }

            get
            {
                return lineColor;
            }
        }

        public Color DarkGardColor
        {
            set
            {
                DarkGirdColor = value;
                Draw_panel();
                this.Refresh();
            }
            get
            {
                return DarkGirdColor;
            }
        }
        #endregion

        #region Event handler

        private void GirdDisp_Resize(object sender, System.EventArgs e) 
        {
            // Resizing the picture box raises its SizeChanged handler, which rebuilds the bitmap
            // and redraws.
            pictureBox1.Width = this.Width;
            pictureBox1.Height = this.Height;
            y1 = this.Height / 3;
            y2 = y1 * 2;
            // Integer division here: width 383 with 2 columns gives 367 / 2 = 183.
            x1 = (this.Width - 16) / cGirdNo;
            x2 = 5;
        }


        #endregion

        #region GDI drawing

        private void Draw_panel()
        {
            using Graphics g = Graphics.FromImage(bufferimage);
            g.PixelOffsetMode = 
                  System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            // Clearing first means each early return below leaves an empty chart rather than a
            // stale one.
            g.Clear(this.BackColor);
            if (cGirdNo == 0)
            {
                return;
            }

            if (this.Width == 0) return;

            if (y1 == 0)
            {
                return;
            }
            // A column under half a pixel would round each step of the grid-line loop back to the
            // same x, so it would never finish.
            if (x1 < 0.5)
            {
                return;
            }

            if (sData == null)
            {
                return;
            }

            // Each column reads one character, so shorter data is not drawn.
            if (sData.Length < cGirdNo)
            {
                return;
            }

            Pen pen = new Pen(GirdColor);
            pen.DashStyle = DashStyle.Solid;

            // Solid border lines along the top and bottom edges.
            g.DrawLine(pen, 0, 0, this.ClientRectangle.Right, 0);
            g.DrawLine(pen, 0, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Right, this.ClientRectangle.Bottom - 1);

            pen.DashPattern = new float[2] { 3, 4 };
            pen.DashStyle = DashStyle.Custom;

            // Dashed lines at y1 and y2 split the height into three bands.
            g.DrawLine(pen, 0, y1, this.ClientRectangle.Right, y1);
            g.DrawLine(pen, 0, y2, this.ClientRectangle.Right, y2);

            x2 = 8;
            // Vertical dashes start at x = 8 and step by x1, rounding each step; with x1 = 40 they
            // fall at 8, 48, 88 and so on.
            while (x2 < this.Width)
            {
                g.DrawLine(pen, x2, 0, x2, this.ClientRectangle.Bottom);
                x2 = Convert.ToInt32(x2 + x1);
            }

            // Draw Corect grid
            Brush brush = new SolidBrush(GardColor);
            if (cGirdx != 0)
            {
                // Fills the hovered cell, columns counted from 1 past the margin and rows from the
                // top: cell (2, 3) with x1 = 40 and y1 = 48 starts at (48, 96).
                g.FillRectangle(brush, (cGirdx - 1) * Convert.ToInt32(x1) + 8, (cGirdy - 1) * y1, Convert.ToInt32(x1), y1);
            }

            pen.DashPattern = new float[2] { 2, 3 };
            pen.DashStyle = DashStyle.Custom;
            pen.Color = DarkGirdColor;

            // Finer dashes mark the middle of each band, where data lines sit.
            g.DrawLine(pen, 0, y1 / 2, this.ClientRectangle.Right, y1 / 2);
            g.DrawLine(pen, 0, y1 + y1 / 2, this.ClientRectangle.Right, y1 + y1 / 2);
            g.DrawLine(pen, 0, y2 + y1 / 2, this.ClientRectangle.Right, y2 + y1 / 2);

            pen.DashStyle = DashStyle.Solid;
            pen.Color = this.lineColor;
            pen.Width = 3;

            char[] data = sData.ToCharArray();
            x2 = 8;
            int harf_y1 = y1 / 2;
            // '1' draws in the middle of the bottom band, '2' the middle band and '3' the top
            // band; '0' ends drawing and any other character leaves its column empty. With y1 = 48
            // these lines sit at y = 120, 72 and 24.
            for (int i = 0; i < cGirdNo; i++)
            {
                if (data[i] == '1')
                {
                    g.DrawLine(pen, x2, harf_y1 + y2, Convert.ToInt32(x2 + x1), harf_y1 + y2);
                }
                else if (data[i] == '2')
                {
                    g.DrawLine(pen, x2, y2 - harf_y1, Convert.ToInt32(x2 + x1), y2 - harf_y1);
                }
                else if (data[i] == '3')
                {
                    g.DrawLine(pen, x2, y1 - harf_y1, Convert.ToInt32(x2 + x1), y1 - harf_y1);
                }
                else if (data[i] == '0')
                {
                    break;
                }
                x2 = Convert.ToInt32(x2 + x1);
            }
            pen.Dispose();
            brush.Dispose();
        }


        private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Only copies the prepared bitmap; nothing is drawn here.
            e.Graphics.DrawImage(bufferimage, 0, 0);
        }

        private void pictureBox1_SizeChanged(object sender, System.EventArgs e)
        {
            // A Bitmap cannot have zero width or height, so a collapsed control keeps its old
            // image.
            if (this.Width == 0 || this.Height == 0)
                return;

            // The old image is released before its replacement is made.
            if ( bufferimage != null)
                bufferimage.Dispose();

            bufferimage = new Bitmap(this.Width, this.Height);

            x1 = (this.Width - 16) / cGirdNo;
            y1 = this.Height / 3;
            y2 = y1 * 2;
            x2 = 5;

            Draw_panel();
        }

        private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A width rounding to 0 would make the division below fail.
            if (Convert.ToInt32(x1) == 0) return;
            // Maps the cursor to a 1-based cell: with x1 = 40, e.X = 95 gives (95 - 8) / 40 + 1 =
            // 3.
            cGirdx = (e.X - 8) / Convert.ToInt32(x1) + 1;
            cGirdy = e.Y / y1 + 1;

            // The left margin and the area past the last column clear the highlight.
            if (e.X < 8)
            {
                cGirdx = 0;
            }
            if (cGirdx > cGirdNo)
            {
                cGirdx = 0;
            }
            // Only a change of cell redraws; a column change returns at once, so the row is
            // recorded on a later move.
            if (cGirdx != cOldGirdx)
            {
                cOldGirdx = cGirdx;
                Draw_panel();
                this.Invalidate(true);
                return;
            }

            if (cOldGirdy != cGirdy)
            {
                cOldGirdy = cGirdy;
                Draw_panel();
                this.Invalidate(true);
            }
        }

        private void pictureBox1_MouseLeave(object sender, System.EventArgs e)
        {
            // Clearing the hover state removes the highlight once the cursor leaves.
            cGirdx = 0;
            cGirdy = 0;
            cOldGirdx = 0;
            cOldGirdy = 0;
            Draw_panel();
            this.Refresh();
        }

        private void pictureBox1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int x, y;
            if (Convert.ToInt32(x1) == 0) return;
            x = (e.X - 8) / Convert.ToInt32(x1) + 1;
            y = e.Y / y1 + 1;

            if (e.X < 8)
            {
                return;
            }
            // Clicks in the margin, or beyond the last column or data character, change nothing.
            if (x > cGirdNo || x > sData.Length)
            {
                return;
            }

            char[] cdata = sData.ToCharArray();
            // The top band writes '3', the middle '2' and the bottom '1', matching where
            // Draw_panel draws them; a fourth row, possible when the height is not a multiple of 3
            // (height 145 gives y1 = 48, so e.Y = 144 is row 4), changes nothing.
            switch (y)
            {
                case 1:
                    cdata[(x - 1)] = '3';
                    break;
                case 2:
                    cdata[(x - 1)] = '2';
                    break;
                case 3:
                    cdata[(x - 1)] = '1';
                    break;
            }
            // Strings are immutable, so a new one is built; the change is drawn at once.
            sData = new string(cdata);

            Draw_panel();
            this.Invalidate(true);
        }

        #endregion
    }
}
