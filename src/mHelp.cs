/*
 * Shows one help entry, chosen by id, in a window that other forms reuse. A caller sets pHelpId
 * and shows the form; each activation reads the row with that id from the help table and fills the
 * title and text, or shows an error message when no single row matches. Done or closing clears
 * both fields and hides the form so it can be shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Resources;

namespace FoodDB
{
	public class mHelp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only through the write-only pHelpId and read when the form is activated.
		/// </summary>
		private long cHelpId;

		private System.Windows.Forms.Label ltitle;
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.RichTextBox rtext;
		private System.ComponentModel.Container components = null;

		public mHelp()
		{
			InitializeComponent();
			this.Load += new System.EventHandler(this.mInit);
			this.Activated += new System.EventHandler(this.mActivated);
			this.Closed += new System.EventHandler(this.mDone);
			bdone.Click += new System.EventHandler(this.mDone);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(mHelp));
			this.ltitle = new System.Windows.Forms.Label();
			this.bdone = new System.Windows.Forms.Button();
			this.rtext = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// ltitle
			// 
			this.ltitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ltitle.Font = new System.Drawing.Font("Century", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ltitle.Location = new System.Drawing.Point(16, 0);
			this.ltitle.Name = "ltitle";
			this.ltitle.Size = new System.Drawing.Size(468, 48);
			this.ltitle.TabIndex = 2;
			this.ltitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bdone
			// 
			this.bdone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(404, 352);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 21;
			this.bdone.Text = "Done";
			// 
			// rtext
			// 
			this.rtext.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rtext.BackColor = System.Drawing.SystemColors.Control;
			this.rtext.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtext.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtext.Location = new System.Drawing.Point(16, 64);
			this.rtext.Name = "rtext";
			this.rtext.ReadOnly = true;
			this.rtext.Size = new System.Drawing.Size(460, 272);
			this.rtext.TabIndex = 22;
			this.rtext.TabStop = false;
			this.rtext.Text = "";
			// 
			// mHelp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(492, 390);
			this.Controls.Add(this.rtext);
			this.Controls.Add(this.bdone);
			this.Controls.Add(this.ltitle);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "mHelp";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "mHelp";
			this.ControlBox = false;
			this.ResumeLayout(false);

		}
		public long pHelpId
		{
			set {
				this.cHelpId = value;
			}
		}


		private void mInit(object sender, System.EventArgs e)
		{
			this.Text = "Help";
		}


		// Draw the contents
		private void mActivated(object sender, EventArgs e)
		{
			OleDbConnection Conn = new OleDbConnection(mData.cCN);
			// With an id of 8, the WHERE clause reads ([HelpID]=8).
			string tsql = "SELECT [HelpID], [HelpTitle], [HelpText] "
				+ "FROM [" + mData.ctHelp + "] "
				+ "WHERE ([HelpID]=" + cHelpId
				+ ")";
			// Fill opens and closes the connection itself, so Conn is never opened here.
			OleDbDataAdapter adapter = new OleDbDataAdapter(tsql, Conn);
			DataSet ds = new DataSet();
			adapter.Fill(ds, mData.ctHelp);
			// Zero rows and duplicate rows for the id both show the error text.
			if (ds.Tables[mData.ctHelp].Rows.Count == 1) {
				DataRow rw = ds.Tables[mData.ctHelp].Rows[0];
				this.ltitle.Text = rw["HelpTitle"].ToString();
				this.rtext.Text = rw["HelpText"].ToString();
			} else {
				this.ltitle.Text = "Help Error";
				this.rtext.Text = "Error code '" + cHelpId + "' not found in the help database.";
			}
			ds.Clear();
			ds.Dispose();
			ds = null;
			adapter.Dispose();
			adapter = null;
			Conn.Dispose();
			Conn = null;
			this.bdone.Focus();
			this.bdone.Select();
		}

		// Clicking on Done
		private void mDone(object sender, EventArgs e)
		{
			this.ltitle.Text = "";
			this.rtext.Text = "";
			this.Hide();
		}
	}
}
