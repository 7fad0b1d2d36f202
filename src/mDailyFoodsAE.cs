/*
 * A modal dialog lets a user enter one food serving for a meal or a recipe, checks each entry
 * against the database through mData, and scales the food's listed nutrients to the serving
 * entered. On Load, mInit fills the lists from mData and shows the values the caller stored. On
 * each activation, mSetFocus moves focus to the field for the grid column that was clicked. mOK
 * runs the checks, looks up the food's row, computes a ratio and copies the results back. Both mOK
 * and mCancel set the result code, then hide the form rather than close it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace FoodDB
{
	/// <summary>
	/// Modal add/edit dialog for one daily food (pFR 0) or one recipe ingredient (pFR 1); the caller
	/// sets the properties, pAE, pFR and pCOL, shows it, then reads pRTN, the properties and the
	/// nutrients computed for the serving entered.
	/// </summary>
	public class mDailyFoodsAE : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bcancel;
		private System.Windows.Forms.Button bok;
		private System.Windows.Forms.Label lmeal;
		private System.Windows.Forms.ComboBox tmeal;
		private System.Windows.Forms.ComboBox trecipe;
		private System.Windows.Forms.Label lfoodgroup;
		private System.Windows.Forms.ComboBox tfoodgroup;
		private System.Windows.Forms.Label lfoodname;
		private System.Windows.Forms.ComboBox tfoodname;
		private System.Windows.Forms.Label lservsize;
		private System.Windows.Forms.TextBox tservsize;
		private System.Windows.Forms.Label lservtype;
		private System.Windows.Forms.ComboBox tservtype;
		private System.Windows.Forms.PictureBox phelp;

		/// <summary>
		/// These fields hold the values passed in and out. mOK changes them only after every check
		/// has passed, so a cancelled dialog leaves the caller's values as they were.
		/// </summary>
		private string cMealType;
		private int cMealOrder;
		private string cRecipeName;
		private string cFoodGroup;
		private string cFoodName;
		private double cServingSize;
		private string cServingType;
		// The 11 nutrients, in the order of cNutCol.
		private double[] cNut = new double[11];
		private string[] cNutCol = {"Calories", "TotalFat", "SaturatedFat", "PolyUnsaturatedFat", "MonoUnsaturatedFat",
			"Cholesterol", "Sodium", "Carbohydrates", "Fiber", "Sugar", "Protein"};
		/// <summary>
		/// Holds "Add" or "Edit", the word used in the window title, the error caption and the OK
		/// button text.
		/// </summary>
		private string cAddEdt;
		private int cFR;
		/// <summary>
		/// Holds the result read through pRTN: mInit resets it to 0, and it becomes the OK or
		/// Cancel code when the dialog hides.
		/// </summary>
		private int cCheck;
		/// <summary>
		/// Holds the grid column the caller clicked; mSetFocus uses it to choose the starting
		/// field.
		/// </summary>
		private int cCol;

		private System.ComponentModel.Container components = null;

		public mDailyFoodsAE()
		{
			InitializeComponent();
			Load     += new EventHandler(mInit);
			Activated += new EventHandler(mSetFocus);
			bok.Click += new EventHandler(mOK);
			bcancel.Click += new EventHandler(mCancel);
			phelp.Click += new EventHandler(mHelp);
			phelp.MouseEnter += new EventHandler(mMEHelp);
			phelp.MouseLeave += new EventHandler(mMLHelp);
			// tmeal is not wired for completion, since it is a drop-down list that accepts only
			// its own items.
			trecipe.KeyUp += new KeyEventHandler(mComplete);
			tfoodgroup.KeyUp += new KeyEventHandler(mComplete);
			tfoodgroup.TextChanged += new EventHandler(mFGchange);
			tfoodname.KeyUp += new KeyEventHandler(mComplete);
			tfoodname.SelectedIndexChanged += new EventHandler(mFNvalue);
			tservtype.KeyUp += new KeyEventHandler(mComplete);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mDailyFoodsAE));
			this.bcancel = new System.Windows.Forms.Button();
			this.bok = new System.Windows.Forms.Button();
			this.lmeal = new System.Windows.Forms.Label();
			this.tmeal = new System.Windows.Forms.ComboBox();
			this.trecipe = new System.Windows.Forms.ComboBox();
			this.lfoodgroup = new System.Windows.Forms.Label();
			this.tfoodgroup = new System.Windows.Forms.ComboBox();
			this.lfoodname = new System.Windows.Forms.Label();
			this.tfoodname = new System.Windows.Forms.ComboBox();
			this.lservsize = new System.Windows.Forms.Label();
			this.tservsize = new System.Windows.Forms.TextBox();
			this.lservtype = new System.Windows.Forms.Label();
			this.tservtype = new System.Windows.Forms.ComboBox();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// bcancel
			// 
			this.bcancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bcancel.Location = new System.Drawing.Point(200, 192);
			this.bcancel.Name = "bcancel";
			this.bcancel.Size = new System.Drawing.Size(75, 24);
			this.bcancel.TabIndex = 6;
			this.bcancel.Text = "Cancel";
			// 
			// bok
			// 
			this.bok.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bok.Location = new System.Drawing.Point(280, 192);
			this.bok.Name = "bok";
			this.bok.Size = new System.Drawing.Size(75, 24);
			this.bok.TabIndex = 7;
			this.bok.Text = "OK";
			// 
			// lmeal
			// 
			this.lmeal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lmeal.Location = new System.Drawing.Point(16, 16);
			this.lmeal.Name = "lmeal";
			this.lmeal.Size = new System.Drawing.Size(128, 20);
			this.lmeal.TabIndex = 21;
			this.lmeal.Text = "Meal:";
			// 
			// tmeal
			// 
			this.tmeal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tmeal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tmeal.Location = new System.Drawing.Point(152, 16);
			this.tmeal.Name = "tmeal";
			this.tmeal.Size = new System.Drawing.Size(152, 24);
			this.tmeal.TabIndex = 0;
			// 
			// trecipe
			// 
			this.trecipe.DropDownWidth = 336;
			this.trecipe.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.trecipe.Location = new System.Drawing.Point(152, 16);
			this.trecipe.Name = "trecipe";
			this.trecipe.Size = new System.Drawing.Size(224, 24);
			this.trecipe.TabIndex = 1;
			// 
			// lfoodgroup
			// 
			this.lfoodgroup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lfoodgroup.Location = new System.Drawing.Point(16, 48);
			this.lfoodgroup.Name = "lfoodgroup";
			this.lfoodgroup.Size = new System.Drawing.Size(128, 20);
			this.lfoodgroup.TabIndex = 22;
			this.lfoodgroup.Text = "Food Group:";
			// 
			// tfoodgroup
			// 
			this.tfoodgroup.DropDownWidth = 336;
			this.tfoodgroup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfoodgroup.Location = new System.Drawing.Point(152, 48);
			this.tfoodgroup.Name = "tfoodgroup";
			this.tfoodgroup.Size = new System.Drawing.Size(224, 24);
			this.tfoodgroup.TabIndex = 2;
			// 
			// lfoodname
			// 
			this.lfoodname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lfoodname.Location = new System.Drawing.Point(16, 80);
			this.lfoodname.Name = "lfoodname";
			this.lfoodname.Size = new System.Drawing.Size(128, 20);
			this.lfoodname.TabIndex = 23;
			this.lfoodname.Text = "Food Name:";
			// 
			// tfoodname
			// 
			this.tfoodname.DropDownWidth = 336;
			this.tfoodname.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfoodname.Location = new System.Drawing.Point(152, 80);
			this.tfoodname.Name = "tfoodname";
			this.tfoodname.Size = new System.Drawing.Size(224, 24);
			this.tfoodname.TabIndex = 3;
			// 
			// lservsize
			// 
			this.lservsize.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lservsize.Location = new System.Drawing.Point(16, 112);
			this.lservsize.Name = "lservsize";
			this.lservsize.Size = new System.Drawing.Size(128, 20);
			this.lservsize.TabIndex = 24;
			this.lservsize.Text = "Serving Size:";
			// 
			// tservsize
			// 
			this.tservsize.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tservsize.Location = new System.Drawing.Point(152, 112);
			this.tservsize.Name = "tservsize";
			this.tservsize.Size = new System.Drawing.Size(152, 22);
			this.tservsize.TabIndex = 4;
			this.tservsize.Text = "";
			// 
			// lservtype
			// 
			this.lservtype.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lservtype.Location = new System.Drawing.Point(16, 144);
			this.lservtype.Name = "lservtype";
			this.lservtype.Size = new System.Drawing.Size(128, 20);
			this.lservtype.TabIndex = 25;
			this.lservtype.Text = "Serving Type:";
			// 
			// tservtype
			// 
			this.tservtype.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tservtype.Location = new System.Drawing.Point(152, 144);
			this.tservtype.Name = "tservtype";
			this.tservtype.Size = new System.Drawing.Size(152, 24);
			this.tservtype.TabIndex = 5;
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(360, 192);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 26;
			this.phelp.TabStop = false;
			// 
			// mDailyFoodsAE
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 230);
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
			this.Controls.Add(this.trecipe);
			this.Controls.Add(this.tmeal);
			this.Controls.Add(this.lmeal);
			this.Controls.Add(this.bcancel);
			this.Controls.Add(this.bok);
			this.MaximumSize = new System.Drawing.Size(400, 264);
			this.MinimumSize = new System.Drawing.Size(400, 264);
			this.Name = "mDailyFoodsAE";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mDailyFoodsAE";
			this.ResumeLayout(false);

		}

		#endregion

		public string pMealType
		{
			get { return cMealType;	}
			set { cMealType = value;	}
		}

		/// <summary>
		/// The 1-based position of the meal in mData.mGetMealType(), set on OK.
		/// </summary>
		public int pMealOrder
		{
			get { return cMealOrder;	}
		}

		public string pRecipeName
		{
			get { return cRecipeName;	}
			set { cRecipeName = value;	}
		}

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

		// The nutrients of the serving entered, computed on OK.
		public double pCalories				{ get { return cNut[0];	} }
		public double pTotalFat				{ get { return cNut[1];	} }
		public double pSaturatedFat			{ get { return cNut[2];	} }
		public double pPolyUnsaturatedFat	{ get { return cNut[3];	} }
		public double pMonoUnsaturatedFat	{ get { return cNut[4];	} }
		public double pCholesterol			{ get { return cNut[5];	} }
		public double pSodium				{ get { return cNut[6];	} }
		public double pCarbohydrates		{ get { return cNut[7];	} }
		public double pFiber				{ get { return cNut[8];	} }
		public double pSugar				{ get { return cNut[9];	} }
		public double pProtien				{ get { return cNut[10];	} }

		public int pRTN
		{
			get { return cCheck;	}
		}

		public int pAE
		{
			// Any value other than the Add code gives "Edit".
			set	{ cAddEdt = (value == (int)mData.mAddEdt.Add) ? "Add" : "Edit"; }
		}

		/// <summary>
		/// 0 from Daily Foods (a meal is chosen), 1 from Recipe Foods (a recipe name is chosen).
		/// </summary>
		public int pFR
		{
			set	{ cFR = value; }
		}

		public int pCOL
		{
			set	{ cCol = value; }
		}

		private void mInit(object sender, System.EventArgs e)
		{
			cCheck = 0;

			// The dialog is shared by both callers and keeps the last use's values, so the mode
			// alone decides whether the meal or the recipe name is shown.
			tmeal.Visible = (cFR == 0);
			trecipe.Visible = (cFR != 0);
			if (cFR == 0)
			{
				lmeal.Text = "Meal:";
				tmeal.Items.Clear();
				tmeal.Items.AddRange(mData.mGetMealType());
				// The "" + turns a null meal into an empty string. A meal that is not in the list
				// gives -1, which leaves nothing selected, so OK will ask for a meal.
				tmeal.SelectedIndex = tmeal.FindStringExact("" + cMealType);
			}
			else
			{
				lmeal.Text = "Recipe Name:";
				trecipe.Items.Clear();
				trecipe.Items.AddRange(mData.mGetRecipeName());
				// The recipe box accepts free text, and mOK checks the name against the database.
				trecipe.Text = cRecipeName;
			}

			tservtype.Items.Clear();
			tservtype.Items.AddRange(mData.mGetServingType());
			tfoodgroup.Items.Clear();
			tfoodgroup.Items.AddRange(mData.mGetFoodGroup());
			// Setting the text raises TextChanged, which reloads the food names when the text
			// differs from before.
			tfoodgroup.Text = cFoodGroup;
			// Reloaded here too, since an unchanged group text raises no change event.
			mFGchange(sender, e);
			tfoodname.Text = cFoodName;
			// Set after the food name, whose change prefills them from the food list, so the
			// caller's serving is what shows.
			tservsize.Text = cServingSize.ToString();
			tservtype.Text = cServingType;

			if (cFR == 0)
			{
				Text = cAddEdt + " a Daily Food";
				// Every warning in mOK uses this caption.
				cErrMsgT = cAddEdt + " Daily Food Check";
			}
			else
			{
				Text = cAddEdt + " a Recipe Food";
				cErrMsgT = cAddEdt + " Recipe Food Check";
			}
			bok.Text = cAddEdt;
		}

		private void mHelp(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Arrow;
			// The shared help window is given this dialog's help id before it is shown again.
			mFoodDB.help.pHelpId = 3;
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

		// Reloads the food names whenever the group text changes.
		private void mFGchange(object sender, System.EventArgs e)
		{
			tfoodname.Items.Clear();
			// The query matches the whole group name, so a group that is partly typed or unknown
			// gives an empty name list.
			tfoodname.Items.AddRange(mData.mGetFoodName(tfoodgroup.Text));
		}

		// A food picked from the list brings its listed serving size and type.
		private void mFNvalue(object sender, System.EventArgs e)
		{
			// The index is -1 when the name was typed and matches no item, or when the list has
			// just been cleared.
			if (tfoodname.SelectedIndex < 0)
			{
				return;
			}
			// The item is read rather than Text, because during completion Text can still hold
			// only the typed prefix.
			DataRow xr = mGetFood(tfoodgroup.Text, tfoodname.Items[tfoodname.SelectedIndex].ToString());
			if (xr != null)
			{
				// This replaces any serving the user typed with the food's listed serving.
				tservsize.Text = xr["ServingSize"].ToString();
				tservtype.Text = xr["ServingType"].ToString();
			}
		}

		// Prefix auto-complete for the typed combo boxes, as in the food list and recipe screens.
		private void mComplete(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Backspace, Tab, Enter, Shift and Control are let through without completing.
			if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
			{
				return;
			}
			ComboBox box = (ComboBox)sender;
			string txt = box.Text;
			int txt_len = txt.Length;
			// FindString returns the first item that starts with the text, ignoring case. For
			// example, typing "Ap" with the items "Apple" and "Apricot" selects Apple and
			// highlights "ple" (start 2, length 3), so the next key typed replaces the guess.
			int txt_found = box.FindString(txt);
			if (txt_found >= 0)
			{
				box.SelectedIndex = txt_found;
				box.Select(txt_len, box.Items[txt_found].ToString().Length - txt_len);
			}
			else
			{
				// With no match the caret goes to the end and nothing is highlighted.
				box.Select(txt_len, 0);
			}
		}

		// The food list row of a group and name, or null.
		private DataRow mGetFood(string foodGroup, string foodName)
		{
			// Only the table name is joined into the SQL. The values go in as ? parameters, which
			// OleDb binds by position, so the order of the Add calls must follow the order of the
			// placeholders.
			string sql = "SELECT * FROM [" + mData.ctFoods + "] WHERE (([FoodGroup]=?) AND ([FoodName]=?))";
			OleDbDataAdapter xda = new OleDbDataAdapter(sql, new OleDbConnection(mData.cCN));
			xda.SelectCommand.Parameters.Add("parm1", OleDbType.Char).Value = foodGroup;
			xda.SelectCommand.Parameters.Add("parm2", OleDbType.Char).Value = foodName;
			DataTable xdt = new DataTable();
			try
			{
				xda.Fill(xdt);
			}
			catch (Exception e)
			{
				// After an error the table stays empty, so the method returns null.
				mData.mErrorMsg((int)mData.mError.Error, e.Message, "mDailyFoodsAE-mGetFood");
			}
			return (xdt.Rows.Count > 0) ? xdt.Rows[0] : null;
		}

		/// <summary>
		/// There is one message for each check in mOK, in the order the checks run.
		/// </summary>
		private string cErrMsg1 = "Please select a meal.";
		private string cErrMsg2 = "Invalid recipe name.  Please re-enter.";
		private string cErrMsg3 = "Invalid food group.  Please re-enter.";
		private string cErrMsg4 = "Invalid food name.  Please re-enter.";
		private string cErrMsg5 = "Please enter a serving size greater than 0.";
		private string cErrMsg6 = "Invalid serving type.  Please re-enter.";
		private string cErrMsg7 = "This serving type cannot be converted to the food's listed serving.  Please re-enter.";
		private string cErrMsgT;

		private void mOK(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			string recipeName = trecipe.Text;
			string foodGroup  = tfoodgroup.Text;
			string foodName   = tfoodname.Text;
			string servSize   = tservsize.Text;
			string servType   = tservtype.Text;

			// Checks run in field order and stop at the first failure: one message, focus moved to
			// that field, then return.
			if (cFR == 0 && tmeal.SelectedIndex < 0)
			{
				mData.mErrorMsg((int)mData.mError.Warning, cErrMsg1, cErrMsgT);
				tmeal.Focus();
				return;
			}
			// The mCheck methods return the stored spelling, or "" when nothing matches, so a
			// length of 0 means not found.
			if (cFR != 0 && mData.mCheckRecipeName(recipeName).Length == 0)
			{
				mData.mErrorMsg((int)mData.mError.Warning, cErrMsg2, cErrMsgT);
				trecipe.Focus();
				trecipe.SelectAll();
				return;
			}
			if (mData.mCheckFoodGroup(foodGroup).Length == 0)
			{
				mData.mErrorMsg((int)mData.mError.Warning, cErrMsg3, cErrMsgT);
				tfoodgroup.Focus();
				tfoodgroup.SelectAll();
				return;
			}
			if (mData.mCheckFoodName(foodGroup, foodName).Length == 0)
			{
				mData.mErrorMsg((int)mData.mError.Warning, cErrMsg4, cErrMsgT);
				tfoodname.Focus();
				tfoodname.SelectAll();
				return;
			}
			// The pattern allows no sign, so negative input fails here. Values such as "0" pass
			// the pattern but fail the test for greater than 0. ".5" passes, while "5." fails. The
			// || stops double.Parse from seeing text the pattern rejected.
			if (!mData.mIsDecimalNumber(servSize) || double.Parse(servSize) <= 0)
			{
				mData.mErrorMsg((int)mData.mError.Warning, cErrMsg5, cErrMsgT);
				tservsize.Focus();
				tservsize.SelectAll();
				return;
			}
			// The type must equal a list entry exactly, ignoring case; a prefix is not enough.
			if (tservtype.FindStringExact(servType) < 0)
			{
				mData.mErrorMsg((int)mData.mError.Warning, cErrMsg6, cErrMsgT);
				tservtype.Focus();
				tservtype.SelectAll();
				return;
			}

			// The list row holds the nutrients of its own serving. The ratio scales them to the
			// serving entered: directly for the same type, otherwise through the teaspoon factors
			// of both types. It stays 0 when no conversion is possible.
			double vss = double.Parse(servSize);
			double vratio = 0;
			DataRow xr = mGetFood(foodGroup, foodName);
			if (xr != null)
			{
				double lss = Convert.ToDouble(xr["ServingSize"]);
				string lst = xr["ServingType"].ToString();
				// The comparison ignores case, so "Cup" and "cup" scale directly. For example, a
				// food listed at 100 grams entered as 150 grams gives a ratio of 1.5.
				if (string.Compare(servType, lst, true) == 0)
				{
					if (lss > 0)
						vratio = vss / lss;
				}
				else
				{
					// For example, a food listed as 1 cup entered as 2 tablespoons, with factors
					// of 48 and 3, gives 2*3/(1*48) = 0.125. When either type has a factor of 0,
					// the ratio stays or becomes 0.
					double lf = mData.mGetServingFactor(lst);
					if (lss * lf > 0)
						vratio = (vss * mData.mGetServingFactor(servType)) / (lss * lf);
				}
			}
			// This also catches a food row that was not found, because the ratio then keeps its
			// starting value of 0.
			if (vratio <= 0)
			{
				mData.mErrorMsg((int)mData.mError.Warning, cErrMsg7, cErrMsgT);
				tservtype.Focus();
				tservtype.SelectAll();
				return;
			}

			// Values are copied back only after every check passes.
			if (cFR == 0)
			{
				cMealType  = tmeal.Text;
				// pMealOrder is set only here, as the 1-based position in the meal list.
				cMealOrder = tmeal.SelectedIndex + 1;
			}
			else
			{
				cRecipeName = recipeName;
			}
			cFoodGroup   = foodGroup;
			cFoodName    = foodName;
			cServingSize = vss;
			cServingType = servType;
			for (int i = 0; i < cNut.Length; i++)
			{
				// xr is known to be non-null here, because a ratio above 0 can only come from a
				// found row. Each nutrient is the listed value times the ratio.
				cNut[i] = Convert.ToDouble(xr[cNutCol[i]]) * vratio;
			}

			// The code is set before Hide, so the caller reads it along with the values once the
			// dialog is gone.
			cCheck = (int)mData.mDialogResult.OK;
			Hide();
		}

		private void mCancel(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			cCheck = (int)mData.mDialogResult.Cancel;
			Hide();
		}

		private void mSetFocus(object sender, System.EventArgs e)
		{
			// cCol is the clicked grid column. Daily Foods columns 6-9 and Recipe Foods columns 3-6
			// both map to 1-4 (group, name, size, type); anything else, the meal or recipe column
			// included, goes to the first field.
			switch (cCol - ((cFR == 0) ? 5 : 2))
			{
				case 1:
					tfoodgroup.Focus();
					tfoodgroup.SelectAll();
					break;

				case 2:
					tfoodname.Focus();
					tfoodname.SelectAll();
					break;

				case 3:
					tservsize.Focus();
					tservsize.SelectAll();
					break;

				case 4:
					tservtype.Focus();
					tservtype.SelectAll();
					break;

				default:
					if (cFR == 0)
					{
						tmeal.Focus();
					}
					else
					{
						trecipe.Focus();
						trecipe.SelectAll();
					}
					break;
			}
		}
	}
}
