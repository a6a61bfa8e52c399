using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Veltevik.Windows.UserControls
{
	public class Splash : System.Windows.Forms.Form
	{
        public delegate DialogResult SimpleDelegate();
        public System.Windows.Forms.PictureBox image;
        private System.Windows.Forms.Label txt;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public Splash(bool longStartup)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Overrides the designer positions of image and txt, so it must follow
            // InitializeComponent.
            image.Location=new Point(12, 16);
            txt.Location =new Point(80, 95);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
            this.image = new System.Windows.Forms.PictureBox();
            this.txt = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.image)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // image
            // 
            this.image.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.image.BackColor = System.Drawing.Color.Transparent;
            this.image.Image = ((System.Drawing.Image)(resources.GetObject("image.Image")));
            this.image.Location = new System.Drawing.Point(11, 12);
            this.image.Name = "image";
            this.image.Size = new System.Drawing.Size(267, 77);
            this.image.TabIndex = 2;
            this.image.TabStop = false;
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt.Location = new System.Drawing.Point(21, 119);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(288, 23);
            this.txt.TabIndex = 3;
            this.txt.Text = "Loading...";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txt);
            this.panel1.Controls.Add(this.image);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(283, 132);
            this.panel1.TabIndex = 4;
            // 
            // Splash
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(283, 132);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Splash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splash";
            ((System.ComponentModel.ISupportInitialize)(this.image)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Splash( true ));
		}
		
		private void btnStart_Click(object sender, System.EventArgs e)
		{

		}

        /// <summary>
        /// ShowDialog blocks until the form closes. From another thread the call is sent to the
        /// creating thread, and Invoke blocks the caller for as long.
        /// </summary>
        public void StartSplash()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SimpleDelegate(this.ShowDialog));
            }
            else
            {
                this.ShowDialog();
            }
        }
        public void SetMessage(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.txt.InvokeRequired)
            {
                // Re-enters this method on the creating thread; Invoke waits until the text is
                // set.
                SetTextCallback d = new SetTextCallback(SetMessage);
                this.Invoke(d, new object[] {text});
            }
            else
            {
                this.txt.Text = text;
            }
        }
        // Close the form from any thread
        public void TSClose()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if(this.InvokeRequired)
            {
                // Invoke blocks until Close has run on the owning thread.
                SetCloseCallback d = new SetCloseCallback(TSClose);
                this.Invoke(d);
            }
            else
            {
                Close();
            }
        }
        private delegate void SetCloseCallback();
        private delegate void SetTextCallback(string text);
	}
}
