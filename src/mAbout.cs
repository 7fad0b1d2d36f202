using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

//MyFoodDB: a food value calculator
//to facilitate daily food value summary 
//intake to correlate USDA recommended daily nutrients
//and personal health.

namespace FoodDB
{
	/// <summary>
	/// Summary description for mAbout.
	/// </summary>
	public class mAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.Label lcr;
		private System.Windows.Forms.Label lsn;
		private System.Windows.Forms.Label lsnum;
		private System.Windows.Forms.Label lunlock;
		private System.Windows.Forms.Label lmsg;
		private System.Windows.Forms.Label lusers;
		private System.Windows.Forms.Label lnu;
		private System.Windows.Forms.Label ltitle;
		private System.Windows.Forms.Label lrev;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public mAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Events    
			this.Load += new System.EventHandler(mInit);
			// With ControlBox turned off in the designer code, this button is the only visible way
			// to dismiss the box.
			this.bdone.Click += new System.EventHandler(mDone);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mAbout));
			this.ltitle = new System.Windows.Forms.Label();
			this.bdone = new System.Windows.Forms.Button();
			this.lcr = new System.Windows.Forms.Label();
			this.lsn = new System.Windows.Forms.Label();
			this.lsnum = new System.Windows.Forms.Label();
			this.lunlock = new System.Windows.Forms.Label();
			this.lmsg = new System.Windows.Forms.Label();
			this.lusers = new System.Windows.Forms.Label();
			this.lnu = new System.Windows.Forms.Label();
			this.lrev = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// ltitle
			// 
			this.ltitle.Font = new System.Drawing.Font("Century", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ltitle.Location = new System.Drawing.Point(0, 64);
			this.ltitle.Name = "ltitle";
			this.ltitle.Size = new System.Drawing.Size(584, 40);
			this.ltitle.TabIndex = 0;
			this.ltitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// bdone
			// 
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(488, 368);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 20;
			this.bdone.Text = "Done";
			// 
			// lcr
			// 
			this.lcr.Font = new System.Drawing.Font("Century", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lcr.ForeColor = System.Drawing.Color.Blue;
			this.lcr.Location = new System.Drawing.Point(16, 360);
			this.lcr.Name = "lcr";
			this.lcr.Size = new System.Drawing.Size(464, 32);
			this.lcr.TabIndex = 21;
			this.lcr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lsn
			// 
			this.lsn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsn.Location = new System.Drawing.Point(256, 144);
			this.lsn.Name = "lsn";
			this.lsn.Size = new System.Drawing.Size(120, 16);
			this.lsn.TabIndex = 22;
			this.lsn.Text = "Serial Number:";
			this.lsn.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lsnum
			// 
			this.lsnum.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsnum.Location = new System.Drawing.Point(392, 144);
			this.lsnum.Name = "lsnum";
			this.lsnum.Size = new System.Drawing.Size(176, 16);
			this.lsnum.TabIndex = 23;
			// 
			// lunlock
			// 
			this.lunlock.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lunlock.Location = new System.Drawing.Point(392, 192);
			this.lunlock.Name = "lunlock";
			this.lunlock.Size = new System.Drawing.Size(176, 16);
			this.lunlock.TabIndex = 24;
			// 
			// lmsg
			// 
			this.lmsg.Font = new System.Drawing.Font("Century", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lmsg.Location = new System.Drawing.Point(16, 232);
			this.lmsg.Name = "lmsg";
			this.lmsg.Size = new System.Drawing.Size(552, 112);
			this.lmsg.TabIndex = 25;
			// 
			// lusers
			// 
			this.lusers.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lusers.Location = new System.Drawing.Point(392, 168);
			this.lusers.Name = "lusers";
			this.lusers.Size = new System.Drawing.Size(176, 16);
			this.lusers.TabIndex = 27;
			// 
			// lnu
			// 
			this.lnu.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnu.Location = new System.Drawing.Point(256, 168);
			this.lnu.Name = "lnu";
			this.lnu.Size = new System.Drawing.Size(120, 16);
			this.lnu.TabIndex = 26;
			this.lnu.Text = "Number of Users:";
			this.lnu.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lrev
			// 
			this.lrev.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lrev.Location = new System.Drawing.Point(0, 104);
			this.lrev.Name = "lrev";
			this.lrev.Size = new System.Drawing.Size(576, 16);
			this.lrev.TabIndex = 28;
			this.lrev.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(116, 54);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 29;
			this.pictureBox1.TabStop = false;
			// 
			// mAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 406);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lrev);
			this.Controls.Add(this.lusers);
			this.Controls.Add(this.lnu);
			this.Controls.Add(this.lmsg);
			this.Controls.Add(this.lunlock);
			this.Controls.Add(this.lsnum);
			this.Controls.Add(this.lsn);
			this.Controls.Add(this.lcr);
			this.Controls.Add(this.bdone);
			this.Controls.Add(this.ltitle);
			this.MaximumSize = new System.Drawing.Size(584, 440);
			this.MinimumSize = new System.Drawing.Size(584, 440);
			this.Name = "mAbout";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mAbout";
			this.ResumeLayout(false);

		}
		#endregion
		private void mInit(object sender, System.EventArgs e)
		{
			string s0 = "\nA Wholly Owned Company of Jesus Christ, Son of the Living God, " +
				"Saviour of Mankind.";

			// The window caption and the large title label both take the same database name.
			this.Text = "About the " + mData.dbName;

			this.ltitle.Text = mData.dbName;

			this.lrev.Text = mData.dbRev;

			this.lcr.Text = mData.dbCR + s0;

			this.lsnum.Text = mData.dbSnum;

			this.lusers.Text = mData.dbUsers.ToString();

			// The status, serial and user count turn red only when the unlock value equals the
			// demo value. Any other value counts as unlocked and shows navy.
			if(mData.dbUnlock == mData.cDemo)
			{
				this.lunlock.Text = "locked";
				this.lunlock.ForeColor = Color.Red;
				this.lsnum.ForeColor = Color.Red;
				this.lusers.ForeColor = Color.Red;
			}
			else
			{
				this.lunlock.Text = "unlocked";
				this.lunlock.ForeColor = Color.Navy;
				this.lsnum.ForeColor = Color.Navy;
				this.lusers.ForeColor = Color.Navy;
			}

			this.lmsg.Text = "Developed by Example Nutrition Software.  For more " +
				"information contact us at info@nutrition-software.example\n\n" +
			    "Uses the U.S. Department of Agriculture, Agricultural Research Service. 2004. " +
				"USDA National Nutrient Database for Standard Reference, Release 16-1. Nutrient " +
				"Data Laboratory Home Page: http://www.nal.usda.gov/fnic/foodcomp";
		}
		private void mDone(object sender, System.EventArgs e)
		{
			// Hide rather than Close keeps the form undisposed for reuse. Load fires only on the
			// first showing, so a later Show keeps the earlier text.
			this.Hide();
		}
	}
}
