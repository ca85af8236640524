/*
 * Shows an image, scaled to the 480 by 480 picture box, with a message near the bottom in a
 * borderless form that disposes itself on a click or when the 4000 ms timer elapses.
 * SynchronizingObject makes the Elapsed handler run on the form's thread.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace barracuda
{
	public class CheckWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox imgCheck;
		private System.Timers.Timer timer1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CheckWindow(Image img, String msg)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Must follow InitializeComponent, which sets the picture box size; the thumbnail is
			// stretched to that size.
			this.imgCheck.Image = img.GetThumbnailImage(this.imgCheck.Width, this.imgCheck.Height, null, IntPtr.Zero);
			this.label1.Text = msg;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// The timer is not added to components, so it is disposed on its own.
				timer1.Dispose();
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
			this.imgCheck = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Timers.Timer();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			this.SuspendLayout();
			// 
			// imgCheck
			// 
			this.imgCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imgCheck.Location = new System.Drawing.Point(0, 0);
			this.imgCheck.Name = "imgCheck";
			this.imgCheck.Size = new System.Drawing.Size(480, 480);
			this.imgCheck.TabIndex = 0;
			this.imgCheck.TabStop = false;
			this.imgCheck.Click += new System.EventHandler(this.imgCheck_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 4000;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Verdana", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Firebrick;
			this.label1.Location = new System.Drawing.Point(80, 432);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 40);
			this.label1.TabIndex = 1;
			// 
			// CheckWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 480);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.imgCheck);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "CheckWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "CheckWindow";
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void imgCheck_Click(object sender, System.EventArgs e)
		{
			base.Dispose();
		}

		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			base.Dispose();
		}
	}
}
