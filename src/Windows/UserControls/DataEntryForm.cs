/*
 * Turns a borderless form into a dialog frame that can move and resize itself, with a gradient
 * header holding an icon, title, subtitle and help icon, and thin edge panels around the main
 * area. Pressing the left button on the header or its labels, icon or button panel sets the shared
 * dragging flag and remembers the grab point. Mouse-move then shifts Location by the pointer's
 * delta, and mouse-up clears the flag and calls the DimensionsChanged hook. When resizing is on,
 * the edge pieces get enter/leave handlers that choose a DragMode and cursor. Mouse-move on an
 * edge then grows or shrinks the form from that edge, but not below its minimum size. Callers run
 * one Init overload after construction to set the icon, the help link and the frame behaviour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Veltevik.Windows.UserControls
{
	//
	// Represents a generic window that can be resized and moved.
	//
	public class DataEntryForm : System.Windows.Forms.Form {
		// For Borders
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HTCAPTION = 0x2;
		
		/// <summary>
		/// Releases the mouse capture that the pressed panel holds, so the caption message sent
		/// next can take over the drag.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();
		
		
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg,
			int wParam, int lParam );
		
		public GradientPanel pnlHeader;
		protected System.Windows.Forms.PictureBox pbHelp;
		protected System.Windows.Forms.Label lblSubTitle;
		protected System.Windows.Forms.Label lblTitle;
		private String _helpUrl;
		protected System.Windows.Forms.PictureBox pbMainIcon;
		public System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel	pnlLine;
		private System.Windows.Forms.Panel	pnlTop;
		private System.Windows.Forms.Panel	pnlLeft;
		private System.Windows.Forms.Panel	pnlTopLeft;
		private System.Windows.Forms.Panel	pnlTopMiddle;
		private System.Windows.Forms.Panel	pnlTopRight;
		private System.Windows.Forms.Panel	pnlBottom;
		private System.Windows.Forms.Panel	pnlBottomRight;
		private System.Windows.Forms.Panel	pnlBottomMiddle;
		private System.Windows.Forms.Panel	pnlBottomLeft;
		private System.Windows.Forms.Panel	pnlLeftTop;
		private System.Windows.Forms.Panel	pnlLeftMiddle;
		private System.Windows.Forms.Panel	pnlLeftBottom;
		private System.Windows.Forms.Panel	pnlRight;
		private System.Windows.Forms.Panel	pnlRightBottom;
		private System.Windows.Forms.Panel	pnlRightMiddle;
		private System.Windows.Forms.Panel	pnlRightTop;
		/// <summary>
		/// Cached by the Panels property; holds the four edge containers and their pieces, with
		/// each container listed before its pieces.
		/// </summary>
		private System.Windows.Forms.Panel	[] _panels;
		/// <summary>
		/// Written by the MouseEnter and leave handlers of the edge pieces and read by
		/// Pnl_MouseMove; NONE means a border drag changes nothing.
		/// </summary>
		private DragMode				dragMode;
		protected System.Windows.Forms.Panel pnlFormButton;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Title position saved by Init before anything moves the title; SetTitle lifts the title
		/// 10 px above it when titleCentered is true.
		/// </summary>
		private System.Drawing.Point		titleLocation;
		private bool						titleCentered;
		/// <summary>
		/// Copied from MinimumSize by Init; SetWidth and SetHeight snap to these values when a drag
		/// asks for less than the minimum.
		/// </summary>
		private int 						minW;
		private int							minH;
		/// <summary>
		/// Shared by the header move and the border resize: a left-button press sets it and any
		/// mouse-up on these controls clears it.
		/// </summary>
		private bool						dragging;
		/// <summary>
		/// Grab point in the coordinates of the control that was pressed, which moves with the
		/// form, so later MouseMove deltas stay comparable.
		/// </summary>
		private System.Drawing.Point		pos;
		/// <summary>
		/// Tracks whether the resize handlers are attached, so Resizeable neither adds nor removes
		/// them twice.
		/// </summary>
		private bool 						_borderEventsOn;

		//
		// Code for the borders.
		//
		private Panel [] Panels {
			// The array is built on first access and must not be read before InitializeComponent
			// runs, or it would cache null entries.
			get {
				if (_panels == null) {
					_panels = new Panel [] {
						pnlTop,
						pnlTopLeft,
						pnlTopMiddle,
						pnlTopRight,
						pnlBottom,
						pnlBottomLeft,
						pnlBottomMiddle,
						pnlBottomRight,
						pnlLeft,
						pnlLeftTop,
						pnlLeftMiddle,
						pnlLeftBottom,
						pnlRight,
						pnlRightTop,
						pnlRightMiddle,
						pnlRightBottom };
				}
				return _panels;
			}
		}
		
		public DataEntryForm() {
			InitializeComponent();
		}

        /// <summary>
        /// Call Init first, because the centred case places the title relative to titleLocation,
        /// which Init fills in.
        /// </summary>
        public void SetTitle(String title, String subTitle)
        {
            if(subTitle != null)
            {
                if (titleCentered)
                    lblTitle.Location = new Point(titleLocation.X, titleLocation.Y-10);
                lblTitle.Text = title;
                lblSubTitle.Text = subTitle;
            }
            else
            {
                // With no subtitle, the title changes from the designer's bold font to a regular
                // font of the same size, and the subtitle keeps its old text.
                lblTitle.Font = new Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                lblTitle.Text = title;
            }
        }
		
		public void Init(Image image, String helpUrl, bool resizable, bool indentSubTitle)
        {
			// Saved before any repositioning, so that SetTitle works from the designer position
			// (64, 8).
			titleLocation = lblTitle.Location;

            if (indentSubTitle == false)
            {
                // Aligns the subtitle's left edge with the title's, moving it from X 72 to 64
                // while keeping its Y.
                lblSubTitle.Location = new Point(titleLocation.X, lblSubTitle.Location.Y);
            }

			_helpUrl = helpUrl;

			// The help URL is already stored before this check; a null image raises
			// ApplicationException and leaves the frame set up only partly.
			if (image == null)
				throw new ApplicationException("Default image not found.");

			pbMainIcon.Image = image;
			
			// A resizable form gets a 2-px frame and the edge handlers; otherwise it gets a 1-px
			// frame and the edges ignore the mouse.
			if (resizable) {
				minW = this.MinimumSize.Width;
                minH = this.MinimumSize.Height;
				SetBorderSize(2);
				SetupBorderEvents();
			} else
				SetBorderSize(1);

			// Raises the separator line and the button panel to the top of the header's z-order,
			// above the labels and icon.
			pnlLine.BringToFront();
			pnlFormButton.BringToFront();
            

		}

        /// <summary>
        /// Always resizable; it also shrinks the header to 40 px and puts the icon, help image and
        /// title in fixed compact positions, leaving the subtitle where it is.
        /// </summary>
        public void Init(Image image, String helpUrl)
        {
            titleLocation = lblTitle.Location;

            _helpUrl = helpUrl;

            if (image == null)
                throw new ApplicationException("Default image not found.");

            pbMainIcon.Image = image;

            minW = this.MinimumSize.Width;
            minH = this.MinimumSize.Height;
            SetBorderSize(2);
            SetupBorderEvents();
            pnlFormButton.BringToFront();

            pnlHeader.Size = new Size(pnlHeader.Size.Width, 40);
            pbMainIcon.Location = new Point(15, 4);
            pbHelp.Location = new Point(5, 8);
            lblTitle.Location = new Point(60, 10);
            lblTitle.BringToFront();
            pnlLine.BringToFront();
            pnlFormButton.BringToFront();


        }

		/// <summary>
		/// Write-only; ShowHelp reads the value it sets.
		/// </summary>
		public String HelpUrl {
			set {
				_helpUrl = value;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Header move handlers are also attached to the title, subtitle, icon and button panel, so
		/// a press anywhere on the header except the help image starts a move; the help image
		/// handles Click instead.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataEntryForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlHeader = new GradientPanel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblSubTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pbMainIcon = new System.Windows.Forms.PictureBox();
            this.pnlFormButton = new System.Windows.Forms.Panel();
            this.pbHelp = new System.Windows.Forms.PictureBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopMiddle = new System.Windows.Forms.Panel();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.pnlTopLeft = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlLeftMiddle = new System.Windows.Forms.Panel();
            this.pnlLeftBottom = new System.Windows.Forms.Panel();
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlBottomMiddle = new System.Windows.Forms.Panel();
            this.pnlBottomRight = new System.Windows.Forms.Panel();
            this.pnlBottomLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlRightMiddle = new System.Windows.Forms.Panel();
            this.pnlRightBottom = new System.Windows.Forms.Panel();
            this.pnlRightTop = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainIcon)).BeginInit();
            this.pnlFormButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlHeader);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(472, 400);
            this.pnlMain.TabIndex = 2;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnlHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.pnlHeader.Controls.Add(this.pnlLine);
            this.pnlHeader.Controls.Add(this.lblSubTitle);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.pbMainIcon);
            this.pnlHeader.Controls.Add(this.pnlFormButton);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.GradientMode = LinearGradientMode.Vertical;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(472, 56);
            this.pnlHeader.TabIndex = 1;
            this.pnlHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.pnlHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseMove);
            this.pnlHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // pnlLine
            // 
            this.pnlLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLine.Location = new System.Drawing.Point(0, 55);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(432, 1);
            this.pnlLine.TabIndex = 2;
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            this.lblSubTitle.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSubTitle.ForeColor = System.Drawing.Color.White;
            this.lblSubTitle.Location = new System.Drawing.Point(72, 29);
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Size = new System.Drawing.Size(360, 24);
            this.lblSubTitle.TabIndex = 2;
            this.lblSubTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.lblSubTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseMove);
            this.lblSubTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(64, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(312, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseMove);
            this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // pbMainIcon
            // 
            this.pbMainIcon.Anchor = ((AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.pbMainIcon.Location = new System.Drawing.Point(19, 12);
            this.pbMainIcon.Name = "pbMainIcon";
            this.pbMainIcon.Size = new System.Drawing.Size(36, 36);
            this.pbMainIcon.TabIndex = 0;
            this.pbMainIcon.TabStop = false;
            this.pbMainIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.pbMainIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseMove);
            this.pbMainIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // pnlFormButton
            // 
            this.pnlFormButton.Controls.Add(this.pbHelp);
            this.pnlFormButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFormButton.Location = new System.Drawing.Point(432, 0);
            this.pnlFormButton.Name = "pnlFormButton";
            this.pnlFormButton.Size = new System.Drawing.Size(40, 56);
            this.pnlFormButton.TabIndex = 3;
            this.pnlFormButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.pnlFormButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseMove);
            this.pnlFormButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // pbHelp
            // 
            this.pbHelp.Anchor = ((AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.pbHelp.ErrorImage = null;
            this.pbHelp.Image = ((System.Drawing.Image)(resources.GetObject("pbHelp.Image")));
            this.pbHelp.Location = new System.Drawing.Point(5, 16);
            this.pbHelp.Name = "pbHelp";
            this.pbHelp.Size = new System.Drawing.Size(24, 24);
            this.pbHelp.TabIndex = 3;
            this.pbHelp.TabStop = false;
            this.pbHelp.Click += new System.EventHandler(this.pbHelp_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlTopMiddle);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.pnlTopLeft);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(5, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(462, 5);
            this.pnlTop.TabIndex = 3;
            // 
            // pnlTopMiddle
            // 
            this.pnlTopMiddle.BackColor = System.Drawing.Color.Black;
            this.pnlTopMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopMiddle.Location = new System.Drawing.Point(24, 0);
            this.pnlTopMiddle.Name = "pnlTopMiddle";
            this.pnlTopMiddle.Size = new System.Drawing.Size(414, 5);
            this.pnlTopMiddle.TabIndex = 1;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.BackColor = System.Drawing.Color.Black;
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(438, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(24, 5);
            this.pnlTopRight.TabIndex = 2;
            // 
            // pnlTopLeft
            // 
            this.pnlTopLeft.BackColor = System.Drawing.Color.Black;
            this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTopLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLeft.Name = "pnlTopLeft";
            this.pnlTopLeft.Size = new System.Drawing.Size(24, 5);
            this.pnlTopLeft.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.pnlLeftMiddle);
            this.pnlLeft.Controls.Add(this.pnlLeftBottom);
            this.pnlLeft.Controls.Add(this.pnlLeftTop);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(5, 400);
            this.pnlLeft.TabIndex = 5;
            // 
            // pnlLeftMiddle
            // 
            this.pnlLeftMiddle.BackColor = System.Drawing.Color.Black;
            this.pnlLeftMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftMiddle.Location = new System.Drawing.Point(0, 24);
            this.pnlLeftMiddle.Name = "pnlLeftMiddle";
            this.pnlLeftMiddle.Size = new System.Drawing.Size(5, 352);
            this.pnlLeftMiddle.TabIndex = 2;
            // 
            // pnlLeftBottom
            // 
            this.pnlLeftBottom.BackColor = System.Drawing.Color.Black;
            this.pnlLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLeftBottom.Location = new System.Drawing.Point(0, 376);
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeftBottom.Size = new System.Drawing.Size(5, 24);
            this.pnlLeftBottom.TabIndex = 3;
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.BackColor = System.Drawing.Color.Black;
            this.pnlLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLeftTop.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftTop.Size = new System.Drawing.Size(5, 24);
            this.pnlLeftTop.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlBottomMiddle);
            this.pnlBottom.Controls.Add(this.pnlBottomRight);
            this.pnlBottom.Controls.Add(this.pnlBottomLeft);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(5, 395);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(462, 5);
            this.pnlBottom.TabIndex = 6;
            // 
            // pnlBottomMiddle
            // 
            this.pnlBottomMiddle.BackColor = System.Drawing.Color.Black;
            this.pnlBottomMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottomMiddle.Location = new System.Drawing.Point(24, 0);
            this.pnlBottomMiddle.Name = "pnlBottomMiddle";
            this.pnlBottomMiddle.Size = new System.Drawing.Size(414, 5);
            this.pnlBottomMiddle.TabIndex = 1;
            // 
            // pnlBottomRight
            // 
            this.pnlBottomRight.BackColor = System.Drawing.Color.Black;
            this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBottomRight.Location = new System.Drawing.Point(438, 0);
            this.pnlBottomRight.Name = "pnlBottomRight";
            this.pnlBottomRight.Size = new System.Drawing.Size(24, 5);
            this.pnlBottomRight.TabIndex = 2;
            // 
            // pnlBottomLeft
            // 
            this.pnlBottomLeft.BackColor = System.Drawing.Color.Black;
            this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBottomLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlBottomLeft.Name = "pnlBottomLeft";
            this.pnlBottomLeft.Size = new System.Drawing.Size(24, 5);
            this.pnlBottomLeft.TabIndex = 0;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.Controls.Add(this.pnlRightMiddle);
            this.pnlRight.Controls.Add(this.pnlRightBottom);
            this.pnlRight.Controls.Add(this.pnlRightTop);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(467, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(5, 400);
            this.pnlRight.TabIndex = 7;
            // 
            // pnlRightMiddle
            // 
            this.pnlRightMiddle.BackColor = System.Drawing.Color.Black;
            this.pnlRightMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightMiddle.Location = new System.Drawing.Point(0, 24);
            this.pnlRightMiddle.Name = "pnlRightMiddle";
            this.pnlRightMiddle.Size = new System.Drawing.Size(5, 352);
            this.pnlRightMiddle.TabIndex = 2;
            // 
            // pnlRightBottom
            // 
            this.pnlRightBottom.BackColor = System.Drawing.Color.Black;
            this.pnlRightBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRightBottom.Location = new System.Drawing.Point(0, 376);
            this.pnlRightBottom.Name = "pnlRightBottom";
            this.pnlRightBottom.Size = new System.Drawing.Size(5, 24);
            this.pnlRightBottom.TabIndex = 3;
            // 
            // pnlRightTop
            // 
            this.pnlRightTop.BackColor = System.Drawing.Color.Black;
            this.pnlRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRightTop.Location = new System.Drawing.Point(0, 0);
            this.pnlRightTop.Name = "pnlRightTop";
            this.pnlRightTop.Size = new System.Drawing.Size(5, 24);
            this.pnlRightTop.TabIndex = 1;
            // 
            // DataEntryForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(472, 400);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataEntryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Entry";
            this.pnlMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMainIcon)).EndInit();
            this.pnlFormButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		//
		// Start Dragging the Form with MouseDown
		
		protected void pnlHeader_MouseDown(object sender, MouseEventArgs e) {
			// Only the left button starts a move; the right button is handled on mouse-up.
			if (e.Button != MouseButtons.Left) {
				return;
			}
			dragging = true;
			pos = new Point(e.X, e.Y);
		}

		//
		// Stop Dragging the Form with MouseUp
		//
		protected void pnlHeader_MouseUp(object sender, MouseEventArgs e) {
			// A left-button release ends the move and tells subclasses the geometry may have
			// changed; a right-button release passes the click point, in the sender's coordinates,
			// to ShowMenu.
			if (e.Button == MouseButtons.Left) {
				dragging = false;
				DimensionsChanged();
			} else if (e.Button == MouseButtons.Right) {
				ShowMenu(new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Override hook; the base class does nothing.
		/// </summary>
		protected virtual void ShowMenu(Point point) {
			// NOP
		}
		
		protected virtual void DimensionsChanged() {
			// NOP
		}
		
		//
		// If Mouse moves (when is been clicked) move the Form.
		//
		protected void pnlHeader_MouseMove(object sender, MouseEventArgs e) {
			if (dragging) {
				// Example: grab at (100, 20) and the pointer reports (110, 25), so the form moves
				// 10 px right and 5 px down.
				int x = Location.X + (e.X - pos.X);
				int y = Location.Y + (e.Y - pos.Y);
				Location = new Point(x, y);
			}
		}

		//
		// Help on the Form was called, display it in the standard browser.
		//
		protected void pbHelp_Click(object sender, EventArgs e) {
			ShowHelp();
		}

		public void ShowHelp() {
			// Passes _helpUrl as stored, which is null until Init or HelpUrl sets it.
			ShowBrowser.OpenBrowser(_helpUrl);
		}

		#region Border
		/// <summary>
		/// Sets the frame thickness: the height of the top and bottom strips and the width of the
		/// left and right strips.
		/// </summary>
		public void SetBorderSize(int size) {
			pnlTop.Height = size;
			pnlBottom.Height = size;
			pnlLeft.Width = size;
			pnlRight.Width = size;
		}	


		/// <summary>
		/// Does nothing when already in the requested state; the handlers and the frame thickness
		/// always change together.
		/// </summary>
		public void Resizeable(bool on) {
			if (on && _borderEventsOn) return;
			if (!on && !_borderEventsOn) return;
			if (on) {
				SetupBorderEvents();
				SetBorderSize(2);
			} else {
				RemoveBorderEvents();
				SetBorderSize(1);
			}
		}

		private void RemoveBorderEvents() {
			_borderEventsOn = false;
			for (int i = 0; i < Panels.Length; i++) {
				// Removing with a new delegate instance works because delegates compare equal by
				// target and method.
				Panels[i].MouseMove -= new System.Windows.Forms.MouseEventHandler(Pnl_MouseMove);
				Panels[i].MouseDown -= new System.Windows.Forms.MouseEventHandler(Pnl_MouseDown);
				Panels[i].MouseUp -= new System.Windows.Forms.MouseEventHandler(Pnl_MouseUp);
			}

			pnlTopMiddle.MouseEnter -= new System.EventHandler(NS_MouseEnter);
			pnlTopMiddle.MouseLeave -= new System.EventHandler(resetMouse);
			pnlBottomMiddle.MouseEnter -= new System.EventHandler(NS_MouseEnter);
			pnlBottomMiddle.MouseLeave -= new System.EventHandler(resetMouse);
			pnlLeftMiddle.MouseEnter -= new System.EventHandler(WE_MouseEnter);
			pnlLeftMiddle.MouseLeave -= new System.EventHandler(resetMouse);
			pnlRightMiddle.MouseEnter -= new System.EventHandler(WE_MouseEnter);
			pnlRightMiddle.MouseLeave -= new System.EventHandler(resetMouse);

			pnlTopLeft.MouseEnter -= new System.EventHandler(NWSE_MouseEnter);
			pnlLeftTop.MouseEnter -= new System.EventHandler(NWSE_MouseEnter);
			pnlTopLeft.MouseLeave -= new System.EventHandler(resetMouse);
			pnlLeftTop.MouseLeave -= new System.EventHandler(resetMouse);

			pnlTopRight.MouseEnter -= new System.EventHandler(NESW_MouseEnter);
			pnlRightTop.MouseEnter -= new System.EventHandler(NESW_MouseEnter);
			pnlTopRight.MouseLeave -= new System.EventHandler(resetMouse);
			pnlRightTop.MouseLeave -= new System.EventHandler(resetMouse);

			pnlBottomLeft.MouseEnter -= new System.EventHandler(NESW_MouseEnter);
			pnlLeftBottom.MouseEnter -= new System.EventHandler(NESW_MouseEnter);
			pnlBottomLeft.MouseLeave -= new System.EventHandler(resetMouse);
			pnlLeftBottom.MouseLeave -= new System.EventHandler(resetMouse);

			pnlBottomRight.MouseEnter -= new System.EventHandler(NWSE_MouseEnter);
			pnlRightBottom.MouseEnter -= new System.EventHandler(NWSE_MouseEnter);
			pnlBottomRight.MouseLeave -= new System.EventHandler(resetMouse);
			pnlRightBottom.MouseLeave -= new System.EventHandler(resetMouse);
		}

		/// <summary>
		/// Every edge container and piece gets the move, down and up handlers. Only the middle and
		/// corner pieces get enter/leave handlers, and each corner's two pieces share one cursor
		/// handler.
		/// </summary>
		private void SetupBorderEvents() {
			_borderEventsOn = true;
			for (int i = 0; i < Panels.Length; i++) {
				Panels[i].MouseMove += new System.Windows.Forms.MouseEventHandler(Pnl_MouseMove);
				Panels[i].MouseDown += new System.Windows.Forms.MouseEventHandler(Pnl_MouseDown);
				Panels[i].MouseUp += new System.Windows.Forms.MouseEventHandler(Pnl_MouseUp);
			}

			pnlTopMiddle.MouseEnter += new System.EventHandler(NS_MouseEnter);
			pnlTopMiddle.MouseLeave += new System.EventHandler(resetMouse);
			pnlBottomMiddle.MouseEnter += new System.EventHandler(NS_MouseEnter);
			pnlBottomMiddle.MouseLeave += new System.EventHandler(resetMouse);
			pnlLeftMiddle.MouseEnter += new System.EventHandler(WE_MouseEnter);
			pnlLeftMiddle.MouseLeave += new System.EventHandler(resetMouse);
			pnlRightMiddle.MouseEnter += new System.EventHandler(WE_MouseEnter);
			pnlRightMiddle.MouseLeave += new System.EventHandler(resetMouse);

			pnlTopLeft.MouseEnter += new System.EventHandler(NWSE_MouseEnter);
			pnlLeftTop.MouseEnter += new System.EventHandler(NWSE_MouseEnter);
			pnlTopLeft.MouseLeave += new System.EventHandler(resetMouse);
			pnlLeftTop.MouseLeave += new System.EventHandler(resetMouse);

			pnlTopRight.MouseEnter += new System.EventHandler(NESW_MouseEnter);
			pnlRightTop.MouseEnter += new System.EventHandler(NESW_MouseEnter);
			pnlTopRight.MouseLeave += new System.EventHandler(resetMouse);
			pnlRightTop.MouseLeave += new System.EventHandler(resetMouse);

			pnlBottomLeft.MouseEnter += new System.EventHandler(NESW_MouseEnter);
			pnlLeftBottom.MouseEnter += new System.EventHandler(NESW_MouseEnter);
			pnlBottomLeft.MouseLeave += new System.EventHandler(resetMouse);
			pnlLeftBottom.MouseLeave += new System.EventHandler(resetMouse);

			pnlBottomRight.MouseEnter += new System.EventHandler(NWSE_MouseEnter);
			pnlRightBottom.MouseEnter += new System.EventHandler(NWSE_MouseEnter);
			pnlBottomRight.MouseLeave += new System.EventHandler(resetMouse);
			pnlRightBottom.MouseLeave += new System.EventHandler(resetMouse);
		}	

		// 
		// Set the form in normal mouse mode when mouse is get up somewhere.
		//
		private void Pnl_MouseUp(object sender, MouseEventArgs e) {
			// Responds to any button, and fires DimensionsChanged even when no drag happened.
			dragging = false;
			DimensionsChanged();
		}
		
		//
		// Start resize the form.
		//
		private void Pnl_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				Panel p = sender as Panel;
				
				// A panel named "panelDragArea" passes the press to Windows as a caption press;
				// any other panel starts a resize in the current dragMode.
				if (p!= null && p.Name == "panelDragArea") {
					ReleaseCapture();
					SendMessage(this.Handle, WM_NCLBUTTONDOWN, 
						HTCAPTION, 0);
					return;
				}
				else 
				{
					dragging = true;
				}
			}
		}

		//
		// Depending on the drag mode, do something.
		//
		private void Pnl_MouseMove(object sender, MouseEventArgs e) {
			if (!dragging)
				return;
			this.SuspendLayout();

			// Screen coordinates are used instead of e, because the panel that raised the event
			// moves as the form resizes; the right edge is x + w and the bottom edge is y + h.
			int mX = Cursor.Position.X;
			int mY = Cursor.Position.Y;
			int x = Location.X;
			int y = Location.Y;
			int h = this.Height;
			int w = this.Width;

			switch (dragMode) {
				case DragMode.NORTH: {
					// Example: y = 100, h = 300, pointer at 90 gives newH = 310; the top then
					// moves to 90 so the bottom edge stays at 400.
					int newH = (h + (y - mY));
					bool move = SetHeight(newH);
					if (move) {
						Location = new Point(x, mY);
					}
					break;
				}
				case DragMode.SOUTH: {
					// Example: y = 100, h = 300, pointer at 420 gives 300 + (420 - 400) = 320,
					// with the top edge fixed.
					int newH = (h + (mY - (y + h)));
					SetHeight(newH);
					break;
				}
				case DragMode.EAST: {
					int newW = (w + (mX - (x + w)));
					SetWidth(newW);
					break;
				}
				case DragMode.WEST: {
					// Example: x = 50, w = 400, pointer at 40 gives newW = 410, and the left edge
					// moves to 40.
					int newW = (w + (x - mX));
					bool move = SetWidth(newW);
					if (move) {
						Location = new Point(mX, y);
					}
					break;
				}
				case DragMode.NORTHEAST: {
					int newH = (h + (y - mY));
					int newW = (w + (mX - (x + w)));
					bool height = SetHeight(newH);
					SetWidth(newW);
					if (height) {
						Location = new Point(x, mY);
					}
					break;
				}
				case DragMode.NORTHWEST: {
					int newH = (h + (y - mY));
					int newW = (w + (x - mX));
					bool height = SetHeight(newH);
					bool width = SetWidth(newW);
					// Only the axes whose size was set move the form, so a side already held at
					// its minimum keeps its position.
					if (height && width) {
						Location = new Point(mX, mY);
					} else if (height) {
						Location = new Point(x, mY);
					} else if (width) {
						Location = new Point(mX, y);
					}
					break;
				}
				case DragMode.SOUTHEAST: {
					int newW = (w + (mX - (x + w)));
					int newH = (h + (mY - (y + h)));
					SetHeight(newH);
					SetWidth(newW);
					break;
				}
				case DragMode.SOUTHWEST: {
					int newW = (w + (x - mX));
					int newH = (h + (mY - (y + h)));
					SetHeight(newH);
					bool width = SetWidth(newW);
					if (width) {
						Location = new Point(mX, y);
					}
					break;
				}
			}
			// Resumes the layout suspended at the start, so the edge panels are laid out once per
			// move.
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Returns true when it assigned a width. Example: MinimumSize.Width 300 and minW 300: a
		/// request of 290 at width 310 snaps the width to 300 and returns true, and a request of
		/// 280 at width 300 returns false, so the callers leave Location unchanged.
		/// </summary>
		private bool SetWidth(int w) {
			if (w >= this.MinimumSize.Width) {
				this.Width = w;
				return true;
			} else {
				if (this.Width != minW) {
					this.Width = minW;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same rule as SetWidth, applied to height, MinimumSize.Height and minH.
		/// </summary>
		private bool SetHeight(int h) {
			if (h >= this.MinimumSize.Height) {
				this.Height = h;
				return true;
			} else {
				if (this.Height != minH) {
					this.Height = minH;
					return true;
				}
			}
			return false;
		}

		//
		// Reset the mouse to none (default appearance).
		//
		private void resetMouse(object sender, System.EventArgs e) {
			// Leaving any edge piece clears the mode, so later moves in that drag match no case in
			// Pnl_MouseMove's switch.
			dragMode = DragMode.NONE;
			this.Cursor = Cursors.Default;
		}

		private void NS_MouseEnter(object sender, System.EventArgs e) {
			// The top and bottom middle pieces share this handler; an entry within 30 px of the
			// form's top means NORTH. Example: top at 100, entering at 102 gives NORTH and
			// entering at 398 gives SOUTH.
			dragMode = (Cursor.Position.Y < Location.Y + 30) ?
				DragMode.NORTH : DragMode.SOUTH;
			this.Cursor = Cursors.SizeNS;
		}
		
		private void WE_MouseEnter(object sender, System.EventArgs e) {
			// The same 30 px test, applied to the form's left edge.
			dragMode = (Cursor.Position.X < Location.X + 30) ?
				DragMode.WEST : DragMode.EAST;
			this.Cursor = Cursors.SizeWE;
		}

		/// <summary>
		/// The top-left and bottom-right pieces share this handler and are told apart only by the
		/// pointer's Y.
		/// </summary>
		private void NWSE_MouseEnter(object sender, System.EventArgs e) {
			dragMode = (Cursor.Position.Y < Location.Y + 30) ? 
				DragMode.NORTHWEST : DragMode.SOUTHEAST;
			this.Cursor = Cursors.SizeNWSE;
		}

		/// <summary>
		/// The top-right and bottom-left pieces share this handler; an entry near the top gives
		/// NORTHEAST and anything lower gives SOUTHWEST.
		/// </summary>
		private void NESW_MouseEnter(object sender, System.EventArgs e) {
			dragMode = (Cursor.Position.Y < Location.Y + 30) ? 
				DragMode.NORTHEAST : DragMode.SOUTHWEST;
			this.Cursor = Cursors.SizeNESW;
		}
		#endregion	
	}
}
