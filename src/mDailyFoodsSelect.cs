/*
 * A fixed-size dialog that lets the user pick a day from the dates mData supplies and enter a
 * weight for it, then stores both as mData's current day and weight. On load it fills the day list
 * and shows any current day and weight. Choosing, typing or leaving the day looks up that day's
 * stored weight through mData.mGetWeight and locks the weight box when one is found. Done checks
 * that the day is a date and the weight a decimal number, writes mData.dbCurrDay and dbCurrWt,
 * calls mSetUserCdCw and hides the form; Cancel only hides it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FoodDB
{
	/// <summary>
	/// Summary description for mDailyFoodsSelect.
	/// </summary>
	public class mDailyFoodsSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lsecurity;
		private System.Windows.Forms.Label lname;
		private System.Windows.Forms.ComboBox tday;
      private System.Windows.Forms.TextBox tweight;
		private System.Windows.Forms.Button bclear;
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.Button btoday;
		private System.Windows.Forms.PictureBox phelp;
      private System.Windows.Forms.Button bcancel;
      private System.ComponentModel.Container components = null;

		/// <summary>
		/// Title and messages for the checks in mDone, reported through mData.mErrorMsg in check
		/// order: empty day, bad date, empty weight, bad number.
		/// </summary>
		private string e0 = "Select Day Check";                     // Message Box Title
		private string e1 = "Please enter a Day.";                  // Error Message
		private string e2 = "Invalid Day.  Please re-enter.";       // Error Message
		private string e3 = "Please enter your Weight.";            // Error Message
		private string e4 = "Invalid Weight.  Please re-enter.";    // Error Message

		public mDailyFoodsSelect()
		{
			InitializeComponent();
			// Handlers are attached after InitializeComponent because the control fields are null
			// until it creates them.
			this.Load += new System.EventHandler(mInit);
			this.bcancel.Click += new System.EventHandler(mCancel);
			this.bdone.Click += new System.EventHandler(mDone);
			this.bclear.Click += new System.EventHandler(mClear);
			this.btoday.Click += new System.EventHandler(mToday);
			this.tday.SelectionChangeCommitted += new System.EventHandler(mDYselect);
			this.tday.Enter += new System.EventHandler(mDYenter);
			this.tday.Leave += new System.EventHandler(mDYleave);
			this.tday.KeyUp += new System.Windows.Forms.KeyEventHandler(mDYchange);
			this.tweight.Enter += new System.EventHandler(mWTenter);
			this.tweight.Leave += new System.EventHandler(mWTleave);
			this.phelp.Click += new System.EventHandler(this.mHelp);
			this.phelp.MouseEnter += new System.EventHandler(mMEHelp);
			this.phelp.MouseLeave += new System.EventHandler(mMLHelp);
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
		/// Method required for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mDailyFoodsSelect));
			this.tday = new System.Windows.Forms.ComboBox();
			this.lsecurity = new System.Windows.Forms.Label();
			this.tweight = new System.Windows.Forms.TextBox();
			this.lname = new System.Windows.Forms.Label();
			this.bclear = new System.Windows.Forms.Button();
			this.bdone = new System.Windows.Forms.Button();
			this.btoday = new System.Windows.Forms.Button();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.bcancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tday
			// 
			this.tday.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.tday.Location = new System.Drawing.Point(152, 16);
			this.tday.Name = "tday";
			this.tday.Size = new System.Drawing.Size(200, 24);
			this.tday.TabIndex = 1;
			// 
			// lsecurity
			// 
			this.lsecurity.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.lsecurity.Location = new System.Drawing.Point(16, 16);
			this.lsecurity.Name = "lsecurity";
			this.lsecurity.Size = new System.Drawing.Size(128, 20);
			this.lsecurity.TabIndex = 37;
			this.lsecurity.Text = "Select the Day:";
			// 
			// tweight
			// 
			this.tweight.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.tweight.Location = new System.Drawing.Point(152, 48);
			this.tweight.Name = "tweight";
			this.tweight.Size = new System.Drawing.Size(200, 22);
			this.tweight.TabIndex = 2;
			this.tweight.Text = "";
			// 
			// lname
			// 
			this.lname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.lname.Location = new System.Drawing.Point(16, 48);
			this.lname.Name = "lname";
			this.lname.Size = new System.Drawing.Size(128, 20);
			this.lname.TabIndex = 36;
			this.lname.Text = "Enter your Weight:";
			// 
			// bclear
			// 
			this.bclear.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.bclear.Location = new System.Drawing.Point(96, 96);
			this.bclear.Name = "bclear";
			this.bclear.Size = new System.Drawing.Size(75, 24);
			this.bclear.TabIndex = 4;
			this.bclear.Text = "Clear";
			// 
			// bdone
			// 
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(256, 96);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 6;
			this.bdone.Text = "Done";
			// 
			// btoday
			// 
			this.btoday.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.btoday.Location = new System.Drawing.Point(16, 96);
			this.btoday.Name = "btoday";
			this.btoday.Size = new System.Drawing.Size(75, 24);
			this.btoday.TabIndex = 3;
			this.btoday.Text = "Today";
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(336, 96);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 38;
			this.phelp.TabStop = false;
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.bcancel.Location = new System.Drawing.Point(176, 96);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 5;
			this.bcancel.Text = "Cancel";
			// 
			// mDailyFoodsSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 134);
			this.ControlBox = false;
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.btoday);
			this.Controls.Add(this.tday);
			this.Controls.Add(this.lsecurity);
			this.Controls.Add(this.tweight);
			this.Controls.Add(this.lname);
			this.Controls.Add(this.bclear);
			this.Controls.Add(this.bdone);
			this.MaximumSize = new System.Drawing.Size(376, 168);
			this.MinimumSize = new System.Drawing.Size(376, 168);
			this.Name = "mDailyFoodsSelect";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "mDailyFoodsSelect";
			this.ResumeLayout(false);

		}
		#endregion

		private void mInit(object sender, System.EventArgs e)
		{
			// Called before dbCurrWt and dbCurrDay are read below.
			mData.mGetUserCdCw();
			tday.Items.Clear();
			tday.Items.AddRange(mData.mGetDates());
			tweight.ReadOnly = false;
			// A current weight of 0 counts as no current selection, so both boxes are blanked;
			// otherwise the stored day and weight are shown with the weight locked.
			if (mData.dbCurrWt == 0)
			{
				tday.Text = "";
				tweight.Text = "";
			}
			else
			{
				tday.Text = mData.dbCurrDay;
				tweight.Text = mData.dbCurrWt.ToString();
				tweight.ReadOnly = true;
			}
			this.Text = "Select the Day";
			tday.Focus();
			tday.Select();
			tday.SelectAll();
		}

		private void mHelp(System.Object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
			mFoodDB.help.pHelpId = 5;
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}

		private void mMEHelp(System.Object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void mMLHelp(System.Object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}

		private void mDYselect(object sender, System.EventArgs e)
		{
			// Runs when the user commits a list choice. An empty result from mGetWeight leaves the
			// weight editable for a new entry, while a found weight is shown locked; focus then
			// jumps to Done.
			string ldat = tday.Items[tday.SelectedIndex].ToString();	// text to match
			string lwt = mData.mGetWeight(ldat);						// returns found weight or "" if not found

			tweight.ReadOnly = false;
			tday.Text = ldat;
			tweight.Text = lwt;

			if (lwt.Length > 0)
			{
				tweight.ReadOnly = true;
			}

			bdone.Focus();
			bdone.Select();
		}	// end of Day Select

		private void mDYenter(object sender, System.EventArgs e)
		{
			tday.Focus();
			tday.SelectAll();
		}

		private void mDYleave(object sender, System.EventArgs e)
		{
			if (tday.Text.Length > 0)
			{
				// A day typed but not matched to a list entry has index -1, so its weight is
				// blanked and left editable, unless it is the stored current day, whose weight
				// stays shown.
				int lsel = tday.SelectedIndex;				// current selection
				if (lsel >= 0)
				{
					string ldat = tday.Items[lsel].ToString();	// text to match
					string lwt = mData.mGetWeight(ldat);			// should be found
					tweight.ReadOnly = false;
					tweight.Text = lwt;
					if (lwt.Length > 0)
					{
						tweight.ReadOnly = true;
					}
				}
				else if (tday.Text != mData.dbCurrDay)
				{
					tweight.ReadOnly = false;
					tweight.Text = "";
				}
			}
			else
			{
				// An empty day also clears and unlocks the weight.
				tweight.ReadOnly = false;
				tweight.Text = "";
			}
		}

		private void mDYchange(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Editing and modifier keys are skipped, so a backspace is not immediately undone by
			// completing the text again.
			if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
				return;

			string currtext = tday.Text;
			int ss = currtext.Length;						// start of the selected portion of the string

			// FindString gives the first item that begins with the typed text. For example, typing
			// 3 characters of a 10-character item selects that item and highlights its untyped
			// tail with Select(3, 7), so the next keystroke replaces it. With no match, the caret
			// stays at the end with nothing selected.
			int match = tday.FindString(currtext);			// exact or partial match
			if (match >= 0)
			{
				tday.SelectedIndex = match;
				int ll = tday.Items[match].ToString().Length;
				tday.Select(ss, ll-ss);
			}
			else
			{
				tday.Select(ss, 0);
			}
		}	// end of Change

		private void mWTenter(object sender, System.EventArgs e)
		{
			tweight.Focus();
			tweight.SelectAll();
		}

		private void mWTleave(object sender, System.EventArgs e)
		{
			// A typed weight is locked on leaving and only an empty box stays editable; Clear or a
			// day lookup unlocks it again.
			if (tweight.Text.Length > 0)
			{
				tweight.ReadOnly = true;
			}
			else
			{
				tweight.ReadOnly = false;
			}	
		}

		private void mToday(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			DateTime now = DateTime.Today;
			// The lookup key is today's date in the current culture's short date form.
			string ldat = now.ToShortDateString();
			string lwt = mData.mGetWeight(ldat);

			// With no weight for today, the day is filled in and focus moves to the weight box.
			// With a stored weight, the weight is shown locked and mDone is called, which checks
			// and stores the pair just as the Done button does.
			if (lwt.Length == 0)
			{
				tweight.ReadOnly = false;
				tday.Text = ldat;
				tweight.Text = "";
				tweight.Focus();
				tweight.Select();
				return;
			}
			else
			{
				tweight.ReadOnly = false;
				tday.Text = ldat;
				tweight.Text = lwt;
				tweight.ReadOnly = true;
				mDone(sender, e);			// set the info
			}
		}

		private void mClear(object sender, System.EventArgs e)
		{
			// ReadOnly is cleared first so that a weight locked by a lookup can be retyped.
			tweight.ReadOnly = false;
			tday.Text = "";
			tweight.Text = "";
			tday.Focus();
			tday.SelectAll();
		}

		private void mCancel(object sender, System.EventArgs e)
		{
			// Only hides the form; mData's current day and weight are left unchanged.
			this.Hide();
		}

		private void mDone(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();                            // hide the help panel

			string OutUserDay = tday.Text;
			string OutUserWt = tweight.Text;

			// The checks run in order and stop at the first failure, each showing its message and
			// returning focus to the box at fault. The weight box is unlocked so a locked but
			// invalid value can be corrected.
			if (OutUserDay.Length == 0)
			{
				mData.mErrorMsg((int)mData.mError.Error, e1, e0);
				tday.Focus();
				tday.Select();
				return;
			}
			if (!mData.mIsDate(OutUserDay))
			{
				mData.mErrorMsg((int)mData.mError.Error, e2, e0);
				tday.Focus();
				tday.Select();
				return;
			}
			if (OutUserWt.Length == 0)
			{
				mData.mErrorMsg((int)mData.mError.Error, e3, e0);
				tweight.ReadOnly = false;
				tweight.Focus();
				tweight.Select();
				return;
			}
			if (!mData.mIsDecimalNumber(OutUserWt))
			{
				mData.mErrorMsg((int)mData.mError.Error, e4, e0);
				tweight.ReadOnly = false;
				tweight.Focus();
				tweight.Select();
				return;
			}

			// Reached only when all four checks pass; the day is stored as typed and the weight is
			// parsed to a double before mSetUserCdCw is called.
			mData.dbCurrDay = OutUserDay;
			mData.dbCurrWt = double.Parse(OutUserWt);		// convert string to double
			mData.mSetUserCdCw();
			this.Hide();
		}
	}
}
