/*
 * Dialog that collects a serial number and unlock code, validates them and reports the result
 * through its properties. The caller sets pSN and pUL before showing it, and Load copies them into
 * the text boxes. OK runs the checks in a fixed order: the demo word, empty fields, length and
 * pattern, a three-digit check group worked out from the serial, and then the unlock code compared
 * with a value computed from the same serial. After a valid entry or a demo entry the form hides,
 * and the caller reads pRTN and the stored values.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace FoodDB
{
	public class mSnum : Form
	{
		private Label label3;
		private Button bcancel;
		private Button bok;
		private TextBox tunlock;
		private TextBox tsnum;
		private Label lunlock;
		private Label lsnum;
		private PictureBox phelp;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// cSnum, cUnlock and cUsers back pSN, pUL and pUSR, and mOK overwrites them when it
		/// accepts an entry.
		/// </summary>
		private String cSnum;
		private String cUnlock;
		private int cUsers;
		/// <summary>
		/// Result code read through pRTN: 0 after Load, 1 for an accepted serial and unlock code, 2
		/// for demo, and -1 for Cancel.
		/// </summary>
		private int cCheck;

		/// <summary>
		/// e0 is the title of every error box, and e1 to e4 are the messages for an empty serial, a
		/// bad serial, an empty unlock code and a bad unlock code.
		/// </summary>
		private String e0="Serial Number Check";
		private String e1="Please enter a serial number or 'demo'.";
		private String e2="Invalid serial number.  Please re-enter.";
		private String e3="Please enter an unlock code or 'demo'.";
		private String e4="Invalid unlock code.  Please re-enter.";

		public mSnum ()
		{
			InitializeComponent();
			
			Load	+= new System.EventHandler(this.mInit);
			bok.Click	+= new System.EventHandler(this.mOK);
			bcancel.Click	+= new System.EventHandler(this.mCancel);
			tsnum.Enter	+= new System.EventHandler(this.mSNenter);
			tsnum.KeyUp	+= new System.Windows.Forms.KeyEventHandler(this.mSNkeyup);
			tunlock.Enter	+= new System.EventHandler(this.mULenter);
			tunlock.KeyUp	+= new System.Windows.Forms.KeyEventHandler(this.mULkeyup);
			phelp.Click	+= new System.EventHandler(this.mHelp);
			phelp.MouseEnter	+= new System.EventHandler(this.mMEHelp);
			phelp.MouseLeave	+= new System.EventHandler(this.mMLHelp);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
                                if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a fixed 280x158 client area with ControlBox turned off, so the title bar shows no
		/// close button and OK and Cancel are the intended ways out.
		/// </summary>
		private void InitializeComponent ()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mSnum));
			this.label3 = new System.Windows.Forms.Label();
			this.bcancel = new System.Windows.Forms.Button();
			this.bok = new System.Windows.Forms.Button();
			this.tunlock = new System.Windows.Forms.TextBox();
			this.tsnum = new System.Windows.Forms.TextBox();
			this.lunlock = new System.Windows.Forms.Label();
			this.lsnum = new System.Windows.Forms.Label();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Century", 12.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Location = new System.Drawing.Point(0, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(280, 32);
			this.label3.TabIndex = 7;
			this.label3.Text = "Enter Serial No. && Unlock Code";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bcancel.Location = new System.Drawing.Point(168, 120);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 13;
			this.bcancel.Text = "Cancel";
			// 
			// bok
			// 
			this.bok.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bok.Location = new System.Drawing.Point(88, 120);
			this.bok.Name = "bok";
			this.bok.Size = new System.Drawing.Size(75, 24);
			this.bok.TabIndex = 12;
			this.bok.Text = "OK";
			// 
			// tunlock
			// 
			this.tunlock.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tunlock.Location = new System.Drawing.Point(112, 80);
			this.tunlock.Name = "tunlock";
			// Masks the unlock code as it is typed.
			this.tunlock.PasswordChar = '•';
			this.tunlock.Size = new System.Drawing.Size(152, 22);
			this.tunlock.TabIndex = 11;
			this.tunlock.Text = "";
			// 
			// tsnum
			// 
			this.tsnum.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tsnum.Location = new System.Drawing.Point(112, 48);
			this.tsnum.Name = "tsnum";
			this.tsnum.Size = new System.Drawing.Size(152, 22);
			this.tsnum.TabIndex = 9;
			this.tsnum.Text = "";
			// 
			// lunlock
			// 
			this.lunlock.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lunlock.Location = new System.Drawing.Point(8, 80);
			this.lunlock.Name = "lunlock";
			this.lunlock.Size = new System.Drawing.Size(96, 20);
			this.lunlock.TabIndex = 10;
			this.lunlock.Text = "Unlock Code:";
			// 
			// lsnum
			// 
			this.lsnum.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsnum.Location = new System.Drawing.Point(8, 48);
			this.lsnum.Name = "lsnum";
			this.lsnum.Size = new System.Drawing.Size(96, 20);
			this.lsnum.TabIndex = 8;
			this.lsnum.Text = "Serial Number:";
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
			// mSnum
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 158);
			this.ControlBox = false;
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.bok);
			this.Controls.Add(this.tunlock);
			this.Controls.Add(this.tsnum);
			this.Controls.Add(this.lunlock);
			this.Controls.Add(this.lsnum);
			// Maximum and minimum sizes are equal, so the window cannot be resized.
			this.MaximumSize = new System.Drawing.Size(288, 192);
			this.MinimumSize = new System.Drawing.Size(288, 192);
			this.Name = "mSnum";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Serial Number";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Holds the serial passed in. After an accepted entry it holds the upper-cased serial, and
		/// after a demo entry it holds the text as typed.
		/// </summary>
		public String pSN
		{
			get
			{
				return cSnum;
			}
			set
			{
				cSnum=value;
			}
		}

		public String pUL
		{
			get
			{
				return cUnlock;
			}
			set
			{
				cUnlock=value;
			}
		}

		public int pUSR
		{
			get
			{
				return cUsers;
			}
			set
			{
				cUsers=value;
			}
		}

		/// <summary>
		/// Read-only, because only the form's own handlers decide the result.
		/// </summary>
		public int pRTN
		{
			get
			{
				return cCheck;
			}
		}

		/// <summary>
		/// Runs on Load, so values set through the properties before the form is shown appear in
		/// the boxes. cCheck starts at 0, meaning no decision yet.
		/// </summary>
		private void mInit (System.Object sender, System.EventArgs e)
		{
			tsnum.Text=cSnum;
			tunlock.Text=cUnlock;
			this.Text=mData.dbName+" Serial Number";
			cCheck=0;
		}

		/// <summary>
		/// Sets help topic 14 on the shared help window, then hides and shows it so the window
		/// comes up again. The cursor goes back to an arrow because mMEHelp set it to a hand.
		/// </summary>
		private void mHelp (System.Object sender, System.EventArgs e)
		{
			Cursor=Cursors.Arrow;
			mFoodDB.help.pHelpId=14;
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}

		private void mMEHelp (System.Object sender, System.EventArgs e)
		{
			Cursor=Cursors.Hand;
		}

		private void mMLHelp (System.Object sender, System.EventArgs e)
		{
			Cursor=Cursors.Arrow;
		}

		/// <summary>
		/// Checks run in order and each failure shows a message, focuses the field to fix and
		/// returns. The demo check comes first, so a demo serial skips every other check, including
		/// the empty unlock check.
		/// </summary>
		private void mOK (System.Object sender, System.EventArgs e)
		{
			String sn, ul;
			mFoodDB.help.Hide();
			// The serial is upper-cased so lower-case letters pass the pattern and ma2i. The
			// unlock code is kept exactly as typed.
			sn=tsnum.Text.ToUpper();
			ul=tunlock.Text;
			// The pattern is FTDB, three digits, one letter, seven digits, a hyphen and three
			// digits, which is 19 characters. It is anchored only at the start, so the length
			// check below is what rejects extra trailing characters.
			Regex regsn=new Regex("^FTDB[0-9]{3}[A-Z]{1}[0-9]{2}[0-9]{5}\\-[0-9]{3}");
			Regex regul=new Regex("^[0-9]+");
			
			// A demo entry takes its user count from mData.cUsers and sets the result to 2 without
			// calling mData.mSetAbout.
			if (sn==mData.cDemo)
			{
				cSnum=tsnum.Text;
				cUnlock=tunlock.Text;
				cUsers=mData.cUsers;
				cCheck=2;
				this.Hide();
				return;
			}

			if (sn.Length==0)
			{
				mData.mErrorMsg(0,e1,e0);
				tsnum.Focus();
				tsnum.Select();
				return;
			}

			if (ul.Length==0)
			{
				mData.mErrorMsg(0,e3,e0);
				tunlock.Focus();
				tunlock.Select();
				return;
			}

			if (sn.Length!=19)
			{
				mData.mErrorMsg(0,e2,e0);
				tsnum.Focus();
				tsnum.Select(0,tsnum.Text.Length);
				return;
			}

			Match rm=regsn.Match(sn);

			if (!rm.Success) 
			{
				mData.mErrorMsg(0,e2,e0);
				tsnum.Focus();
				tsnum.Select(0,tsnum.Text.Length);
				return;
			}

			long cp0;
			String cs0, cs1, cs2, cs3, cs4, cs5;
			long ci0, ci1, ci2, ci3;
			long ck0,  ck1, ck2, ck3;
			long clw, clb;

			// Splits the serial at fixed positions: 0-3 prefix, 4-6 digits, 7 letter, 8-9 digits,
			// 10-14 digits, and 16-18 check digits. The hyphen at 15 is skipped.
			cs0=sn.Substring(0,4);
			cs1=sn.Substring(4,3);
			cs2=sn.Substring(7,1);
			cs3=sn.Substring(8,2);
			cs4=sn.Substring(10,5);
			cs5=sn.Substring(16,3);

			// msn2l sums character values, so each ci value is a digit-and-letter sum of its
			// group, not the number the group spells.
			ci0=msn2l(cs0+cs1);
			ci1=msn2l(cs2);
			ci2=msn2l(cs3+cs4);
			ci3=msn2l(cs5);

			// clb = 1024*ci0 + (64*ci1)*(16*ci2), and ck3 is reused in the unlock value below.
			ck0=1024*ci0;
			ck1=64*ci1;
			ck2=16*ci2;
			ck3=ck1*ck2;
			clb=ck0+ck3;

			long ciolt, cinput, cimod, ciuser, cistmp, ciresult;	

			double ciround=(double)clb;
			// ciround1 is clb's distance from the nearest multiple of 1000. For example, 12345
			// rounds to 12000 and gives 345, and 12700 rounds to 13000 and gives 300.
			double ciround0=(double)System.Math.Floor((double)ciround/1000d+.5)*1000;
			double ciround1=(double)System.Math.Abs(ciround-ciround0);

			ciolt=(long)ciround1;
			cinput=long.Parse(cs5);
			// The letter at position 7 sets the power of ten for the user count: A to G give 1 to
			// 7, and H to Z give 0.
			cimod=ma2i(cs2);
			ciuser=long.Parse(cs3);
			cistmp=cimod-1;

			if (cimod<0)
			{
				mData.mErrorMsg(0,e2,e0);
				tsnum.Focus();
				tsnum.Select(0,tsnum.Text.Length);
				return;
			}

			// The serial passes only when that distance equals the last three digits read as a
			// number.
			if (ciolt!=cinput)
			{
				mData.mErrorMsg(0,e2,e0);
				tsnum.Focus();
				tsnum.Select(0,tsnum.Text.Length);
				return;
			}
			
			double cpolt=(double)cistmp;

			// User count = two digits × 10^(letter value − 1). For example, C with 05 gives 5×10^2
			// = 500. For H to Z the power is 10^-1, and casting it to long gives 0 users.
			ciresult=ciuser*(long)System.Math.Pow(10,cpolt);
			// Expected unlock code: the same ck0 plus ck3 scaled by the digit sum of the last
			// three characters.
			clw=ck0+ck3*ci3;

			// An unlock code equal to mData.cDemo skips the unlock comparison, so a serial that
			// passed the checks above is accepted with it.
			if (ul==mData.cDemo) cp0=0;
			else
			{
				rm=regul.Match(ul);

				if (!rm.Success) 
				{
					mData.mErrorMsg(0,e4,e0);
					tunlock.Focus();
					tunlock.Select(0,tunlock.Text.Length);
					return;
				}

				cp0=long.Parse(ul);
			}

			if ((clw!=cp0)&&(ul!=mData.cDemo)) 
			{
				mData.mErrorMsg(0,e4,e0);
				tunlock.Focus();
				tunlock.Select(0,tunlock.Text.Length);
				return;
			}
			
			// Stores the upper-cased serial and records all three values through mData.mSetAbout
			// before hiding.
			cSnum=sn;
			cUnlock=ul;
			cUsers=(int)ciresult;
			cCheck=1;
			mData.mSetAbout(cSnum,cUnlock,cUsers);
			this.Hide();
		}

		/// <summary>
		/// Hides the help window as well as the form, and reports -1.
		/// </summary>
		private void mCancel (System.Object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();
			cCheck=-1;
			this.Hide();
		}

		private void mSNenter (System.Object sender, System.EventArgs e)
		{
			tsnum.SelectAll();
		}

		/// <summary>
		/// Key value 13 is Enter, so Enter moves focus from the serial box to the unlock box and
		/// then to OK.
		/// </summary>
		private void mSNkeyup (System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
				tunlock.Focus();
		}

		private void mULenter (System.Object sender, System.EventArgs e)
		{
			tunlock.SelectAll();
		}

		private void mULkeyup (System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
				bok.Focus();
		}

		/// <summary>
		/// Maps a single upper-case letter to the power used for the user count. Any other string
		/// gives -1.
		/// </summary>
		private long ma2i (String s)
		{
			long i=0;

			switch (s)
			{
				case "A": i=1; break;
				case "B": i=2; break;
				case "C": i=3; break;
				case "D": i=4; break;
				case "E": i=5; break;
				case "F": i=6; break;
				case "G": i=7; break;
				case "H": i=0; break;
				case "I": i=0; break;
				case "J": i=0; break;
				case "K": i=0; break;
				case "L": i=0; break;
				case "M": i=0; break;
				case "N": i=0; break;
				case "O": i=0; break;
				case "P": i=0; break;
				case "Q": i=0; break;
				case "R": i=0; break;
				case "S": i=0; break;
				case "T": i=0; break;
				case "U": i=0; break;
				case "V": i=0; break;
				case "W": i=0; break;
				case "X": i=0; break;
				case "Y": i=0; break;
				case "Z": i=0; break;
				default: i=-1; break;
			}
			return i;
		}

		/// <summary>
		/// Letters A to Z give 1 to 26 and digits give their face value. Anything else, such as the
		/// hyphen, gives 0.
		/// </summary>
		private long ms2i (String s)
		{
			long i=0;

			switch (s)
			{
				case "A": i=1; break;
				case "B": i=2; break;
				case "C": i=3; break;
				case "D": i=4; break;
				case "E": i=5; break;
				case "F": i=6; break;
				case "G": i=7; break;
				case "H": i=8; break;
				case "I": i=9; break;
				case "J": i=10; break;
				case "K": i=11; break;
				case "L": i=12; break;
				case "M": i=13; break;
				case "N": i=14; break;
				case "O": i=15; break;
				case "P": i=16; break;
				case "Q": i=17; break;
				case "R": i=18; break;
				case "S": i=19; break;
				case "T": i=20; break;
				case "U": i=21; break;
				case "V": i=22; break;
				case "W": i=23; break;
				case "X": i=24; break;
				case "Y": i=25; break;
				case "Z": i=26; break;
				case "0": i=0; break;
				case "1": i=1; break;
				case "2": i=2; break;
				case "3": i=3; break;
				case "4": i=4; break;
				case "5": i=5; break;
				case "6": i=6; break;
				case "7": i=7; break;
				case "8": i=8; break;
				case "9": i=9; break;
				default: i=0;break;
			}
			return i;
		}

		/// <summary>
		/// Adds ms2i of each character. For example, "AB1" gives 1+2+1 = 4, and the order of
		/// characters does not change the sum.
		/// </summary>
		private long msn2l (String s)
		{
			long l=0;

			for (int i=0;i<s.Length;i++)
			{
				l=l+ms2i(s.Substring(i,1));
			}
			return l;
		}
	}
}
