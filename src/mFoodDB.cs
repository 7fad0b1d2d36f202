/*
 * Starts the program and serves as its main menu window. Main builds the shared dialogs, shows a
 * splash while mData.mGetAbout runs, then goes through the licence and login steps, and opens the
 * menu only if both succeed. Each menu button opens a new screen modally through mShow, which
 * hides help, hooks mHidden, and disposes the screen afterwards. mHidden is what enables a
 * dialog's owner again once that dialog hides. Closing the menu logs the current user out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FoodDB
{
	/// <summary>
	/// Main window and start of the program. It holds the dialogs the other forms share, and opens
	/// each screen modally from its button.
	/// </summary>
	public class mFoodDB : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created first in mCreateDialogs, before the menu exists, because mShow, mClosed and
		/// mHelp all call help.Hide or help.Show.
		/// </summary>
		public static mHelp help;
		public static mSimpleChart chart;
		public static mDailyFoodsAE dailyfoodsae;
		public static mDailyFoodsSelect dailyfoodsselect;
		public static mFoodListAE foodlistae;
		public static mFoodListSelect foodlistselect;
		public static mRecipeFoodsSelect recipefoodsselect;
		public static mUserAE userae;

		private System.Windows.Forms.Label ltitle;
		private System.Windows.Forms.Button bdaily;
		private System.Windows.Forms.Label ldaily;
		private System.Windows.Forms.Button bsummary;
		private System.Windows.Forms.Label lsummary;
		private System.Windows.Forms.Button bmonthly;
		private System.Windows.Forms.Label lmonthly;
		private System.Windows.Forms.Button bfoodlist;
		private System.Windows.Forms.Label lfoodlist;
		private System.Windows.Forms.Button brecipes;
		private System.Windows.Forms.Label lrecipes;
		private System.Windows.Forms.Button bimport;
		private System.Windows.Forms.Label limport;
		private System.Windows.Forms.Button busers;
		private System.Windows.Forms.Label lusers;
		private System.Windows.Forms.Button bloggedin;
		private System.Windows.Forms.Label lloggedin;
		private System.Windows.Forms.Button babout;
		private System.Windows.Forms.Label labout;
		private System.Windows.Forms.Button bexit;
		private System.Windows.Forms.PictureBox phelp;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Handlers are attached only after InitializeComponent, because the button and picture
		/// fields are null until it creates them.
		/// </summary>
		public mFoodDB()
		{
			InitializeComponent();
			Load += new EventHandler(mInit);
			Closed += new EventHandler(mClosed);
			bdaily.Click += new EventHandler(mDaily);
			bsummary.Click += new EventHandler(mSummary);
			bmonthly.Click += new EventHandler(mMonthly);
			bfoodlist.Click += new EventHandler(mFoodList);
			brecipes.Click += new EventHandler(mRecipes);
			bimport.Click += new EventHandler(mImport);
			busers.Click += new EventHandler(mUsers);
			bloggedin.Click += new EventHandler(mLoggedInUsers);
			babout.Click += new EventHandler(mShowAbout);
			bexit.Click += new EventHandler(mExit);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mFoodDB));
			this.ltitle = new System.Windows.Forms.Label();
			this.bdaily = new System.Windows.Forms.Button();
			this.ldaily = new System.Windows.Forms.Label();
			this.bsummary = new System.Windows.Forms.Button();
			this.lsummary = new System.Windows.Forms.Label();
			this.bmonthly = new System.Windows.Forms.Button();
			this.lmonthly = new System.Windows.Forms.Label();
			this.bfoodlist = new System.Windows.Forms.Button();
			this.lfoodlist = new System.Windows.Forms.Label();
			this.brecipes = new System.Windows.Forms.Button();
			this.lrecipes = new System.Windows.Forms.Label();
			this.bimport = new System.Windows.Forms.Button();
			this.limport = new System.Windows.Forms.Label();
			this.busers = new System.Windows.Forms.Button();
			this.lusers = new System.Windows.Forms.Label();
			this.bloggedin = new System.Windows.Forms.Button();
			this.lloggedin = new System.Windows.Forms.Label();
			this.babout = new System.Windows.Forms.Button();
			this.labout = new System.Windows.Forms.Label();
			this.bexit = new System.Windows.Forms.Button();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// ltitle
			// 
			this.ltitle.Font = new System.Drawing.Font("Century", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ltitle.ForeColor = System.Drawing.Color.Navy;
			this.ltitle.Location = new System.Drawing.Point(0, 8);
			this.ltitle.Name = "ltitle";
			this.ltitle.Size = new System.Drawing.Size(352, 32);
			this.ltitle.TabIndex = 0;
			this.ltitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bdaily
			// 
			this.bdaily.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdaily.Location = new System.Drawing.Point(16, 56);
			this.bdaily.Name = "bdaily";
			this.bdaily.Size = new System.Drawing.Size(75, 24);
			this.bdaily.TabIndex = 1;
			this.bdaily.Text = "Daily";
			// 
			// ldaily
			// 
			this.ldaily.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ldaily.Location = new System.Drawing.Point(104, 59);
			this.ldaily.Name = "ldaily";
			this.ldaily.Size = new System.Drawing.Size(240, 20);
			this.ldaily.TabIndex = 11;
			this.ldaily.Text = "Foods eaten each day.";
			// 
			// bsummary
			// 
			this.bsummary.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bsummary.Location = new System.Drawing.Point(16, 88);
			this.bsummary.Name = "bsummary";
			this.bsummary.Size = new System.Drawing.Size(75, 24);
			this.bsummary.TabIndex = 2;
			this.bsummary.Text = "Summary";
			// 
			// lsummary
			// 
			this.lsummary.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsummary.Location = new System.Drawing.Point(104, 91);
			this.lsummary.Name = "lsummary";
			this.lsummary.Size = new System.Drawing.Size(240, 20);
			this.lsummary.TabIndex = 12;
			this.lsummary.Text = "Daily totals of the nutrients.";
			// 
			// bmonthly
			// 
			this.bmonthly.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bmonthly.Location = new System.Drawing.Point(16, 120);
			this.bmonthly.Name = "bmonthly";
			this.bmonthly.Size = new System.Drawing.Size(75, 24);
			this.bmonthly.TabIndex = 3;
			this.bmonthly.Text = "Monthly";
			// 
			// lmonthly
			// 
			this.lmonthly.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lmonthly.Location = new System.Drawing.Point(104, 123);
			this.lmonthly.Name = "lmonthly";
			this.lmonthly.Size = new System.Drawing.Size(240, 20);
			this.lmonthly.TabIndex = 13;
			this.lmonthly.Text = "Monthly averages of the daily totals.";
			// 
			// bfoodlist
			// 
			this.bfoodlist.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bfoodlist.Location = new System.Drawing.Point(16, 152);
			this.bfoodlist.Name = "bfoodlist";
			this.bfoodlist.Size = new System.Drawing.Size(75, 24);
			this.bfoodlist.TabIndex = 4;
			this.bfoodlist.Text = "Food List";
			// 
			// lfoodlist
			// 
			this.lfoodlist.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lfoodlist.Location = new System.Drawing.Point(104, 155);
			this.lfoodlist.Name = "lfoodlist";
			this.lfoodlist.Size = new System.Drawing.Size(240, 20);
			this.lfoodlist.TabIndex = 14;
			this.lfoodlist.Text = "Foods and their nutrients.";
			// 
			// brecipes
			// 
			this.brecipes.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.brecipes.Location = new System.Drawing.Point(16, 184);
			this.brecipes.Name = "brecipes";
			this.brecipes.Size = new System.Drawing.Size(75, 24);
			this.brecipes.TabIndex = 5;
			this.brecipes.Text = "Recipes";
			// 
			// lrecipes
			// 
			this.lrecipes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lrecipes.Location = new System.Drawing.Point(104, 187);
			this.lrecipes.Name = "lrecipes";
			this.lrecipes.Size = new System.Drawing.Size(240, 20);
			this.lrecipes.TabIndex = 15;
			this.lrecipes.Text = "Recipes made from the food list.";
			// 
			// bimport
			// 
			this.bimport.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bimport.Location = new System.Drawing.Point(16, 216);
			this.bimport.Name = "bimport";
			this.bimport.Size = new System.Drawing.Size(75, 24);
			this.bimport.TabIndex = 6;
			this.bimport.Text = "Import";
			// 
			// limport
			// 
			this.limport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.limport.Location = new System.Drawing.Point(104, 219);
			this.limport.Name = "limport";
			this.limport.Size = new System.Drawing.Size(240, 20);
			this.limport.TabIndex = 16;
			this.limport.Text = "Import and export data.";
			// 
			// busers
			// 
			this.busers.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.busers.Location = new System.Drawing.Point(16, 248);
			this.busers.Name = "busers";
			this.busers.Size = new System.Drawing.Size(75, 24);
			this.busers.TabIndex = 7;
			this.busers.Text = "Users";
			// 
			// lusers
			// 
			this.lusers.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lusers.Location = new System.Drawing.Point(104, 251);
			this.lusers.Name = "lusers";
			this.lusers.Size = new System.Drawing.Size(240, 20);
			this.lusers.TabIndex = 17;
			this.lusers.Text = "The users (admin only).";
			// 
			// bloggedin
			// 
			this.bloggedin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bloggedin.Location = new System.Drawing.Point(16, 280);
			this.bloggedin.Name = "bloggedin";
			this.bloggedin.Size = new System.Drawing.Size(75, 24);
			this.bloggedin.TabIndex = 8;
			this.bloggedin.Text = "Logged In";
			// 
			// lloggedin
			// 
			this.lloggedin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lloggedin.Location = new System.Drawing.Point(104, 283);
			this.lloggedin.Name = "lloggedin";
			this.lloggedin.Size = new System.Drawing.Size(240, 20);
			this.lloggedin.TabIndex = 18;
			this.lloggedin.Text = "Logged-in users (admin only).";
			// 
			// babout
			// 
			this.babout.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.babout.Location = new System.Drawing.Point(16, 312);
			this.babout.Name = "babout";
			this.babout.Size = new System.Drawing.Size(75, 24);
			this.babout.TabIndex = 9;
			this.babout.Text = "About";
			// 
			// labout
			// 
			this.labout.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labout.Location = new System.Drawing.Point(104, 315);
			this.labout.Name = "labout";
			this.labout.Size = new System.Drawing.Size(240, 20);
			this.labout.TabIndex = 19;
			this.labout.Text = "About this program and its licence.";
			// 
			// bexit
			// 
			this.bexit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bexit.Location = new System.Drawing.Point(240, 352);
			this.bexit.Name = "bexit";
			this.bexit.Size = new System.Drawing.Size(75, 24);
			this.bexit.TabIndex = 10;
			this.bexit.Text = "Exit";
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(320, 354);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 32;
			this.phelp.TabStop = false;
			// 
			// mFoodDB
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 390);
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.bexit);
			this.Controls.Add(this.labout);
			this.Controls.Add(this.babout);
			this.Controls.Add(this.lloggedin);
			this.Controls.Add(this.bloggedin);
			this.Controls.Add(this.lusers);
			this.Controls.Add(this.busers);
			this.Controls.Add(this.limport);
			this.Controls.Add(this.bimport);
			this.Controls.Add(this.lrecipes);
			this.Controls.Add(this.brecipes);
			this.Controls.Add(this.lfoodlist);
			this.Controls.Add(this.bfoodlist);
			this.Controls.Add(this.lmonthly);
			this.Controls.Add(this.bmonthly);
			this.Controls.Add(this.lsummary);
			this.Controls.Add(this.bsummary);
			this.Controls.Add(this.ldaily);
			this.Controls.Add(this.bdaily);
			this.Controls.Add(this.ltitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "mFoodDB";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mFoodDB";
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Creates the shared dialogs. Help comes first, because every dialog hides it.
		/// </summary>
		public static void mCreateDialogs()
		{
			help = new mHelp();
			// Help opens at the top left of the screen (its StartPosition is Manual).
			help.Location = Screen.PrimaryScreen.WorkingArea.Location;
			// Help gets mHelpShown rather than mHidden, so showing it enables it again instead of
			// enabling an owner.
			help.VisibleChanged += new EventHandler(mHelpShown);
			chart = new mSimpleChart();
			dailyfoodsae = new mDailyFoodsAE();
			dailyfoodsselect = new mDailyFoodsSelect();
			foodlistae = new mFoodListAE();
			foodlistselect = new mFoodListSelect();
			recipefoodsselect = new mRecipeFoodsSelect();
			userae = new mUserAE();
			// Every shared dialog except help gets mHidden, so hiding it enables its owner again.
			foreach (Form f in new Form[] { chart, dailyfoodsae, dailyfoodsselect, foodlistae, foodlistselect, recipefoodsselect, userae })
				f.VisibleChanged += new EventHandler(mHidden);
		}

		/// <summary>
		/// Mono's ShowDialog disables the other windows and enables them again only when the dialog
		/// closes, but the dialogs here end by hiding. So when one hides, the window that opened it
		/// is enabled again.
		/// </summary>
		private static void mHidden(object sender, System.EventArgs e)
		{
			Form f = (Form)sender;
			// VisibleChanged also fires when a dialog shows, so only the hide case acts. A dialog
			// shown without an owner has nothing to enable again.
			if (!f.Visible && f.Owner != null)
				f.Owner.Enabled = true;
		}

		/// <summary>
		/// Help may have been disabled by a dialog shown earlier (see mHidden), so it is enabled
		/// whenever it shows.
		/// </summary>
		private static void mHelpShown(object sender, System.EventArgs e)
		{
			if (help.Visible)
				help.Enabled = true;
		}

		[STAThread]
		static void Main()
		{
			mCreateDialogs();

			// The splash shows while tAbout loads, and is gone before any dialog opens.
			mSplash splash = new mSplash();
			splash.StartPosition = FormStartPosition.CenterScreen;
			splash.Show();
			splash.Refresh();
			mData.mGetAbout();
			splash.Close();

			// When mLicenceLogin returns false, Application.Run is never called, so Main returns
			// and the program ends.
			if (mLicenceLogin())
				Application.Run(new mFoodDB());
		}

		/// <summary>
		/// Asks for the licence while no full one is stored, then logs the user in. Returns false
		/// when the user cancels either dialog, which ends the program.
		/// </summary>
		public static bool mLicenceLogin()
		{
			// The licence dialog opens when no serial is stored, or when either the serial or the
			// unlock value equals cDemo. The stored values are handed to it first.
			if (mData.dbSnum.Length == 0 || mData.dbSnum == mData.cDemo || mData.dbUnlock == mData.cDemo)
			{
				mSnum snum = new mSnum();
				snum.pSN = mData.dbSnum;
				snum.pUL = mData.dbUnlock;
				snum.pUSR = mData.dbUsers;
				snum.ShowDialog();
				// 1: mSnum has stored the licence. 2: demo, kept in memory only.
				if (snum.pRTN == 2)
				{
					// Setting both values to cDemo makes the demo check at the login step true, so
					// guest/guest is filled in.
					mData.dbSnum = mData.dbUnlock = mData.cDemo;
					mData.dbUsers = snum.pUSR;
				}
				else if (snum.pRTN != 1)
					return false;
			}

			mLogin login = new mLogin();
			// In demo mode only guest/guest can log in, so it is filled in.
			if (mData.dbSnum == mData.cDemo || mData.dbUnlock == mData.cDemo)
			{
				login.pUID = mData.cGuest;
				login.pPWD = mData.cGuest;
			}
			// -2: the user limit was reached; the login shows again.
			do
				login.ShowDialog();
			while (login.pRTN == -2);
			// The loop ends on any result other than -2. Only 1 counts as a login, so a result of
			// 0, for example, returns false.
			return login.pRTN == 1;
		}

		private void mInit(object sender, System.EventArgs e)
		{
			Text = mData.dbName + " - " + mData.dbUserNam;
			ltitle.Text = mData.dbName;
			// Runs on Load, after the login has set dbUserSec. Only the admin security level can
			// use the two user screens.
			busers.Enabled = (mData.dbUserSec == mData.csAdmin);
			bloggedin.Enabled = (mData.dbUserSec == mData.csAdmin);
		}

		/// <summary>
		/// Shows a screen modally, so its Load runs and reads fresh data, then releases it.
		/// </summary>
		private void mShow(Form f)
		{
			mFoodDB.help.Hide();
			// Screens are built anew on each click, unlike the shared dialogs, so each one needs
			// its own mHidden handler.
			f.VisibleChanged += new EventHandler(mHidden);
			// Passing this makes the menu the owner, which is the window that mHidden enables
			// again.
			f.ShowDialog(this);
			// Each click creates a fresh form, so it is released as soon as ShowDialog returns.
			f.Dispose();
		}

		/// <summary>
		/// pDetSum selects the view: 1 is daily foods, 2 is the daily summary and 3 is the monthly
		/// view, matching the three buttons.
		/// </summary>
		private void mShowDaily(int detsum)
		{
			mDailyFoodsDG f = new mDailyFoodsDG();
			f.pDetSum = detsum;
			mShow(f);
		}

		private void mDaily(object sender, System.EventArgs e)
		{
			mShowDaily(1);
		}

		private void mSummary(object sender, System.EventArgs e)
		{
			mShowDaily(2);
		}

		private void mMonthly(object sender, System.EventArgs e)
		{
			mShowDaily(3);
		}

		private void mFoodList(object sender, System.EventArgs e)
		{
			mShow(new mFoodListDG());
		}

		private void mRecipes(object sender, System.EventArgs e)
		{
			mShow(new mRecipeFoodsDG());
		}

		private void mImport(object sender, System.EventArgs e)
		{
			mShow(new mImportExport());
		}

		private void mUsers(object sender, System.EventArgs e)
		{
			mShow(new mUserDG());
		}

		private void mLoggedInUsers(object sender, System.EventArgs e)
		{
			mShow(new mLoggedInDG());
		}

		private void mShowAbout(object sender, System.EventArgs e)
		{
			mShow(new mAbout());
		}

		private void mExit(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Logs the user out, so the same user can log in again.
		/// </summary>
		private void mClosed(object sender, System.EventArgs e)
		{
			// Help is a separate shared form, so it is hidden when the menu closes.
			mFoodDB.help.Hide();
			mData.mLoggedOut(mData.dbUserId);
		}

		private void mHelp(object sender, System.EventArgs e)
		{
			// Resets the Hand cursor that mMEHelp set on the whole form.
			Cursor = Cursors.Arrow;
			mFoodDB.help.pHelpId = 1;
			// Hiding first makes Show change the visibility even when help is already open, so
			// VisibleChanged fires and mHelpShown enables it.
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}

		private void mMEHelp(object sender, System.EventArgs e)
		{
			// The cursor is set on the form itself while the mouse is over the help picture, and
			// mMLHelp sets it back.
			Cursor = Cursors.Hand;
		}

		private void mMLHelp(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Arrow;
		}
	}
}
