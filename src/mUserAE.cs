/*
 * A dialog for adding or editing one user: the caller fills the name, id, password and security
 * properties, sets the mode with pAE and the starting field with pCOL, shows the form, then reads
 * pRTN and the properties back after it hides. On Load, mInit fills the security list from mData
 * and copies the stored values into the controls. mOK checks the fields in a fixed order, stopping
 * at the first failure, and then checks that the id is not already taken before it writes the
 * values back. OK and Cancel both hide the form rather than close it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace FoodDB
{
	public class mUserAE : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bcancel;
		private System.Windows.Forms.Button bok;
		private System.Windows.Forms.TextBox tpassword;
		private System.Windows.Forms.TextBox tuserid;
		private System.Windows.Forms.Label lpassword;
		private System.Windows.Forms.Label luserid;
		private System.Windows.Forms.TextBox tname;
		private System.Windows.Forms.Label lname;
		private System.Windows.Forms.TextBox tconfirm;
		private System.Windows.Forms.Label lconfirm;
		private System.Windows.Forms.Label lsecurity;
		private System.Windows.Forms.ComboBox tsecurity;
		private System.Windows.Forms.PictureBox phelp;

		private string cUserNam;
		private string cUserId;
		private string cUserPwd;
		private string cUserSec;
		/// <summary>
		/// Holds "Add" or "Edit", which is used both as caption text and as the branch test in
		/// mInit and mOK.
		/// </summary>
		private string cAddEdt;
		/// <summary>
		/// Result code read through pRTN; it keeps its default until mOK succeeds or mCancel runs.
		/// </summary>
		private int cCheck;
		/// <summary>
		/// Picks the control focused on activation: 0 name, 1 id, 2 password, 3 security, any other
		/// value the Cancel button.
		/// </summary>
		private int cCol;

		private System.ComponentModel.Container components = null;

		public mUserAE()
		{
			InitializeComponent();
			Load     += new EventHandler(mInit);
			// Activated fires each time the form becomes active, so focus is moved again on every
			// reactivation, not only the first.
			Activated += new EventHandler(mSetFocus);
			bok.Click += new EventHandler(mOK);
			bcancel.Click += new EventHandler(mCancel);
			phelp.Click += new EventHandler(mHelp);
			phelp.MouseEnter += new EventHandler(mMEHelp);
			phelp.MouseLeave += new EventHandler(mMLHelp);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mUserAE));
			this.bcancel = new System.Windows.Forms.Button();
			this.bok = new System.Windows.Forms.Button();
			this.tpassword = new System.Windows.Forms.TextBox();
			this.tuserid = new System.Windows.Forms.TextBox();
			this.lpassword = new System.Windows.Forms.Label();
			this.luserid = new System.Windows.Forms.Label();
			this.tname = new System.Windows.Forms.TextBox();
			this.lname = new System.Windows.Forms.Label();
			this.tconfirm = new System.Windows.Forms.TextBox();
			this.lconfirm = new System.Windows.Forms.Label();
			this.lsecurity = new System.Windows.Forms.Label();
			this.tsecurity = new System.Windows.Forms.ComboBox();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bcancel.Location = new System.Drawing.Point(120, 192);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 5;
			this.bcancel.Text = "Cancel";
			// 
			// bok
			// 
			this.bok.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bok.Location = new System.Drawing.Point(200, 192);
			this.bok.Name = "bok";
			this.bok.Size = new System.Drawing.Size(75, 24);
			this.bok.TabIndex = 6;
			this.bok.Text = "OK";
			// 
			// tpassword
			// 
			this.tpassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpassword.Location = new System.Drawing.Point(152, 80);
			this.tpassword.Name = "tpassword";
			this.tpassword.PasswordChar = '•';
			this.tpassword.Size = new System.Drawing.Size(152, 22);
			this.tpassword.TabIndex = 2;
			this.tpassword.Text = "";
			// 
			// tuserid
			// 
			this.tuserid.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tuserid.Location = new System.Drawing.Point(152, 48);
			this.tuserid.Name = "tuserid";
			this.tuserid.Size = new System.Drawing.Size(152, 22);
			this.tuserid.TabIndex = 1;
			this.tuserid.Text = "";
			// 
			// lpassword
			// 
			this.lpassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lpassword.Location = new System.Drawing.Point(16, 80);
			this.lpassword.Name = "lpassword";
			this.lpassword.Size = new System.Drawing.Size(128, 20);
			this.lpassword.TabIndex = 23;
			this.lpassword.Text = "Password:";
			// 
			// luserid
			// 
			this.luserid.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.luserid.Location = new System.Drawing.Point(16, 48);
			this.luserid.Name = "luserid";
			this.luserid.Size = new System.Drawing.Size(128, 20);
			this.luserid.TabIndex = 21;
			this.luserid.Text = "UserID:";
			// 
			// tname
			// 
			this.tname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tname.Location = new System.Drawing.Point(152, 16);
			this.tname.Name = "tname";
			this.tname.Size = new System.Drawing.Size(152, 22);
			this.tname.TabIndex = 0;
			this.tname.Text = "";
			// 
			// lname
			// 
			this.lname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lname.Location = new System.Drawing.Point(16, 16);
			this.lname.Name = "lname";
			this.lname.Size = new System.Drawing.Size(128, 20);
			this.lname.TabIndex = 27;
			this.lname.Text = "Name:";
			// 
			// tconfirm
			// 
			this.tconfirm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tconfirm.Location = new System.Drawing.Point(152, 112);
			this.tconfirm.Name = "tconfirm";
			this.tconfirm.PasswordChar = '•';
			this.tconfirm.Size = new System.Drawing.Size(152, 22);
			this.tconfirm.TabIndex = 3;
			this.tconfirm.Text = "";
			// 
			// lconfirm
			// 
			this.lconfirm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lconfirm.Location = new System.Drawing.Point(16, 112);
			this.lconfirm.Name = "lconfirm";
			this.lconfirm.Size = new System.Drawing.Size(128, 20);
			this.lconfirm.TabIndex = 29;
			this.lconfirm.Text = "Confirm Password:";
			// 
			// lsecurity
			// 
			this.lsecurity.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsecurity.Location = new System.Drawing.Point(16, 144);
			this.lsecurity.Name = "lsecurity";
			this.lsecurity.Size = new System.Drawing.Size(128, 20);
			this.lsecurity.TabIndex = 31;
			this.lsecurity.Text = "Security:";
			// 
			// tsecurity
			// 
			this.tsecurity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsecurity.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tsecurity.Location = new System.Drawing.Point(152, 144);
			this.tsecurity.Name = "tsecurity";
			this.tsecurity.Size = new System.Drawing.Size(152, 24);
			this.tsecurity.TabIndex = 4;
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(280, 192);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 32;
			this.phelp.TabStop = false;
			// 
			// mUserAE
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 230);
			this.ControlBox = false;
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.tsecurity);
			this.Controls.Add(this.lsecurity);
			this.Controls.Add(this.tconfirm);
			this.Controls.Add(this.tname);
			this.Controls.Add(this.tpassword);
			this.Controls.Add(this.tuserid);
			this.Controls.Add(this.lconfirm);
			this.Controls.Add(this.lname);
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.bok);
			this.Controls.Add(this.lpassword);
			this.Controls.Add(this.luserid);
			this.MaximumSize = new System.Drawing.Size(320, 264);
			this.MinimumSize = new System.Drawing.Size(320, 264);
			this.Name = "mUserAE";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mUserAE";
			this.ResumeLayout(false);

		}

		#endregion

		public string pNAM
		{
			get { return cUserNam;	}
			set { cUserNam = value;	}
		}

		public string pUID
		{
			get { return cUserId;	}
			set { cUserId = value;	}
		}

		public string pPWD
		{
			get { return cUserPwd;	}
			set { cUserPwd = value;	}
		}

		public string pSEC
		{
			get { return cUserSec;	}
			set { cUserSec = value;	}
		}

		public int pRTN
		{
			get { return cCheck;	}
		}

		public int pAE
		{
			// Any value other than the Add member maps to "Edit".
			set	{ cAddEdt = (value == (int)mData.mAddEdt.Add) ? "Add" : "Edit"; }
		}

		public int pCOL
		{
			set	{ cCol = value; }
		}

		private void mInit(object sender, System.EventArgs e)
		{
			// The list is cleared first so it holds only the current set from mData.mGetSecurity.
			tsecurity.Items.Clear();
			tsecurity.Items.AddRange(mData.mGetSecurity());

			tname.Text    = cUserNam;
			tuserid.Text  = cUserId;
			tpassword.Text= cUserPwd;
			// Confirm is prefilled with the stored password so that an edit which leaves the
			// password alone still passes the match check in mOK.
			tconfirm.Text = cUserPwd;
			// On a DropDownList this selects the matching entry, so it must come after the items
			// are loaded.
			tsecurity.Text= cUserSec;

			Text = cAddEdt+" a User";
			bok.Text = cAddEdt;

			// The same caption is used for every warning box that mOK raises.
			cErrMsgT = cAddEdt + " User Check";

			if (cAddEdt == "Edit")
			{
				// In Edit mode the id cannot be changed, so its uniqueness is not checked again in
				// mOK.
				tuserid.ReadOnly = true;
			}
			else
			{
				tuserid.ReadOnly = false;
			}
		}

		private void mHelp(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Arrow;
			mFoodDB.help.pHelpId = 15;
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}

		private void mMEHelp(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void mMLHelp(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Arrow;
		}

		private string cErrMsg1 = "Please enter a user name.";
		/// <summary>
		/// Minimum lengths are 5 for the id and 6 for both password fields, tested with Length
		/// before the mData content checks.
		/// </summary>
		private string cErrMsg2 = "Please enter a user id of at least 5 characters.";
		private string cErrMsg3 = "Please enter a user password of at least 6 characters.";
		private string cErrMsg4 = "Please enter a user password confirmation of at least 6 characters.";
		private string cErrMsg5 = "Invalid user name.  Please re-enter.";
		private string cErrMsg6 = "Invalid user id.  Please re-enter.";
		private string cErrMsg7 = "Invalid user password.  Please re-enter.";
		private string cErrMsg8 = "Invalid user password confirmation.  Please re-enter.";
		private string cErrMsg9 = "Password confirmation does not match the password.  Please re-enter.";
		private string cErrMsg10= "User id already exists.  Please re-enter.";
		private string cErrMsgT;

		/// <summary>
		/// Checks run name, id, password, confirm, then the match; the first failure shows its
		/// warning, focuses that field and returns, leaving the stored values unchanged.
		/// </summary>
		private void mOK(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			string userNam = tname.Text;
			string userId  = tuserid.Text;
			string userPwd = tpassword.Text;
			string userCnf = tconfirm.Text;
			string userSec = tsecurity.Text;

			if (userNam.Length == 0)
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg1,cErrMsgT))
				{
					// The OK case and default share one body, so whatever the message box returns,
					// focus goes back to the field and the handler exits.
					case (int)mData.mDialogResult.OK: default:
						tname.Focus();
						tname.Select();
						return;
				}
			}
			else if (!mData.mIsWordList(userNam))
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg5,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tname.Focus();
						tname.SelectAll();
						return;
				}
			}
			else if (userId.Length < 5)
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg2,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tuserid.Focus();
						tuserid.Select();
						return;
				}
			}
			else if (!mData.mIsWord(userId))
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg6,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tuserid.Focus();
						tuserid.SelectAll();
						return;
				}
			}
			else if (userPwd.Length < 6)
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg3,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tpassword.Focus();
						tpassword.Select();
						return;
				}
			}
			else if (!mData.mIsPassword(userPwd))
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg7,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tpassword.Focus();
						tpassword.SelectAll();
						return;
				}
			}
			else if (userCnf.Length < 6)
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg4,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tconfirm.Focus();
						tconfirm.Select();
						return;
				}
			}
			else if (!mData.mIsPassword(userCnf))
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg8,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tconfirm.Focus();
						tconfirm.SelectAll();
						return;
				}
			}
			else if (userPwd != userCnf)
			{
				switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg9,cErrMsgT))
				{
					case (int)mData.mDialogResult.OK: default:
						tpassword.Focus();
						tpassword.SelectAll();
						return;
				}
			}
			// The lookup is skipped when an edit keeps its id; for example, editing user "chef01"
			// without renaming it is not reported as a duplicate of itself. Any count above zero
			// from mGetUser counts as taken.
			if ((cAddEdt == "Add") || (cAddEdt == "Edit" && userId != cUserId))
			{
				if (mData.mGetUser(userId)>0)
				{
					switch (mData.mErrorMsg((int)mData.mError.Warning,cErrMsg10,cErrMsgT))
					{
						case (int)mData.mDialogResult.OK: default:
							tuserid.Focus();
							tuserid.SelectAll();
							return;
					}
				}
			}

			// Values are written back only after every check has passed.
			cUserNam = userNam;
			cUserId  = userId;
			cUserPwd = userPwd;
			cUserSec = userSec;

			cCheck   = (int)mData.mDialogResult.OK;
			// Hide keeps the instance alive so the caller can still read pRTN and the properties.
			Hide();
		}

		private void mCancel(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			// Cancel leaves the stored fields as the caller set them.
			cCheck = (int)mData.mDialogResult.Cancel;
			Hide();
		}

		private void mSetFocus(object sender, System.EventArgs e)
		{
			switch (cCol)
			{
				case 0:
					tname.Focus();
					// Selecting the whole text lets the user type over the current value.
					tname.Select(0,tname.Text.Length);
					break;

				case 1:
					tuserid.Focus();
					tuserid.Select(0,tuserid.Text.Length);
					break;

				case 2:
					tpassword.Focus();
					tpassword.Select(0,tpassword.Text.Length);
					break;

				case 3:
					tsecurity.Focus();
					tsecurity.Select(0,tsecurity.Text.Length);
					break;

				default:
					bcancel.Focus();
					break;
			}
		}
	}
}
