/*
 * Shows a row of six gray icons with one colored icon lit at a time, and the lit spot steps right
 * every 300 ms while running. Each colored picture box sits at the same point as a gray one and is
 * added to Controls first, so it draws on top. Start and Stop run the timer whose ticks move the
 * lit spot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Veltevik.Windows.UserControls {
	public class ThinkingAnimation : UserControl {
		private System.Windows.Forms.PictureBox pbGrayed1;
		private System.Windows.Forms.PictureBox pbGrayed2;
		private System.Windows.Forms.PictureBox pbGrayed3;
		private System.Windows.Forms.PictureBox pbGrayed4;
		private System.Windows.Forms.PictureBox pbGrayed5;
		private System.Windows.Forms.PictureBox pbGrayed6;
		private System.Windows.Forms.PictureBox pbColor1;
		private System.Windows.Forms.PictureBox pbColor2;
		private System.Windows.Forms.PictureBox pbColor3;
		private System.Windows.Forms.PictureBox pbColor4;
		private System.Windows.Forms.PictureBox pbColor5;
		private System.Windows.Forms.PictureBox pbColor6;
		private System.ComponentModel.IContainer components;
		private int selected;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Colored boxes in left-to-right order; selected indexes the visible one and starts at 0,
		/// matching the constructor.
		/// </summary>
		private PictureBox[] colors;
		public ThinkingAnimation() {
			InitializeComponent();
			colors = new PictureBox[6];
			colors[0] = pbColor1;
			colors[1] = pbColor2;
			colors[2] = pbColor3;
			colors[3] = pbColor4;
			colors[4] = pbColor5;
			colors[5] = pbColor6;

			for (int i = 0; i < colors.Length; i++) {
				colors[i].Visible = false;
			}

			colors[0].Visible = true;
		}

		private bool running;
		public bool Running {
			get { return running; }
		}

		public void Start() {
			timer1.Start();
			running = true;
		}

		/// <summary>
		/// The current icon stays lit, so a later Start resumes from it rather than from the first.
		/// </summary>
		public void Stop() {
			timer1.Stop();
			running = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThinkingAnimation));
			this.pbGrayed1 = new System.Windows.Forms.PictureBox();
			this.pbGrayed2 = new System.Windows.Forms.PictureBox();
			this.pbGrayed3 = new System.Windows.Forms.PictureBox();
			this.pbGrayed4 = new System.Windows.Forms.PictureBox();
			this.pbGrayed5 = new System.Windows.Forms.PictureBox();
			this.pbGrayed6 = new System.Windows.Forms.PictureBox();
			this.pbColor1 = new System.Windows.Forms.PictureBox();
			this.pbColor2 = new System.Windows.Forms.PictureBox();
			this.pbColor3 = new System.Windows.Forms.PictureBox();
			this.pbColor4 = new System.Windows.Forms.PictureBox();
			this.pbColor5 = new System.Windows.Forms.PictureBox();
			this.pbColor6 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor6)).BeginInit();
			this.SuspendLayout();
			// 
			// pbGrayed1
			// 
			this.pbGrayed1.BackColor = System.Drawing.Color.Transparent;
			this.pbGrayed1.Image = ((System.Drawing.Image)(resources.GetObject("pbGrayed1.Image")));
			this.pbGrayed1.Location = new System.Drawing.Point(8, 8);
			this.pbGrayed1.Name = "pbGrayed1";
			this.pbGrayed1.Size = new System.Drawing.Size(24, 24);
			this.pbGrayed1.TabIndex = 0;
			this.pbGrayed1.TabStop = false;
			// 
			// pbGrayed2
			// 
			this.pbGrayed2.BackColor = System.Drawing.Color.Transparent;
			this.pbGrayed2.Image = ((System.Drawing.Image)(resources.GetObject("pbGrayed2.Image")));
			this.pbGrayed2.Location = new System.Drawing.Point(48, 8);
			this.pbGrayed2.Name = "pbGrayed2";
			this.pbGrayed2.Size = new System.Drawing.Size(24, 24);
			this.pbGrayed2.TabIndex = 1;
			this.pbGrayed2.TabStop = false;
			// 
			// pbGrayed3
			// 
			this.pbGrayed3.BackColor = System.Drawing.Color.Transparent;
			this.pbGrayed3.Image = ((System.Drawing.Image)(resources.GetObject("pbGrayed3.Image")));
			this.pbGrayed3.Location = new System.Drawing.Point(88, 8);
			this.pbGrayed3.Name = "pbGrayed3";
			this.pbGrayed3.Size = new System.Drawing.Size(24, 24);
			this.pbGrayed3.TabIndex = 2;
			this.pbGrayed3.TabStop = false;
			// 
			// pbGrayed4
			// 
			this.pbGrayed4.BackColor = System.Drawing.Color.Transparent;
			this.pbGrayed4.Image = ((System.Drawing.Image)(resources.GetObject("pbGrayed4.Image")));
			this.pbGrayed4.Location = new System.Drawing.Point(128, 8);
			this.pbGrayed4.Name = "pbGrayed4";
			this.pbGrayed4.Size = new System.Drawing.Size(24, 24);
			this.pbGrayed4.TabIndex = 3;
			this.pbGrayed4.TabStop = false;
			// 
			// pbGrayed5
			// 
			this.pbGrayed5.BackColor = System.Drawing.Color.Transparent;
			this.pbGrayed5.Image = ((System.Drawing.Image)(resources.GetObject("pbGrayed5.Image")));
			this.pbGrayed5.Location = new System.Drawing.Point(168, 8);
			this.pbGrayed5.Name = "pbGrayed5";
			this.pbGrayed5.Size = new System.Drawing.Size(24, 24);
			this.pbGrayed5.TabIndex = 4;
			this.pbGrayed5.TabStop = false;
			// 
			// pbGrayed6
			// 
			this.pbGrayed6.BackColor = System.Drawing.Color.Transparent;
			this.pbGrayed6.Image = ((System.Drawing.Image)(resources.GetObject("pbGrayed6.Image")));
			this.pbGrayed6.Location = new System.Drawing.Point(208, 8);
			this.pbGrayed6.Name = "pbGrayed6";
			this.pbGrayed6.Size = new System.Drawing.Size(24, 24);
			this.pbGrayed6.TabIndex = 5;
			this.pbGrayed6.TabStop = false;
			// 
			// pbColor1
			// 
			this.pbColor1.BackColor = System.Drawing.Color.Transparent;
			this.pbColor1.Image = ((System.Drawing.Image)(resources.GetObject("pbColor1.Image")));
			this.pbColor1.Location = new System.Drawing.Point(8, 8);
			this.pbColor1.Name = "pbColor1";
			this.pbColor1.Size = new System.Drawing.Size(24, 24);
			this.pbColor1.TabIndex = 6;
			this.pbColor1.TabStop = false;
			// 
			// pbColor2
			// 
			this.pbColor2.BackColor = System.Drawing.Color.Transparent;
			this.pbColor2.Image = ((System.Drawing.Image)(resources.GetObject("pbColor2.Image")));
			this.pbColor2.Location = new System.Drawing.Point(48, 8);
			this.pbColor2.Name = "pbColor2";
			this.pbColor2.Size = new System.Drawing.Size(24, 24);
			this.pbColor2.TabIndex = 7;
			this.pbColor2.TabStop = false;
			// 
			// pbColor3
			// 
			this.pbColor3.BackColor = System.Drawing.Color.Transparent;
			this.pbColor3.Image = ((System.Drawing.Image)(resources.GetObject("pbColor3.Image")));
			this.pbColor3.Location = new System.Drawing.Point(88, 8);
			this.pbColor3.Name = "pbColor3";
			this.pbColor3.Size = new System.Drawing.Size(24, 24);
			this.pbColor3.TabIndex = 8;
			this.pbColor3.TabStop = false;
			// 
			// pbColor4
			// 
			this.pbColor4.BackColor = System.Drawing.Color.Transparent;
			this.pbColor4.Image = ((System.Drawing.Image)(resources.GetObject("pbColor4.Image")));
			this.pbColor4.Location = new System.Drawing.Point(128, 8);
			this.pbColor4.Name = "pbColor4";
			this.pbColor4.Size = new System.Drawing.Size(24, 24);
			this.pbColor4.TabIndex = 9;
			this.pbColor4.TabStop = false;
			// 
			// pbColor5
			// 
			this.pbColor5.BackColor = System.Drawing.Color.Transparent;
			this.pbColor5.Image = ((System.Drawing.Image)(resources.GetObject("pbColor5.Image")));
			this.pbColor5.Location = new System.Drawing.Point(168, 8);
			this.pbColor5.Name = "pbColor5";
			this.pbColor5.Size = new System.Drawing.Size(24, 24);
			this.pbColor5.TabIndex = 10;
			this.pbColor5.TabStop = false;
			// 
			// pbColor6
			// 
			this.pbColor6.BackColor = System.Drawing.Color.Transparent;
			this.pbColor6.Image = ((System.Drawing.Image)(resources.GetObject("pbColor6.Image")));
			this.pbColor6.Location = new System.Drawing.Point(208, 8);
			this.pbColor6.Name = "pbColor6";
			this.pbColor6.Size = new System.Drawing.Size(24, 24);
			this.pbColor6.TabIndex = 11;
			this.pbColor6.TabStop = false;
			// 
			// timer1
			// 
			this.timer1.Interval = 300;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ThinkingAnimation
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pbColor1);
			this.Controls.Add(this.pbColor2);
			this.Controls.Add(this.pbColor3);
			this.Controls.Add(this.pbColor4);
			this.Controls.Add(this.pbColor5);
			this.Controls.Add(this.pbColor6);
			this.Controls.Add(this.pbGrayed1);
			this.Controls.Add(this.pbGrayed5);
			this.Controls.Add(this.pbGrayed4);
			this.Controls.Add(this.pbGrayed3);
			this.Controls.Add(this.pbGrayed2);
			this.Controls.Add(this.pbGrayed6);
			this.Name = "ThinkingAnimation";
			this.Size = new System.Drawing.Size(240, 40);
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGrayed6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbColor6)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private void timer1_Tick(object sender, EventArgs e) {
			// Hiding before advancing keeps exactly one colored icon visible.
			colors[selected].Visible = false;
			selected++;
			// Wraps after the last icon, so index 5 advances back to 0.
			if (selected >= colors.Length) {
				selected = 0;
			}
			colors[selected].Visible = true;
		}
	}
}
