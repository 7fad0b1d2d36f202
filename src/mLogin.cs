/*
 * Collects a user id and password, validates them, and reports the outcome to the caller through
 * properties. The caller may set pUID and pPWD before the form is shown; mInit copies them into
 * the text boxes and resets the result code. OK runs a chain of checks: a demo-mode restriction,
 * required-field and format checks skipped for the guest id, a database lookup of the id and
 * password, and a logged-in and user-limit check; on each failure it shows a message and returns
 * with the form still open. When the chain finishes the form hides, and pRTN tells the caller
 * whether login succeeded (1), hit the user limit (-2) or was cancelled (-1).
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FoodDB {
	public class mLogin : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bcancel;
		private System.Windows.Forms.Button bok;
		private System.Windows.Forms.TextBox tpassword;
		private System.Windows.Forms.TextBox tuserid;
		private System.Windows.Forms.Label lpassword;
		private System.Windows.Forms.Label luserid;
		private System.Windows.Forms.PictureBox phelp;

		/// <summary>
		/// Hold the signed-in user's details; pUID and pPWD can seed two of them before the form
		/// shows, and mOK overwrites all four from mData on success.
		/// </summary>
		private string cUserNam;
		private string cUserId;
		private string cUserPwd;
		private string cUserSec;
		/// <summary>
		/// Result code read through pRTN: 0 after mInit, 1 on success, -2 when the user limit is
		/// reached, -1 on Cancel.
		/// </summary>
		private int cCheck;
		private string e7;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Message texts for mData.mErrorMsg; e0 is passed as the third argument with every one of
		/// them.
		/// </summary>
		private string e0 = "Login Check";
		private string e1 = "Please enter a user id.";
		private string e2 = "Invalid user id.  Please re-enter.";
		private string e3 = "Please enter a password.";
		private string e4 = "Invalid password.  Please re-enter.";
		private string e5 = "Invalid user id or password.  Please re-enter.";
		private string e6 = "User is already logged in.  Please re-enter.";
		// e7 is built in mInit.
		// mLogin ----------------------------------------------------------------*
		// Constructor: hooks events to methods.
		// ----------------------------------------------------------------------*
		public mLogin() {
			InitializeComponent();
			// Load runs mInit, so values set on pUID and pPWD before the form is shown appear in
			// the boxes.
			this.Load += new System.EventHandler(this.mInit);
			this.bok.Click += new System.EventHandler(this.mOK);
			this.bcancel.Click += new System.EventHandler(this.mCancel);
			this.tuserid.Enter += new System.EventHandler(this.mUIDenter);
			this.tuserid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mUIDkeyup);
			this.tpassword.Enter += new System.EventHandler(this.mPWDenter);
			this.tpassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mPWDkeyup);
			this.phelp.Click += new EventHandler(this.mHelp);
			this.phelp.MouseEnter += new EventHandler(this.mMEHelp);
			this.phelp.MouseLeave += new EventHandler(this.mMLHelp);
			// END mLogin -------------------------------------------------------*
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// mLogin: Dispose --------------------------------------------------*
			if (disposing && (components != null)) {
				components.Dispose();
				}
			base.Dispose(disposing);
			// END Dispose ------------------------------------------------------*
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mLogin));
			this.label3 = new System.Windows.Forms.Label();
			this.bcancel = new System.Windows.Forms.Button();
			this.bok = new System.Windows.Forms.Button();
			this.tpassword = new System.Windows.Forms.TextBox();
			this.tuserid = new System.Windows.Forms.TextBox();
			this.lpassword = new System.Windows.Forms.Label();
			this.luserid = new System.Windows.Forms.Label();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Century", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Location = new System.Drawing.Point(0, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(280, 32);
			this.label3.TabIndex = 14;
			this.label3.Text = "Enter User ID && Password";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.bcancel.Location = new System.Drawing.Point(168, 120);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 20;
			this.bcancel.Text = "Cancel";
			// 
			// bok
			// 
			this.bok.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.bok.Location = new System.Drawing.Point(88, 120);
			this.bok.Name = "bok";
			this.bok.Size = new System.Drawing.Size(75, 24);
			this.bok.TabIndex = 19;
			this.bok.Text = "OK";
			// 
			// tpassword
			// 
			this.tpassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.tpassword.Location = new System.Drawing.Point(112, 80);
			this.tpassword.Name = "tpassword";
			this.tpassword.PasswordChar = '•';
			this.tpassword.Size = new System.Drawing.Size(152, 22);
			this.tpassword.TabIndex = 18;
			this.tpassword.Text = "";
			// 
			// tuserid
			// 
			this.tuserid.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.tuserid.Location = new System.Drawing.Point(112, 48);
			this.tuserid.Name = "tuserid";
			this.tuserid.Size = new System.Drawing.Size(152, 22);
			this.tuserid.TabIndex = 16;
			this.tuserid.Text = "";
			// 
			// lpassword
			// 
			this.lpassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lpassword.Location = new System.Drawing.Point(8, 80);
			this.lpassword.Name = "lpassword";
			this.lpassword.Size = new System.Drawing.Size(96, 20);
			this.lpassword.TabIndex = 17;
			this.lpassword.Text = "Password:";
			// 
			// luserid
			// 
			this.luserid.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.luserid.Location = new System.Drawing.Point(8, 48);
			this.luserid.Name = "luserid";
			this.luserid.Size = new System.Drawing.Size(96, 20);
			this.luserid.TabIndex = 15;
			this.luserid.Text = "User ID:";
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(248, 120);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 26;
			this.phelp.TabStop = false;
			// 
			// mLogin
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 158);
			this.ControlBox = false;
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.bok);
			this.Controls.Add(this.tpassword);
			this.Controls.Add(this.tuserid);
			this.Controls.Add(this.lpassword);
			this.Controls.Add(this.luserid);
			this.MaximumSize = new System.Drawing.Size(288, 192);
			this.MinimumSize = new System.Drawing.Size(288, 192);
			this.Name = "mLogin";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "mLogin";
			this.ResumeLayout(false);

			} // #endregion 
		#endregion
		// userid ---------------------------------------------------------------*
		// User id property.
		// ----------------------------------------------------------------------*
		public string pUID {
			get {
				return cUserId;
				}
			set {
				cUserId = value;
				}
			// END pUID ---------------------------------------------------------*
			}

		// password -------------------------------------------------------------*
		// Password property.
		// ----------------------------------------------------------------------*
		public string pPWD {
			get {
				return cUserPwd;
				}
			set {
				cUserPwd = value;
				}
			// END pPWD ---------------------------------------------------------*
			}

		// tName ----------------------------------------------------------------*
		// Name property.
		// ----------------------------------------------------------------------*
		public string pNAM {
			// Read-only; only mOK sets the value behind it, on a successful login.
			get {
				return cUserNam;
				}
			// END pNAM ---------------------------------------------------------*
			}

		// pSEC -----------------------------------------------------------------*
		// Security property.
		// ----------------------------------------------------------------------*
		public string pSEC {
			// Read-only; like pNAM it is filled only by a successful mOK.
			get {
				return cUserSec;
				}
			// END pSEC ---------------------------------------------------------*
			}
		
		// pRTN -----------------------------------------------------------------*
		// Return property.
		// ----------------------------------------------------------------------*
		public int pRTN {
			get {
				return cCheck;
				}
			} // pRTN

		// mInit ----------------------------------------------------------------*
		// Initializes form controls.
		// ----------------------------------------------------------------------*
		private void mInit(object sender, System.EventArgs e) {
			this.Text = mData.dbName + " Login";
			tuserid.Text = cUserId;
			tpassword.Text = cUserPwd;
			// Built here rather than as a field initializer because it includes mData.dbUsers,
			// read when the form loads.
			e7 = "Too many users already logged in.\rLimited to "
				+ mData.dbUsers + ", plus 'admin' and 'guest'.";
			// Zero means no result yet until OK or Cancel sets it.
			cCheck = 0;
			// END mInit --------------------------------------------------------*
			}

		// mHelp ----------------------------------------------------------------*
		// Calls help.
		// ----------------------------------------------------------------------*
		private void mHelp(object sender, System.EventArgs e) {
			this.Cursor = Cursors.Arrow;
			// Topic id 11 is set before Show so it is in place when the help window appears.
			mFoodDB.help.pHelpId = 11;
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
			// END mHelp --------------------------------------------------------*
			}

		// mMEHelp --------------------------------------------------------------*
		// Marks mouse as being over help button.
		// ----------------------------------------------------------------------*
		private void mMEHelp(object sender, System.EventArgs e) {
			this.Cursor = Cursors.Hand;
			// END mMEHelp ------------------------------------------------------*
			}

		// mMLHelp --------------------------------------------------------------*
		// Marks mouse as somewhere other than over help button.
		// ----------------------------------------------------------------------*
		private void mMLHelp(object sender, System.EventArgs e) {
			this.Cursor = Cursors.Arrow;
			// END mMLHelp ------------------------------------------------------*
			}

		// mOK ------------------------------------------------------------------*
		// Hides help.
		// ----------------------------------------------------------------------*
		private void mOK(object sender, System.EventArgs e) {
			mFoodDB.help.Hide();
			string uid = tuserid.Text;
			string pwd = tpassword.Text;
			int check;
			System.Text.RegularExpressions.Regex UIDexpr =
				new System.Text.RegularExpressions.Regex(@"^[a-zA-Z]{1}[a-zA-Z0-9]*");
			System.Text.RegularExpressions.Regex PWDexpr =
				new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9]+");

			// In demo mode only the guest id together with the guest password gets past this
			// point; any other id or password is rejected before the general checks.
			if (mData.dbSnum == mData.cDemo || mData.dbUnlock == mData.cDemo) {
				if (uid != mData.cGuest) {
					mData.mErrorMsg(0, e2, e0);
					tuserid.Focus();
					tuserid.Select(0, tuserid.Text.Length);
					return;
					}
				if (pwd != mData.cGuest) {
					mData.mErrorMsg(0, e4, e0);
					tpassword.Focus();
					tpassword.Select(0, tpassword.Text.Length);
					return;
					}
				}

			// bypass user check for guest.
			if (uid != mData.cGuest) {

				// user id.
				if (uid.Length == 0) {
					// An empty id is reported before an empty password, so the fields are
					// corrected from top to bottom.
					mData.mErrorMsg(0, e1, e0);
					tuserid.Focus();
					tuserid.Select();
					return;
					}
				if (pwd.Length == 0) {
					mData.mErrorMsg(0, e3, e0);
					tpassword.Focus();
					tpassword.Select();
					return;
					}
				System.Text.RegularExpressions.Match match;
				// The id must begin with a letter followed by letters or digits, and the password
				// must begin with at least one letter or digit.
				match = UIDexpr.Match(uid);
				if (!match.Success) {
					mData.mErrorMsg(0, e2, e0);
					tuserid.Focus();
					tuserid.Select(0, tuserid.Text.Length);
					return;
					}

				// password.
				match = PWDexpr.Match(pwd);
				if (!match.Success) {
					mData.mErrorMsg(0, e4, e0);
					tpassword.Focus();
					tpassword.Select(0, tpassword.Text.Length);
					return;
					}
				}

			// check userid and password against database.
			check = mData.mGetUserPwd(uid, pwd);
			// Any result other than 1 counts as a failed match, and one combined message is shown
			// whether the id or the password was wrong.
			if (check != 1) {
				mData.mErrorMsg(0, e5, e0);
				tuserid.Focus();
				tuserid.Select(0, tuserid.Text.Length);
				return;
				}

			// check if user is already logged in.
			check = mData.mLoggedIn(uid);
			// -1 means this id is already logged in; it is tested before the user limit, so a
			// duplicate login never reaches the limit test.
			if (check == -1) {
				mData.mErrorMsg(0, e6, e0);
				tuserid.Focus();
				tuserid.Select(0, tuserid.Text.Length);
				return;
				}
			// check if maximum users reached.
			// check is 0 if logged in ok.
			// check is -2 if maximum users reached.
			// do not limit for admin and guest.
			if (check == -2 && uid != mData.cGuest && uid != mData.cAdmin) {
				// The limit case still hides the form below, with pRTN set to -2 and the user
				// details left unchanged, so the caller decides what follows.
				mData.mErrorMsg(0, e7, e0);
				cCheck = -2;
				}
			else {
				// On success the details are copied from mData fields, not from the text boxes;
				// admin and guest reach here even when the limit is reached.
				cUserNam = mData.dbUserNam;
				cUserId = mData.dbUserId;
				cUserPwd = mData.dbUserPwd;
				cUserSec = mData.dbUserSec;
				cCheck = 1;
				}
			// Hiding rather than closing keeps the form object alive so the caller can still read
			// pRTN and the user properties.
			this.Hide();
			// END mOK ----------------------------------------------------------*
			}

		// mCancel --------------------------------------------------------------*
		// Hides help.
		// ----------------------------------------------------------------------*
		private void mCancel(object sender, System.EventArgs e) {
			mFoodDB.help.Hide();
			// -1 lets the caller tell a cancel apart from success and from the user-limit result.
			cCheck = -1;
			this.Hide();
			// END mCancel ------------------------------------------------------*
			}

		// mUIDenter ------------------------------------------------------------*
		// Selects contents of user id box.
		// ----------------------------------------------------------------------*
		private void mUIDenter(object sender, System.EventArgs e) {
			// Selecting on entry lets typing replace the whole previous id.
			tuserid.SelectAll();
			// END mUIDenter ----------------------------------------------------*
			}

		// mUIDkeyup ------------------------------------------------------------*
		// Sets focus to password when ENTER key is pressed.
		// ----------------------------------------------------------------------*
		private void mUIDkeyup(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Enter moves focus rather than submitting the form.
			if (e.KeyCode == Keys.Enter) {
				tpassword.Focus();
				}
			// END mUIDkeyup ----------------------------------------------------*
			}

		// mPWDenter ------------------------------------------------------------*
		// Selects contents of password box.
		// ----------------------------------------------------------------------*
		private void mPWDenter(object sender, System.EventArgs e) {
			tpassword.SelectAll();
			// END mPWDenter ----------------------------------------------------*
			}

		// mPWDkeyup ------------------------------------------------------------*
		// Sets focus to OK button when ENTER key is pressed.
		// ----------------------------------------------------------------------*
		private void mPWDkeyup(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				// Enter does not submit here; it moves focus to OK, from where the next Enter
				// press clicks it.
				bok.Focus();
				}
			// END mPWDkeyup ----------------------------------------------------*
			}
		} // mLogin
	} // FoodDB
