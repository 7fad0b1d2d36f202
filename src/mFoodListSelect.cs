/*
 * Runs a fixed-size dialog where the user picks a food group and a food name, or deletes a food
 * group that has no foods. On load it reads the stored group and name through mData, fills the
 * group list, and fills the name list for the stored group. Leaving the group box writes the typed
 * group to mData.dbFoodGroup and reloads the name list for it. Key-up handlers on both boxes
 * complete the typed text from their lists. Done copies both box texts to mData and saves them;
 * Cancel only hides the form, since WinForms raises Load only on the first show and mInit does not
 * run again.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace FoodDB
{
	public class mFoodListSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lsecurity;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bclear;
		private System.Windows.Forms.Label lnote;
		private System.Windows.Forms.ComboBox tfoodname;
		private System.Windows.Forms.ComboBox tfoodgroup;
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.Button bdelete;
		private System.Windows.Forms.PictureBox phelp;
		private System.Windows.Forms.Button bcancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// e0 is the caption for every delete error box; e1, e2 and e3 are the messages for the
		/// three checks in mDelete, in that order.
		/// </summary>
		private string e0 = "Delete Food Group Check";
		private string e1 = "Select a Food Group to delete.";
		private string e2 = "Invalid Food Group.  Please re-enter.";
		private string e3 = "Cannot delete a Food Group which includes foods.";

		public mFoodListSelect()
		{
			this.InitializeComponent();
			this.Load += new System.EventHandler(this.mInit);
			// Activated reuses mFGenter, so each time the form becomes active the group box gets
			// focus with its text selected.
			this.Activated += new System.EventHandler(this.mFGenter);

			this.bclear.Click += new System.EventHandler(this.mClear);
			this.bdelete.Click += new System.EventHandler(this.mDelete);
			this.bcancel.Click += new System.EventHandler(this.mCancel);
			this.bdone.Click += new System.EventHandler(this.mDone);
			this.tfoodgroup.Enter += new System.EventHandler(this.mFGenter);
			this.tfoodgroup.Leave += new System.EventHandler(this.mFGleave);
			this.tfoodgroup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mFGchange);
			this.tfoodname.Enter += new System.EventHandler(this.mFNenter);
			this.tfoodname.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mFNchange);
			phelp.Click += new System.EventHandler(this.mHelp);
			phelp.MouseEnter += new System.EventHandler(this.mMEHelp);
			phelp.MouseLeave += new System.EventHandler(this.mMLHelp);
			// This also fires when mFNchange sets SelectedIndex during completion, so the note
			// follows typed matches as well as list picks.
			tfoodname.SelectedValueChanged += new System.EventHandler(mFNvalue);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(mFoodListSelect));
			this.tfoodname = new System.Windows.Forms.ComboBox();
			this.lsecurity = new System.Windows.Forms.Label();
			this.bdone = new System.Windows.Forms.Button();
			this.bclear = new System.Windows.Forms.Button();
			this.tfoodgroup = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lnote = new System.Windows.Forms.Label();
			this.bdelete = new System.Windows.Forms.Button();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.bcancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tfoodname
			// 
			this.tfoodname.DropDownWidth = 336;
			this.tfoodname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfoodname.Location = new System.Drawing.Point(152, 48);
			this.tfoodname.Name = "tfoodname";
			this.tfoodname.Size = new System.Drawing.Size(224, 24);
			this.tfoodname.TabIndex = 2;
			// 
			// lsecurity
			// 
			this.lsecurity.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsecurity.Location = new System.Drawing.Point(16, 48);
			this.lsecurity.Name = "lsecurity";
			this.lsecurity.Size = new System.Drawing.Size(128, 20);
			this.lsecurity.TabIndex = 35;
			this.lsecurity.Text = "Food Name:";
			// 
			// bdone
			// 
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(280, 152);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 6;
			this.bdone.Text = "Done";
			// 
			// bclear
			// 
			this.bclear.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bclear.Location = new System.Drawing.Point(120, 152);
			this.bclear.Name = "bclear";
			this.bclear.Size = new System.Drawing.Size(75, 24);
			this.bclear.TabIndex = 4;
			this.bclear.Text = "Clear";
			// 
			// tfoodgroup
			// 
			this.tfoodgroup.DropDownWidth = 336;
			this.tfoodgroup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfoodgroup.Location = new System.Drawing.Point(152, 16);
			this.tfoodgroup.Name = "tfoodgroup";
			this.tfoodgroup.Size = new System.Drawing.Size(224, 24);
			this.tfoodgroup.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 20);
			this.label1.TabIndex = 37;
			this.label1.Text = "Food Group:";
			// 
			// lnote
			// 
			this.lnote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnote.ForeColor = System.Drawing.Color.Gray;
			this.lnote.Location = new System.Drawing.Point(16, 88);
			this.lnote.Name = "lnote";
			this.lnote.Size = new System.Drawing.Size(360, 56);
			this.lnote.TabIndex = 38;
			// 
			// bdelete
			// 
			this.bdelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdelete.Location = new System.Drawing.Point(40, 152);
			this.bdelete.Name = "bdelete";
			this.bdelete.Size = new System.Drawing.Size(75, 24);
			this.bdelete.TabIndex = 3;
			this.bdelete.Text = "Delete";
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(360, 152);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 39;
			this.phelp.TabStop = false;
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bcancel.Location = new System.Drawing.Point(200, 152);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 5;
			this.bcancel.Text = "Cancel";
			// 
			// mFoodListSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 190);
			this.ControlBox = false;
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.bdelete);
			this.Controls.Add(this.lnote);
			this.Controls.Add(this.tfoodgroup);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tfoodname);
			this.Controls.Add(this.lsecurity);
			this.Controls.Add(this.bdone);
			this.Controls.Add(this.bclear);
			this.MaximumSize = new System.Drawing.Size(400, 224);
			this.MinimumSize = new System.Drawing.Size(400, 224);
			this.Name = "mFoodListSelect";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mFoodListSelect";
			this.ResumeLayout(false);

		}

		// Initialize the form
		private void mInit(object sender, EventArgs e)
		{
			// Make sure dbFoodGroup and dbFoodName have values
			mData.mGetUserFgFn();

			// Get Food Groups names.
			tfoodgroup.Items.Clear();
			tfoodgroup.Items.AddRange(mData.mGetFoodGroup());
			this.tfoodgroup.Text = mData.dbFoodGroup;
			this.mFGenter(sender, e);

			// Get Food Names names.
			this.tfoodname.Items.Clear();
			this.tfoodname.Items.AddRange(mData.mGetFoodName(mData.dbFoodGroup));
			this.tfoodname.Text = mData.dbFoodName;

			this.Text = "Select the Foods";
		}


		// Help
		private void mHelp(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
			// Hiding the shared help form before showing it makes it activate afresh, and its
			// Activated handler reloads the entry for the new id.
			mFoodDB.help.pHelpId = 8;
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}


		private void mMEHelp(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}


		private void mMLHelp(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}


		// Entering the Food Group name box.
		private void mFGenter(object sender, System.EventArgs e)
		{
			tfoodgroup.Focus();
			tfoodgroup.SelectAll();
		}


		// Leaving the Food Group box.
		private void mFGleave(object sender, System.EventArgs e)
		{
			// The typed text is stored even if it names no listed group, and the name list rebuilt
			// here is the one mDelete later checks.
			mData.dbFoodGroup = this.tfoodgroup.Text;
			this.tfoodname.Items.Clear();
			this.tfoodname.Items.AddRange(mData.mGetFoodName(mData.dbFoodGroup));
		}


		// Changing the Food Group box.
		private void mFGchange(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys that add no text are skipped; without this, Backspace would complete the
			// shortened text again and restore what was just deleted.
			if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey) {
				return;
			}
			string tin = this.tfoodgroup.Text;
			int SelLen = tin.Length;
			// FindString returns the first item that starts with the text, ignoring case, or -1.
			int i = this.tfoodgroup.FindString(tin);
			if (i >= 0) {
				this.tfoodgroup.SelectedIndex = i;
				int j = this.tfoodgroup.Items[i].ToString().Length;
				// Typing "Fr" with an item "Fruits" gives SelLen 2 and j 6, so Select(2, 4)
				// highlights the untyped remainder "uits" and the next keystroke replaces it.
				this.tfoodgroup.Select(SelLen, j - SelLen);
			} else {
				this.tfoodgroup.Select(SelLen, 0);
			}
		}


		// Selecting an Item.
		private void mFNvalue(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when the text matches no item or the box was cleared, and the
			// note is then left as it was.
			if (tfoodname.SelectedIndex < 0) {
				return;
			}
			this.lnote.Text = "Food Name = " + this.tfoodname.Items[tfoodname.SelectedIndex].ToString();
		}


		// Entering the Food Name box.
		private void mFNenter(object sender, System.EventArgs e)
		{
			tfoodname.Focus();
			tfoodname.SelectAll();
		}


		// Changing the Food Name box.
		private void mFNchange(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey) {
				return;
			}
			string tin = this.tfoodname.Text;
			int SelLen = tin.Length;
			// Completion runs only when the list has two or more items; with zero or one item the
			// caret just moves to the end of the text.
			if (tfoodname.Items.Count > 1) {
				int i = this.tfoodname.FindString(tin);
				if (i >= 0) {
					tfoodname.SelectedIndex = i;
					int j = this.tfoodname.Items[i].ToString().Length;
					tfoodname.Select(SelLen, j - SelLen);
				} else {
					tfoodname.Select(SelLen, 0);
				}
			} else {
				tfoodname.Select(SelLen, 0);
			}
		}


		// Clear
		private void mClear(object sender, System.EventArgs e)
		{
			// Only the texts and stored values are cleared; the name list keeps the items of the
			// last group left.
			this.tfoodgroup.Text = "";
			mData.dbFoodGroup = "";
			this.tfoodname.Text = "";
			mData.dbFoodName = "";
			this.tfoodgroup.Focus();
			this.tfoodgroup.Select();
		}


		// Clicking on Delete
		private void mDelete(object sender, EventArgs e)
		{
			// Hide the help box.
			mFoodDB.help.Hide();

			if (this.tfoodgroup.Text.Length == 0) {
				mData.mErrorMsg((int)mData.mError.Error, e1, e0);
				this.tfoodgroup.Focus();
				this.tfoodgroup.Select();
				return;
			}

			// An empty string from mCheckFoodGroup is taken to mean the typed group is not known.
			if (mData.mCheckFoodGroup(tfoodgroup.Text).Length == 0) {
				mData.mErrorMsg((int)mData.mError.Error, e2, e0);
				this.tfoodgroup.Focus();
				tfoodgroup.SelectAll();
				return;
			}

			// This count comes from the name list loaded when the group box was last left. Only a
			// group whose list is empty passes this check.
			if (tfoodname.Items.Count > 0) {
				mData.mErrorMsg((int)mData.mError.Error, e3, e0);
				this.tfoodgroup.Focus();
				tfoodgroup.SelectAll();
				return;
			}

			// After the delete, only the group list is rebuilt; the name list was already empty to
			// pass the check above.
			mData.mDeleteFoodGroup(tfoodgroup.Text);
			tfoodgroup.Items.Clear();
			tfoodgroup.Items.AddRange(mData.mGetFoodGroup());
			this.tfoodgroup.Text = "";
			this.tfoodgroup.Focus();
			this.tfoodgroup.Select();
		}


		// Clicking on Cancel
		private void mCancel(object sender, EventArgs e)
		{
			// Any group that mFGleave already wrote to mData.dbFoodGroup stays set after Cancel.
			this.Hide();
		}


		// Clicking on Done
		private void mDone(object sender, EventArgs e)
		{
			// Hide the help box.
			mFoodDB.help.Hide();

			// Both texts are stored as typed, whether or not they match a list item, and
			// mSetUserFgFn then saves them.
			mData.dbFoodGroup = this.tfoodgroup.Text;
			mData.dbFoodName = this.tfoodname.Text;

			mData.mSetUserFgFn();
			this.Hide();
		}


	}
}
