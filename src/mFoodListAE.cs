/*
 * Collects one food's group, name, serving size and type and eleven nutrient values, and checks
 * them before handing them back. The caller fills the fields through the properties. Load copies
 * them into the controls and refills both drop-down lists from mData, and Activated moves focus to
 * the field for cCol. OK validates the entries, rejects a duplicate group and name, registers the
 * group and serving type with mData, and only then writes the boxes back into the fields. OK and
 * Cancel both hide the form and leave their answer in cCheck.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FoodDB
{
	/// <summary>
	/// Modal add/edit dialog for one food of the food list; the caller sets the properties, pAE and
	/// pCOL, shows it, then reads pRTN and the properties. The values are stored as entered.
	/// </summary>
	public class mFoodListAE : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bcancel;
		private System.Windows.Forms.Button bok;
		private System.Windows.Forms.Label lfoodgroup;
		private System.Windows.Forms.ComboBox tfoodgroup;
		private System.Windows.Forms.Label lfoodname;
		private System.Windows.Forms.TextBox tfoodname;
		private System.Windows.Forms.Label lservsize;
		private System.Windows.Forms.TextBox tservsize;
		private System.Windows.Forms.Label lservtype;
		private System.Windows.Forms.ComboBox tservtype;
		/// <summary>
		/// Parallel arrays built in InitializeComponent; index i of each matches cNutNam[i] and
		/// cNutrient[i].
		/// </summary>
		private System.Windows.Forms.Label[] lnutrient;
		private System.Windows.Forms.TextBox[] tnutrient;
		private System.Windows.Forms.PictureBox phelp;

		// The nutrients in grid order (mFoodListDG columns 5-15); pProtien keeps its old spelling.
		private static string[] cNutNam = {"Calories", "Total Fat", "Saturated Fat", "Polyunsaturated Fat",
			"Monounsaturated Fat", "Cholesterol", "Sodium", "Carbohydrates", "Fiber", "Sugar", "Protein"};

		private string cFoodGroup;
		private string cFoodName;
		private double cServingSize;
		private string cServingType;
		/// <summary>
		/// Backing store for the eleven nutrient properties, from slot 0 (pCalories) to slot 10
		/// (pProtien); mInit and mOK copy it to and from tnutrient by the same index.
		/// </summary>
		private double[] cNutrient = new double[11];
		/// <summary>
		/// Holds "Add" or "Edit", set through pAE before the form is shown; it becomes the caption
		/// prefix, the OK button text and the warning title, and "Add" makes mOK run the duplicate
		/// check.
		/// </summary>
		private string cAddEdt;
		/// <summary>
		/// Answer read through pRTN, set from mData.mDialogResult by mOK on success and by mCancel.
		/// </summary>
		private int cCheck;
		private int cCol;

		private System.ComponentModel.Container components = null;

		public mFoodListAE()
		{
			InitializeComponent();
			// Activated fires on every activation, not just the first, so mSetFocus places focus
			// again each time the dialog comes to the front.
			Load     += new EventHandler(mInit);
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

		/// <summary>
		/// Lays out a fixed 504x384 dialog whose tab order runs group, name, size, type, the eleven
		/// nutrients, Cancel, OK. In the nutrient loop, i = 7 (Carbohydrates) falls in the right
		/// column: x = 256, y = 112 + 32 * 1 = 144, with its box at x = 400, named
		/// "tcarbohydrates".
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mFoodListAE));
			this.bcancel = new System.Windows.Forms.Button();
			this.bok = new System.Windows.Forms.Button();
			this.lfoodgroup = new System.Windows.Forms.Label();
			this.tfoodgroup = new System.Windows.Forms.ComboBox();
			this.lfoodname = new System.Windows.Forms.Label();
			this.tfoodname = new System.Windows.Forms.TextBox();
			this.lservsize = new System.Windows.Forms.Label();
			this.tservsize = new System.Windows.Forms.TextBox();
			this.lservtype = new System.Windows.Forms.Label();
			this.tservtype = new System.Windows.Forms.ComboBox();
			this.lnutrient = new System.Windows.Forms.Label[11];
			this.tnutrient = new System.Windows.Forms.TextBox[11];
			this.phelp = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bcancel.Location = new System.Drawing.Point(304, 312);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 15;
			this.bcancel.Text = "Cancel";
			// 
			// bok
			// 
			this.bok.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bok.Location = new System.Drawing.Point(384, 312);
			this.bok.Name = "bok";
			this.bok.Size = new System.Drawing.Size(75, 24);
			this.bok.TabIndex = 16;
			this.bok.Text = "OK";
			// 
			// lfoodgroup
			// 
			this.lfoodgroup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lfoodgroup.Location = new System.Drawing.Point(16, 16);
			this.lfoodgroup.Name = "lfoodgroup";
			this.lfoodgroup.Size = new System.Drawing.Size(144, 20);
			this.lfoodgroup.TabIndex = 21;
			this.lfoodgroup.Text = "Food Group:";
			// 
			// tfoodgroup
			// 
			this.tfoodgroup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfoodgroup.Location = new System.Drawing.Point(160, 16);
			this.tfoodgroup.Name = "tfoodgroup";
			this.tfoodgroup.Size = new System.Drawing.Size(320, 24);
			this.tfoodgroup.TabIndex = 0;
			// 
			// lfoodname
			// 
			this.lfoodname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lfoodname.Location = new System.Drawing.Point(16, 48);
			this.lfoodname.Name = "lfoodname";
			this.lfoodname.Size = new System.Drawing.Size(144, 20);
			this.lfoodname.TabIndex = 22;
			this.lfoodname.Text = "Food Name:";
			// 
			// tfoodname
			// 
			this.tfoodname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfoodname.Location = new System.Drawing.Point(160, 48);
			this.tfoodname.Name = "tfoodname";
			this.tfoodname.Size = new System.Drawing.Size(320, 22);
			this.tfoodname.TabIndex = 1;
			this.tfoodname.Text = "";
			// 
			// lservsize
			// 
			this.lservsize.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lservsize.Location = new System.Drawing.Point(16, 80);
			this.lservsize.Name = "lservsize";
			this.lservsize.Size = new System.Drawing.Size(144, 20);
			this.lservsize.TabIndex = 23;
			this.lservsize.Text = "Serving Size:";
			// 
			// tservsize
			// 
			this.tservsize.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tservsize.Location = new System.Drawing.Point(160, 80);
			this.tservsize.Name = "tservsize";
			this.tservsize.Size = new System.Drawing.Size(80, 22);
			this.tservsize.TabIndex = 2;
			this.tservsize.Text = "";
			// 
			// lservtype
			// 
			this.lservtype.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lservtype.Location = new System.Drawing.Point(256, 80);
			this.lservtype.Name = "lservtype";
			this.lservtype.Size = new System.Drawing.Size(144, 20);
			this.lservtype.TabIndex = 24;
			this.lservtype.Text = "Serving Type:";
			// 
			// tservtype
			// 
			this.tservtype.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tservtype.Location = new System.Drawing.Point(400, 80);
			this.tservtype.Name = "tservtype";
			this.tservtype.Size = new System.Drawing.Size(80, 24);
			this.tservtype.DropDownWidth = 160;
			this.tservtype.TabIndex = 3;
			// 
			// lnutrient, tnutrient
			// 
			// The eleven nutrient rows are alike: six in the left column, five in the right, each a
			// label and a box named after the nutrient ("tcalories" ... "tprotein"), tab order 4-14.
			for (int i = 0; i < 11; i++)
			{
				int x = (i < 6) ? 16 : 256;
				int y = 112 + 32 * ((i < 6) ? i : i - 6);
				string nam = cNutNam[i].Replace(" ", "").ToLower();
				this.lnutrient[i] = new System.Windows.Forms.Label();
				this.lnutrient[i].Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.lnutrient[i].Location = new System.Drawing.Point(x, y);
				this.lnutrient[i].Name = "l" + nam;
				this.lnutrient[i].Size = new System.Drawing.Size(144, 20);
				this.lnutrient[i].TabIndex = 25 + i;
				this.lnutrient[i].Text = cNutNam[i] + ":";
				this.tnutrient[i] = new System.Windows.Forms.TextBox();
				this.tnutrient[i].Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.tnutrient[i].Location = new System.Drawing.Point(x + 144, y);
				this.tnutrient[i].Name = "t" + nam;
				this.tnutrient[i].Size = new System.Drawing.Size(80, 22);
				this.tnutrient[i].TabIndex = 4 + i;
				this.tnutrient[i].Text = "";
				this.Controls.Add(this.tnutrient[i]);
				this.Controls.Add(this.lnutrient[i]);
			}
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(464, 312);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 36;
			this.phelp.TabStop = false;
			// 
			// mFoodListAE
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 350);
			this.ControlBox = false;
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.tservtype);
			this.Controls.Add(this.lservtype);
			this.Controls.Add(this.tservsize);
			this.Controls.Add(this.lservsize);
			this.Controls.Add(this.tfoodname);
			this.Controls.Add(this.lfoodname);
			this.Controls.Add(this.tfoodgroup);
			this.Controls.Add(this.lfoodgroup);
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.bok);
			this.MaximumSize = new System.Drawing.Size(504, 384);
			this.MinimumSize = new System.Drawing.Size(504, 384);
			this.Name = "mFoodListAE";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mFoodListAE";
			this.ResumeLayout(false);

		}

		#endregion

		public string pFoodGroup
		{
			get { return cFoodGroup;	}
			set { cFoodGroup = value;	}
		}

		public string pFoodName
		{
			get { return cFoodName;	}
			set { cFoodName = value;	}
		}

		/// <summary>
		/// Shown with ToString in mInit and set from Double.Parse in mOK, both in the current
		/// culture.
		/// </summary>
		public double pServingSize
		{
			get { return cServingSize;	}
			set { cServingSize = value;	}
		}

		public string pServingType
		{
			get { return cServingType;	}
			set { cServingType = value;	}
		}

		public double pCalories
		{
			get { return cNutrient[0];	}
			set { cNutrient[0] = value;	}
		}

		public double pTotalFat
		{
			get { return cNutrient[1];	}
			set { cNutrient[1] = value;	}
		}

		public double pSaturatedFat
		{
			get { return cNutrient[2];	}
			set { cNutrient[2] = value;	}
		}

		public double pPolyUnsaturatedFat
		{
			get { return cNutrient[3];	}
			set { cNutrient[3] = value;	}
		}

		public double pMonoUnsaturatedFat
		{
			get { return cNutrient[4];	}
			set { cNutrient[4] = value;	}
		}

		public double pCholesterol
		{
			get { return cNutrient[5];	}
			set { cNutrient[5] = value;	}
		}

		public double pSodium
		{
			get { return cNutrient[6];	}
			set { cNutrient[6] = value;	}
		}

		public double pCarbohydrates
		{
			get { return cNutrient[7];	}
			set { cNutrient[7] = value;	}
		}

		public double pFiber
		{
			get { return cNutrient[8];	}
			set { cNutrient[8] = value;	}
		}

		public double pSugar
		{
			get { return cNutrient[9];	}
			set { cNutrient[9] = value;	}
		}

		public double pProtien
		{
			get { return cNutrient[10];	}
			set { cNutrient[10] = value;	}
		}

		/// <summary>
		/// 1 after OK; reset on every Load, so a reused instance starts with no answer.
		/// </summary>
		public int pRTN
		{
			get { return cCheck;	}
		}

		public int pAE
		{
			// Any value other than mData.mAddEdt.Add is taken as Edit.
			set	{ cAddEdt = (value == (int)mData.mAddEdt.Add) ? "Add" : "Edit"; }
		}

		public int pCOL
		{
			set	{ cCol = value; }
		}

		private void mInit(object sender, System.EventArgs e)
		{
			cCheck = 0;

			// The lists are offered, but a new group or serving type may be typed.
			tfoodgroup.Items.Clear();
			tfoodgroup.Items.AddRange(mData.mGetFoodGroup());
			tservtype.Items.Clear();
			tservtype.Items.AddRange(mData.mGetServingType());

			tfoodgroup.Text = cFoodGroup;
			tfoodname.Text  = cFoodName;
			// A double never set shows as "0", so a fresh Add starts with zero in every number
			// box.
			tservsize.Text  = cServingSize.ToString();
			tservtype.Text  = cServingType;
			for (int i = 0; i < 11; i++)
				tnutrient[i].Text = cNutrient[i].ToString();

			Text = cAddEdt+" a Food";
			bok.Text = cAddEdt;
			// Every warning mOK raises carries this title, e.g. "Edit Food Check".
			cErrMsgT = cAddEdt + " Food Check";
		}

		private void mHelp(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Arrow;
			// The help id is set before Show so the shared window opens on entry 6.
			mFoodDB.help.pHelpId = 6;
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

		private string cErrMsg1 = "Please enter a food group.";
		private string cErrMsg2 = "Please enter a food name.";
		private string cErrMsg3 = "Please enter a serving size greater than zero.";
		private string cErrMsg4 = "Please enter a serving type.";
		/// <summary>
		/// Completed in mOK with the nutrient name and a full stop, e.g. "Please enter a number for
		/// Total Fat."
		/// </summary>
		private string cErrMsg5 = "Please enter a number for ";
		private string cErrMsg6 = "This food already exists in this food group.  Please re-enter.";
		private string cErrMsgT;

		private void mOK(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			string fg = tfoodgroup.Text;
			string fn = tfoodname.Text;
			string ss = tservsize.Text;
			string st = tservtype.Text;

			// Checks run in field order and stop at the first failure: one message, focus moved to
			// that field, then return.
			if (fg.Length == 0)
			{
				mCheckMsg(cErrMsg1, tfoodgroup);
				return;
			}
			if (fn.Length == 0)
			{
				mCheckMsg(cErrMsg2, tfoodname);
				return;
			}
			// The || keeps Double.Parse from running on text that mIsDecimalNumber rejected; "abc"
			// fails the first test, while "0" passes it and fails the second.
			if (!mData.mIsDecimalNumber(ss) || System.Double.Parse(ss) <= 0)
			{
				mCheckMsg(cErrMsg3, tservsize);
				return;
			}
			if (st.Length == 0)
			{
				mCheckMsg(cErrMsg4, tservtype);
				return;
			}
			// Nutrients are only checked to be numbers, so 0 is accepted; the first bad box in
			// grid order is the one reported.
			for (int i = 0; i < 11; i++)
			{
				if (!mData.mIsDecimalNumber(tnutrient[i].Text))
				{
					mCheckMsg(cErrMsg5 + cNutNam[i] + ".", tnutrient[i]);
					return;
				}
			}
			// Group and name together must be unique. An Edit that keeps them (case aside) is not
			// checked, so the food is not rejected as a duplicate of itself.
			if ((cAddEdt == "Add") || (String.Compare(fg, cFoodGroup, true) != 0) || (String.Compare(fn, cFoodName, true) != 0))
			{
				// A non-empty result from mCheckFoodName is taken as an existing food with this
				// group and name.
				if (mData.mCheckFoodName(fg, fn).Length > 0)
				{
					mCheckMsg(cErrMsg6, tfoodname);
					return;
				}
			}

			// A new group or serving type joins its list (each is added only when absent).
			mData.mAddFoodGroup(fg);
			mData.mAddServingType(st);

			// The fields change only here, after every check has passed, so after Cancel or a
			// rejected OK the properties still hold what the caller set.
			cFoodGroup   = fg;
			cFoodName    = fn;
			cServingSize = System.Double.Parse(ss);
			cServingType = st;
			for (int i = 0; i < 11; i++)
				cNutrient[i] = System.Double.Parse(tnutrient[i].Text);

			cCheck = (int)mData.mDialogResult.OK;
			// Hidden, not closed, so the caller can still read pRTN and the properties.
			Hide();
		}

		private void mCheckMsg(string msg, Control c)
		{
			// Shows a warning titled cErrMsgT, then focuses the offending field with its text
			// selected so it can be retyped.
			mData.mErrorMsg((int)mData.mError.Warning, msg, cErrMsgT);
			mSelect(c);
		}

		private void mCancel(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			cCheck = (int)mData.mDialogResult.Cancel;
			Hide();
		}

		/// <summary>
		/// Example: cCol 7 gives tnutrient[2], the Saturated Fat box; cCol 1 or 16 falls through to
		/// the group box.
		/// </summary>
		private void mSetFocus(object sender, System.EventArgs e)
		{
			// cCol is the clicked grid column: 1 group, 2 name, 3 serving size, 4 serving type,
			// 5-15 the nutrients; anything else (0 on Add) the group.
			if (cCol >= 5 && cCol <= 15)
				mSelect(tnutrient[cCol - 5]);
			else if (cCol == 2)
				mSelect(tfoodname);
			else if (cCol == 3)
				mSelect(tservsize);
			else if (cCol == 4)
				mSelect(tservtype);
			else
				mSelect(tfoodgroup);
		}

		private void mSelect(Control c)
		{
			// c must be a TextBox or ComboBox, since any other control fails the cast below;
			// selecting all lets the first keystroke replace the old value.
			c.Focus();
			if (c is TextBox)
				((TextBox)c).SelectAll();
			else
				((ComboBox)c).SelectAll();
		}
	}
}
