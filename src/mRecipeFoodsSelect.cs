/*
 * Lets the user pick the current recipe name: a combo box is filled from mData's recipe list,
 * typed text is completed against that list, and the chosen name is either deleted or made
 * current. On load, mGetUserRn is called before the list is filled and before dbCurrRN is read
 * into the box. Done, and a delete that succeeds, write dbCurrRN back through mSetUserRn. Cancel
 * and Done hide the form rather than close it, so Load runs only on the first show while Activated
 * refocuses the box every time.
 */
namespace FoodDB
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	/// <summary>
	/// Summary description for mRecipeFoodsSelect.
	/// </summary>
	public class mRecipeFoodsSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bdelete;
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.Button bclear;
		private System.Windows.Forms.ComboBox trecipename;
		private System.Windows.Forms.Label lrecipename;
		private System.Windows.Forms.Label lnote;
		private System.Windows.Forms.PictureBox phelp;
		private System.Windows.Forms.Button bcancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// error codes
		private string e0 = "Delete Recipe Name Check";
		/// <summary>
		/// Messages for mData.mErrorMsg: e1 and e2 are sent with e0 as the last argument, and e4
		/// and e5 with e3.
		/// </summary>
		private string e1 = "Select a Recipe Name.";
		private string e2 = "Invalid Recipe Name.  Please re-enter.";
		private string e3 = "Security Check";
		private string e4 = "Cannot delete a recipie that is not your own.";
		private string e5 = "Cannot delete a recipie item that is not your own.";

		public mRecipeFoodsSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both Activated and the combo box's Enter event run mRNenter, so the box gets focus
			// with its text selected whenever the form comes forward.
			Load += new EventHandler(mInit);
			Activated += new EventHandler(mRNenter);

			bclear.Click += new EventHandler(mClear);
			bdelete.Click += new EventHandler(mDelete);
			bcancel.Click += new EventHandler(mCancel);
			bdone.Click += new EventHandler(mDone);

			trecipename.Enter += new EventHandler(mRNenter);
			trecipename.KeyUp += new KeyEventHandler(mRNchange);

			phelp.Click += new EventHandler(mHelp);
			phelp.MouseEnter += new EventHandler(mMEHelp);
			phelp.MouseLeave += new EventHandler(mMLHelp);
		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mRecipeFoodsSelect));
			this.bdelete = new System.Windows.Forms.Button();
			this.trecipename = new System.Windows.Forms.ComboBox();
			this.lrecipename = new System.Windows.Forms.Label();
			this.bdone = new System.Windows.Forms.Button();
			this.bclear = new System.Windows.Forms.Button();
			this.lnote = new System.Windows.Forms.Label();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.bcancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bdelete
			// 
			this.bdelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdelete.Location = new System.Drawing.Point(32, 96);
			this.bdelete.Name = "bdelete";
			this.bdelete.Size = new System.Drawing.Size(75, 24);
			this.bdelete.TabIndex = 2;
			this.bdelete.Text = "Delete";
			// 
			// trecipename
			// 
			this.trecipename.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.trecipename.Location = new System.Drawing.Point(152, 16);
			this.trecipename.Name = "trecipename";
			this.trecipename.Size = new System.Drawing.Size(224, 24);
			this.trecipename.TabIndex = 1;
			// 
			// lrecipename
			// 
			this.lrecipename.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lrecipename.Location = new System.Drawing.Point(16, 16);
			this.lrecipename.Name = "lrecipename";
			this.lrecipename.Size = new System.Drawing.Size(128, 20);
			this.lrecipename.TabIndex = 40;
			this.lrecipename.Text = "Recipe Name:";
			// 
			// bdone
			// 
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(272, 96);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 5;
			this.bdone.Text = "Done";
			// 
			// bclear
			// 
			this.bclear.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bclear.Location = new System.Drawing.Point(112, 96);
			this.bclear.Name = "bclear";
			this.bclear.Size = new System.Drawing.Size(75, 24);
			this.bclear.TabIndex = 3;
			this.bclear.Text = "Clear";
			// 
			// lnote
			// 
			this.lnote.Font = new System.Drawing.Font("Century", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnote.Location = new System.Drawing.Point(16, 56);
			this.lnote.Name = "lnote";
			this.lnote.Size = new System.Drawing.Size(360, 24);
			this.lnote.TabIndex = 41;
			this.lnote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(352, 96);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 42;
			this.phelp.TabStop = false;
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bcancel.Location = new System.Drawing.Point(192, 96);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 4;
			this.bcancel.Text = "Cancel";
			// 
			// mRecipeFoodsSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 160);
			this.ControlBox = false;
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.lnote);
			this.Controls.Add(this.bdelete);
			this.Controls.Add(this.trecipename);
			this.Controls.Add(this.lrecipename);
			this.Controls.Add(this.bdone);
			this.Controls.Add(this.bclear);
			this.MaximumSize = new System.Drawing.Size(392, 168);
			this.MinimumSize = new System.Drawing.Size(392, 168);
			this.Name = "mRecipeFoodsSelect";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mRecipeFoodsSelect";
			this.ResumeLayout(false);

		}
		#endregion

		private void mInit( object sender, EventArgs e )
		{
			mData.mGetUserRn ();

			trecipename.Items.Clear();
			trecipename.Items.AddRange( mData.mGetRecipeName());
			trecipename.Text = mData.dbCurrRN;

			mRNenter( sender, e );

			this.Text = "Select a Recipe";
			lnote.Text = "";
		}

		private void mHelp( object sender, System.EventArgs e )
		{
			this.Cursor = Cursors.Arrow;

			// Hide and then Show redisplays the shared help window with this id, and the cursor
			// goes back to an arrow.
			mFoodDB.help.pHelpId = 13;
			mFoodDB.help.Hide ();
			mFoodDB.help.Show ();
		}

		private void mMEHelp( object sender, EventArgs e )
		{
			this.Cursor = System.Windows.Forms.Cursors.Hand;
		}

		private void mMLHelp( object sender, EventArgs e )
		{
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
		}

		private void mRNenter( object sender, EventArgs e )
		{
			trecipename.Focus ();
			trecipename.SelectAll ();
		}

		private void mRNchange ( object sender, KeyEventArgs e )
		{
			// Backspace, Tab, Enter, Shift and Ctrl skip autocomplete, so
			// backspace can shorten the text instead of the completion being put back at once.
			if ( e.KeyCode == Keys.Back || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey )
				return;
			
			string txt = trecipename.Text;
			int txt_len = txt.Length;
			
			// With one item or none, no completion is offered and the caret just moves to the end
			// of the text.
			if ( trecipename.Items.Count > 1 )
			{
				int txt_found = trecipename.FindString (txt);
				if ( txt_found >= 0 )
				{
					// Setting SelectedIndex replaces the text with the whole item. For example,
					// typing "ch" against "Chili" gives Select(2, 3), which highlights "ili", so
					// the next key typed overwrites the suggested part.
					trecipename.SelectedIndex = txt_found;
					int itm_len = trecipename.Items[txt_found].ToString().Length;
					trecipename.Select ( txt_len, itm_len - txt_len );
				}
				else
				{
					trecipename.Select ( txt_len, 0 );
				}
			}
			else
			{
				trecipename.Select ( txt_len, 0);
			}
		}

		private void mClear( object sender, EventArgs e )
		{
			trecipename.Text = "";
			// dbCurrRN is emptied here but not saved with mSetUserRn; it is saved only later, by
			// Done or a delete.
			mData.dbCurrRN = "";
			
			trecipename.Focus();
			trecipename.Select ();
		}

		private void mDelete( object sender, EventArgs e )
		{
			mFoodDB.help.Hide ();

			string cRN = "";
			int iRN = 0;
			int iError = 0;

			cRN = trecipename.Text;	// incase of errors, this will be the old value

			if ( trecipename.Text.Length == 0 )
			{
				mData.mErrorMsg ( (int)mData.mError.Error, e1, e0 );

				trecipename.Focus();
				trecipename.SelectAll ();

				return;
			}

			// An empty result from mCheckRecipeName means the name is not in the list.
			if ( mData.mCheckRecipeName ( trecipename.Text ).Length == 0 )
			{
				mData.mErrorMsg ( (int)mData.mError.Error, e2, e0 );

				trecipename.Focus();
				trecipename.SelectAll ();

				return;
			}

			lnote.Text = "Deleting recipe.  Please wait.";

			// A negative result is treated as the user not owning the recipe. The recipe's items
			// are deleted only after its name has been deleted.
			iRN = mData.mDeleteRecipeName ( trecipename.Text );
			if ( iRN >= 0 )	// owner
			{
				iError = mData.mDeleteRecipe ( trecipename.Text );
				if ( iError < 0 )
				{
					mData.mErrorMsg ( (int)mData.mError.Error, e5, e3 );
				}
			}
			else
			{
				mData.mErrorMsg ( (int)mData.mError.Error, e4, e3 );
			}

			// The list is reloaded whatever the outcome, so it shows what the deletes left behind.
			trecipename.Items.Clear();
			trecipename.Items.AddRange( mData.mGetRecipeName());

			// If either delete fails, the typed name is put back as text and as current. On
			// success both are emptied and saved.
			if ( iRN < 0 || iError < 0 )
			{
				trecipename.Text = cRN;
				mData.dbCurrRN = cRN;
			}
			else
			{
				trecipename.Text = "";
				mData.dbCurrRN = "";
				mData.mSetUserRn();
			}

			lnote.Text = "";

			trecipename.Focus();
			trecipename.Select ();
		}

		private void mCancel ( object sender, EventArgs e )
		{
			// Hides without saving anything, though an earlier Clear has already emptied dbCurrRN.
			this.Hide ();
		}

		private void mDone( object sender, EventArgs e )
		{
			mFoodDB.help.Hide ();

			if ( trecipename.Text.Length == 0 )
			{
				mData.mErrorMsg ( (int)mData.mError.Error, e1, e0 );

				trecipename.Focus();
				trecipename.SelectAll ();

				return;
			}

			// A name not yet in the list is added as a new recipe name, so Done can both create a
			// name and select it.
			if ( mData.mCheckRecipeName ( trecipename.Text ).Length == 0 )
			{
				mData.mAddRecipeName ( trecipename.Text );
			}

			mData.dbCurrRN = trecipename.Text;
			mData.mSetUserRn ();

			this.Hide ();
		}
	}
}
