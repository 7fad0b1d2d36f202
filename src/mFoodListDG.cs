/*
 * Shows the rows of a food table in a read-only grid, filtered by a food group and food name held
 * in mData, and lets the user add, edit, delete and duplicate rows before writing them back
 * through an OLE DB adapter. On Load, mInit calls mGetData, which builds a parameterized SELECT,
 * fills a DataSet, and binds a sorted DataView styled with numeric formats. The button handlers
 * change rows through that view, opening its Allow flags only for the moment of the change, and
 * count changes in xDirty. Select and Done write changes through mSetData, whose adapter commands
 * replay the row states, and then release everything in mCloseData; Select reloads afterwards.
 * cBtn records the last button pressed so that each activation returns focus to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace FoodDB
{
	/// <summary>
	/// Summary description for FoodList.
	/// </summary>
	public class mFoodListDG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bedit;
		private System.Windows.Forms.Button badd;
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.Button bdelete;
		private System.Windows.Forms.Button bselect;
		private System.Windows.Forms.Button bduplicate;
		/// <summary>
		/// Read-only grid bound to dv; its current row number is the index every handler uses to
		/// find the row in dv.
		/// </summary>
		private System.Windows.Forms.DataGrid tfooddg;
        private PictureBox phelp;
		/// <summary>
		/// Data objects are created in mGetData and disposed and set to null in mCloseData, so they
		/// exist only between those two calls.
		/// </summary>
		private System.Data.OleDb.OleDbConnection cn;
		private System.Data.OleDb.OleDbDataAdapter da;
		private System.Data.DataSet ds;
		private System.Data.DataTable dt;
		private System.Data.DataView dv;
		/// <summary>
		/// Row being added or edited; kept as a field so it can be filled after the add/edit dialog
		/// returns.
		/// </summary>
		private System.Data.DataRowView rv;
		/// <summary>
		/// Source row and new copy used by mDuplicate.
		/// </summary>
		private System.Data.DataRowView rv1;
		private System.Data.DataRowView rv2;
		/// <summary>
		/// Row read only for the UserId ownership check before an edit or delete.
		/// </summary>
		private System.Data.DataRowView rv3;
		/// <summary>
		/// Grid style created per load; mCloseData must remove it before the next load adds another
		/// with the same mapping name.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle ts;
		/// <summary>
		/// Filter values copied from mData at each load; an empty string means no filter on that
		/// column.
		/// </summary>
		private string fg;
		private string fn;
		/// <summary>
		/// WHERE fragments; wh1 is for the group and wh2 for the name, and their emptiness also
		/// decides which query parameters are added.
		/// </summary>
		private string wh1;
		private string wh2;
		private string wh;
		/// <summary>
		/// Last button pressed, from 1 for Select to 5 for Duplicate; any other value makes
		/// mSetFocus choose Done.
		/// </summary>
		private int cBtn;
		/// <summary>
		/// Count of unsaved row changes since the last load or save; only mSelect reads it, to skip
		/// a save when it is zero.
		/// </summary>
		private int xDirty;
		/// <summary>
		/// Titles and texts for the refusal messages; e0 and e5 are passed as titles, the others as
		/// messages.
		/// </summary>
		private string e0="Food List Check";
		private string e1="A user with 'Guest' security cannot Add a food";
		private string e2="A user with 'Guest' security cannot Edit a food";
		private string e3="A user with 'Guest' security cannot Delete a food";
		private string e4="A user with 'Guest' security cannot Duplicate a food";
		private string e5="Security Check";
		private string e6="Cannot edit a food that is not your own.";
		private string e7="Cannot delete a food that is not your own.";
		private System.ComponentModel.Container components = null;

		/// <summary>
		///  contructor
		/// </summary>
  
		public mFoodListDG()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Handlers are attached after InitializeComponent because the controls do not exist
			// until it has run.
			this.Load +=new EventHandler(mInit);
			// Activated fires each time the form regains activation, including after the modal
			// dialogs opened from the buttons close, so focus returns to the last button pressed.
			this.Activated +=new EventHandler(mSetFocus);
			bselect.Click +=new EventHandler(mSelect);
			badd.Click +=new EventHandler(mAdd);
			bedit.Click +=new EventHandler(mEdit);
			bdelete.Click +=new EventHandler(mDelete);
			bduplicate.Click +=new EventHandler(mDuplicate);
			bdone.Click +=new EventHandler(mDone);
			phelp.Click +=new EventHandler(mHelp);
			phelp.MouseEnter +=new EventHandler(mMEHelp);
			phelp.MouseLeave +=new EventHandler(mMLHelp);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
    
		protected override void Dispose(bool disposing )
		{
			// Only the designer container is released here; the data objects and grid style are
			// released by mCloseData.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mFoodListDG));
			this.bedit = new System.Windows.Forms.Button();
			this.badd = new System.Windows.Forms.Button();
			this.bdone = new System.Windows.Forms.Button();
			this.bdelete = new System.Windows.Forms.Button();
			this.tfooddg = new System.Windows.Forms.DataGrid();
			this.bselect = new System.Windows.Forms.Button();
			this.bduplicate = new System.Windows.Forms.Button();
			this.phelp = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.tfooddg)).BeginInit();
			this.SuspendLayout();
			// 
			// bedit
			// 
			this.bedit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bedit.Location = new System.Drawing.Point(624, 624);
			this.bedit.Name = "bedit";
			this.bedit.Size = new System.Drawing.Size(75, 24);
			this.bedit.TabIndex = 3;
			this.bedit.Text = "Edit";
			// 
			// badd
			// 
			this.badd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.badd.Location = new System.Drawing.Point(544, 624);
			this.badd.Name = "badd";
			this.badd.Size = new System.Drawing.Size(75, 24);
			this.badd.TabIndex = 2;
			this.badd.Text = "Add";
			// 
			// bdone
			// 
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(864, 624);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 6;
			this.bdone.Text = "Done";
			// 
			// bdelete
			// 
			this.bdelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdelete.Location = new System.Drawing.Point(704, 624);
			this.bdelete.Name = "bdelete";
			this.bdelete.Size = new System.Drawing.Size(75, 24);
			this.bdelete.TabIndex = 4;
			this.bdelete.Text = "Delete";
			// 
			// tfooddg
			// 
			this.tfooddg.CaptionFont = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfooddg.DataMember = "";
			this.tfooddg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfooddg.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfooddg.HeaderForeColor = System.Drawing.Color.Blue;
			this.tfooddg.Location = new System.Drawing.Point(8, 8);
			this.tfooddg.Name = "tfooddg";
			this.tfooddg.Size = new System.Drawing.Size(960, 600);
			this.tfooddg.TabIndex = 0;
			this.tfooddg.TabStop = false;
			// 
			// bselect
			// 
			this.bselect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bselect.Location = new System.Drawing.Point(464, 624);
			this.bselect.Name = "bselect";
			this.bselect.Size = new System.Drawing.Size(75, 24);
			this.bselect.TabIndex = 1;
			this.bselect.Text = "Select";
			// 
			// bduplicate
			// 
			this.bduplicate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bduplicate.Location = new System.Drawing.Point(784, 624);
			this.bduplicate.Name = "bduplicate";
			this.bduplicate.Size = new System.Drawing.Size(75, 24);
			this.bduplicate.TabIndex = 5;
			this.bduplicate.Text = "Duplicate";
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(944, 624);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 26;
			this.phelp.TabStop = false;
			// 
			// mFoodListDG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(976, 662);
			this.ControlBox = false;
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.bduplicate);
			this.Controls.Add(this.bselect);
			this.Controls.Add(this.bedit);
			this.Controls.Add(this.badd);
			this.Controls.Add(this.bdone);
			this.Controls.Add(this.bdelete);
			this.Controls.Add(this.tfooddg);
			this.MaximumSize = new System.Drawing.Size(984, 696);
			this.MinimumSize = new System.Drawing.Size(984, 696);
			this.Name = "mFoodListDG";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mFoodListDG";
			((System.ComponentModel.ISupportInitialize)(this.tfooddg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initalize form
		/// </summary>

		private void mInit(Object sender, EventArgs e)
		{
			// The designer sets a placeholder title; it is replaced at load and again with the row
			// count by mGetData.
			this.Text="List of Foods";
			tfooddg.CaptionText ="List of Foods";
			tfooddg.CaptionVisible =false;

			// Starts with no pending changes, so a first Select does not attempt a save.
			xDirty=0;		
			this.mGetData();
			// Any value above 5 falls to the default case of mSetFocus, putting focus on Done when
			// the form first activates.
			cBtn=6;
		}

		/// <summary>
		/// Help Events
		/// </summary>

		private void mHelp(Object sender, EventArgs e)
		{
			// Resets the hand cursor set by mMEHelp, since the click opens another window.
			this.Cursor =Cursors.Arrow;
			mFoodDB.help.pHelpId=7;
			// Hides before showing so a help window that is already open is shown again after the
			// new help id has been set.
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}
		private void mMEHelp(Object sender, EventArgs e)
		{
			// Hand cursor while over the help picture marks it as clickable; mMLHelp restores the
			// arrow.
			this.Cursor =Cursors.Hand;
		}
		private void mMLHelp(Object sender, EventArgs e)
		{
			this.Cursor =Cursors.Arrow;
		}

		/// <summary>
		/// Get the food database 
		/// </summary>

		private void mGetData()
		{
			string sql;
			string numberFormat;
			int textWidth;
			int numberWidth;
			DataGridTextBoxColumn ts1;
			DataGridTextBoxColumn ts2;
			DataGridTextBoxColumn ts3;
			DataGridTextBoxColumn ts4;
			DataGridTextBoxColumn ts5;
			DataGridTextBoxColumn ts6;
			DataGridTextBoxColumn ts7;
			DataGridTextBoxColumn ts8;
			DataGridTextBoxColumn ts9;
			DataGridTextBoxColumn ts10;
			DataGridTextBoxColumn ts11;
			DataGridTextBoxColumn ts12;

			// Refreshes the current user's group and name filter in mData before they are read
			// below.
			mData.mGetUserFgFn();
			
			fg=mData.dbFoodGroup;
			fn=mData.dbFoodName;

			// An empty filter adds no condition; a non-empty one is matched with LIKE, so any
			// wildcards the value contains apply.
			if (fg.Length ==0)
			{
				wh1="";
			}
			else
			{
				wh1="([FoodGroup] LIKE ?)";
			}

			if (fn.Length ==0)
			{
				wh2="";
			}
			else
			{
				wh2="([FoodName] LIKE ?)";
			}

			// Combines the fragments; e.g. fg="Dairy" and fn="" gives " WHERE (([FoodGroup] LIKE
			// ?))", and both set gives " WHERE (([FoodGroup] LIKE ?) AND ([FoodName] LIKE ?))".
			if(wh1.Length ==0)
			{
				if(wh2.Length ==0)
				{
					wh="";
				}
				else
				{
					wh=" WHERE ("+wh2+")";
				}
			}
			else if(wh2.Length ==0)
			{
				wh=" WHERE ("+wh1+")";
			}
			else
			{
				wh=" WHERE ("+wh1+" AND "+wh2+")";
			}

			// A new connection for each load; Fill and Update open and close it themselves.
			cn =new OleDbConnection(mData.cCN);
			sql ="SELECT [UserId], [FoodGroup], [FoodName], [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein] "
				+"FROM [" + mData.ctFoods + "]" +wh;
			da =new OleDbDataAdapter(sql,cn);
			// OLE DB matches ? markers by position, so the group value must be added before the
			// name value, as in wh; each parameter is added only when its fragment exists.
			if (wh1.Length > 0)
				da.SelectCommand.Parameters.AddWithValue("pFoodGroup", fg);
			if (wh2.Length > 0)
				da.SelectCommand.Parameters.AddWithValue("pFoodName", fn);
			ds =new DataSet();
			try
			{
				// If the fill fails the error is shown and the table does not exist, so the
				// screen closes.
				da.Fill(ds,mData.ctFoods);
			}
			catch (Exception e)
			{
				mData.mErrorMsg((int)mData.mError.Error,e.Message,"mFoodListDG");
			}
			catch
			{
				mData.mErrorMsg((int)mData.mError.Error,"undefined error","mFoodListDG");
			}
			// The table exists only if Fill succeeded, so a null here follows a failed load that
			// has already been reported.
			dt =ds.Tables[mData.ctFoods];
			if (dt==null)
			{
				this.Close();
				return;
			}
			dv =new DataView(dt);
			// The view starts fully read-only; each handler turns on just the permission it needs
			// and turns it off again.
			dv.AllowDelete =false;
			dv.AllowEdit  =false;
			dv.AllowNew   =false;
			// Sorting by group and then name also places added and duplicated rows among the
			// others once their edit ends.
			dv.Sort       ="FoodGroup, FoodName";
			tfooddg.SetDataBinding(dv, null);
			// One decimal with thousands separators; e.g. 1234.56 is shown as 1,234.6.
			numberFormat ="#,##0.0";
			textWidth=75;
			numberWidth=70;
			// The mapping name matches the table filled above, so the grid applies this style to
			// the bound view and creates its column styles from the table's columns; the lookups
			// by column name below depend on that.
			ts =new DataGridTableStyle();
			ts.MappingName =mData.ctFoods;
			tfooddg.TableStyles.Add(ts);
			// A width of zero hides UserId while keeping it in each row for the ownership checks
			// in mEdit and mDelete.
			tfooddg.TableStyles[0].GridColumnStyles["UserId"].Width =0;
			tfooddg.TableStyles[0].GridColumnStyles["FoodName"].Width =200;
			tfooddg.TableStyles[0].GridColumnStyles["FoodGroup"].Width =textWidth;
			tfooddg.TableStyles[0].GridColumnStyles["ServingSize"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["ServingType"].Width =textWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Calories"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["TotalFat"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Sodium"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Fiber"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Sugar"].Width =numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Protein"].Width =numberWidth;
			// Each numeric column is cast to a text box column so that its format and right
			// alignment can be set.
			ts1 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["ServingSize"];
			ts1.Format =numberFormat; ts1.Alignment =HorizontalAlignment.Right;
			ts2 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Calories"];
			ts2.Format =numberFormat; ts2.Alignment =HorizontalAlignment.Right;
			ts3 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["TotalFat"];
			ts3.Format =numberFormat; ts3.Alignment =HorizontalAlignment.Right;
			ts4 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"  ];
			ts4.Format =numberFormat; ts4.Alignment =HorizontalAlignment.Right;
			ts5 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"];
			ts5.Format =numberFormat; ts5.Alignment =HorizontalAlignment.Right;
			ts6 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"];
			ts6.Format =numberFormat; ts6.Alignment =HorizontalAlignment.Right;
			ts7 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"];
			ts7.Format =numberFormat; ts7.Alignment =HorizontalAlignment.Right;
			ts8 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sodium"];
			ts8.Format =numberFormat; ts8.Alignment =HorizontalAlignment.Right;
			ts9 =(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"];
			ts9.Format =numberFormat; ts9.Alignment =HorizontalAlignment.Right;
			ts10=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Fiber"];
			ts10.Format=numberFormat; ts10.Alignment=HorizontalAlignment.Right;
			ts11=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sugar"];
			ts11.Format=numberFormat; ts11.Alignment=HorizontalAlignment.Right;
			ts12=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Protein"];
			ts12.Format=numberFormat; ts12.Alignment=HorizontalAlignment.Right;

			// These header settings on the table style apply to the bound table, replacing the
			// header font and blue colour the designer set on the grid.
			tfooddg.TableStyles[0].HeaderFont =new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
			tfooddg.TableStyles[0].HeaderForeColor =System.Drawing.Color.Navy;


			// Shows the view's row count, e.g. "List of Foods  (count=42)".
			this.Text="List of Foods  (count="+dv.Count+")";
		}

		/// <summary>
		/// Update the database with any edits
		/// </summary>

		private void mSetData()
		{
			// Commands are rebuilt on each save against the current connection, since mCloseData
			// disposes the connection and adapter after every save.
			da.UpdateCommand =mUpdateCmd();
			da.InsertCommand =mInsertCmd();
			da.DeleteCommand =mDeleteCmd();
			try
			{
				// Update walks the rows by state: Added rows use the insert command, Modified rows
				// the update command and Deleted rows the delete command. If an update or delete
				// matches no row, the adapter raises a concurrency exception, which is shown here
				// like any other error.
				da.Update(dt);
			}
			catch (Exception e)
			{
				mData.mErrorMsg((int)mData.mError.Error,e.Message,"mFoodListDG");
			}
			catch
			{
				mData.mErrorMsg((int)mData.mError.Error,"undefined error","mFoodListDG");
			}
		}

		/// <summary>
		/// Close the database
		/// </summary>

		private void mCloseData()
		{
			// The style is removed from the grid before disposal so that the next mGetData can add
			// a new style with the same mapping name.
			tfooddg.TableStyles.Remove(ts);
			ts.Dispose();
			ts=null;
			rv=null;
			rv1=null;
			rv2=null;
			dv.Dispose();dv=null;
			// Clearing the table discards unsaved changes, so callers save first when changes must
			// be kept.
			dt.Clear();
			dt.Dispose();dt=null;
			ds.Clear();
			ds.Dispose();ds=null;
			da.Dispose();da=null;
			cn.Dispose();cn=null;
		}

		/// <summary>
		/// Select button handler
		/// </summary>
  
		private void mSelect(object sender, System.EventArgs e)
		{
            mFoodDB.help.Hide();
			// Recorded before the dialog so that focus returns to Select when the form is
			// activated again.
			cBtn=1;
			// Pending changes are written before mCloseData discards the table; a save is skipped
			// when nothing changed.
			if (xDirty > 0)
				this.mSetData();
			xDirty=0;
			mCloseData();
			this.Text="List of Foods";
			// The modal filter dialog can change the group and name in mData, which the reload
			// below reads.
			mFoodDB.foodlistselect.ShowDialog(this);
			// Reloads with the new filter, rebuilding the connection, view and grid style released
			// above.
			this.mGetData();
		}

		/// <summary>
		/// Add button handler
		/// </summary>

		private void mAdd(object sender, System.EventArgs e)
		{
            mFoodDB.help.Hide();
            cBtn = 2;
			// Guest users are refused with e1 and no row is added.
			if (mData.dbUserSec !=mData.csGuest) 
			{
				// Fills the shared add/edit dialog with defaults: group and name derived from the
				// current filter through mData, and zero for each number.
				mFoodDB.foodlistae.pAE  =(int)mData.mAddEdt.Add;
				mFoodDB.foodlistae.pCOL =0; //Not used
				mFoodDB.foodlistae.pFoodGroup     =mData.mCheckFoodGroup(mData.dbFoodGroup);
				mFoodDB.foodlistae.pFoodName      =mData.mCheckFoodName(mData.dbFoodGroup,mData.dbFoodName);
				mFoodDB.foodlistae.pServingSize   =0;
				mFoodDB.foodlistae.pServingType   ="";
				mFoodDB.foodlistae.pCalories      =0;
				mFoodDB.foodlistae.pTotalFat      =0;
				mFoodDB.foodlistae.pSaturatedFat  =0;
				mFoodDB.foodlistae.pPolyUnsaturatedFat =0;
				mFoodDB.foodlistae.pMonoUnsaturatedFat =0;
				mFoodDB.foodlistae.pCholesterol   =0;
				mFoodDB.foodlistae.pSodium        =0;
				mFoodDB.foodlistae.pCarbohydrates =0;
				mFoodDB.foodlistae.pFiber         =0;
				mFoodDB.foodlistae.pSugar         =0;
				mFoodDB.foodlistae.pProtien       =0;
				mFoodDB.foodlistae.ShowDialog(this);
				// The row is only added when the dialog returns OK; any other value leaves the data
				// unchanged.
				if (mFoodDB.foodlistae.pRTN == (int)mData.mDialogResult.OK)
				{
					// Both flags are needed: AddNew requires AllowNew, and setting values on the
					// new row requires AllowEdit.
					dv.AllowNew  =true;
					dv.AllowEdit =true;
					rv=dv.AddNew();
					rv.BeginEdit();
					// The new row belongs to the current user, which later allows that user to
					// edit or delete it.
					rv["UserId"]               =mData.dbUserId;
					rv["FoodGroup"]            =mFoodDB.foodlistae.pFoodGroup;
					rv["FoodName"]             =mFoodDB.foodlistae.pFoodName;
					rv["ServingSize"]          =mFoodDB.foodlistae.pServingSize;
					rv["ServingType"]          =mFoodDB.foodlistae.pServingType;
					rv["Calories"]             =mFoodDB.foodlistae.pCalories;
					rv["TotalFat"]             =mFoodDB.foodlistae.pTotalFat;
					rv["SaturatedFat"]         =mFoodDB.foodlistae.pSaturatedFat;
					rv["PolyUnsaturatedFat"]   =mFoodDB.foodlistae.pPolyUnsaturatedFat;
					rv["MonoUnsaturatedFat"]   =mFoodDB.foodlistae.pMonoUnsaturatedFat;
					rv["Cholesterol"]          =mFoodDB.foodlistae.pCholesterol;
					rv["Sodium"]               =mFoodDB.foodlistae.pSodium;
					rv["Carbohydrates"]        =mFoodDB.foodlistae.pCarbohydrates;
					rv["Fiber"]                =mFoodDB.foodlistae.pFiber;
					rv["Sugar"]                =mFoodDB.foodlistae.pSugar;
					rv["Protein"]              =mFoodDB.foodlistae.pProtien;
					// Ending the edit commits the row to the table with Added state, so the next
					// save inserts it.
					rv.EndEdit();
					// Rebinding refreshes the grid with the changed view.
					tfooddg.SetDataBinding(dv, null);
					dv.AllowEdit  =false;
					dv.AllowNew   =false;
					xDirty+=1;
				}
			}
			else
			{
				mData.mErrorMsg((int)mData.mError.Error, e1, e0);
			}
			// The title is refreshed on every path, including a refusal or a cancelled dialog.
			this.Text="List of Foods  (count="+dv.Count+")";
		}

		/// <summary>
		/// Edit button handler
		/// </summary>

		private void mEdit(object sender, System.EventArgs e)
		{
            mFoodDB.help.Hide();
            cBtn = 3;
			// Guest users are refused with e2.
			if (mData.dbUserSec !=mData.csGuest) 
			{
				// With no rows the current cell refers to no row, so the edit does nothing.
				if ((dv.Count > 0))
				{
					rv3=dv[tfooddg.CurrentCell.RowNumber];
					// Only rows whose UserId text equals the current user's id can be edited;
					// other rows give e6.
					if (rv3["UserId"].ToString()==mData.dbUserId)
					{
						rv =dv[tfooddg.CurrentCell.RowNumber];
						mFoodDB.foodlistae.pAE    =(int)mData.mAddEdt.Edit;
						// The current column is passed along with the row values.
						mFoodDB.foodlistae.pCOL   =tfooddg.CurrentCell.ColumnNumber;
						mFoodDB.foodlistae.pFoodGroup      =rv["FoodGroup"].ToString();
						mFoodDB.foodlistae.pFoodName       =rv["FoodName"].ToString();
						// Numeric columns are passed to the dialog by parsing their text as
						// Double.
						mFoodDB.foodlistae.pServingSize    =System.Double.Parse(rv["ServingSize"].ToString());
						mFoodDB.foodlistae.pServingType    =rv["ServingType"].ToString();
						mFoodDB.foodlistae.pCalories       =System.Double.Parse(rv["Calories"].ToString());
						mFoodDB.foodlistae.pTotalFat       =System.Double.Parse(rv["TotalFat"].ToString());
						mFoodDB.foodlistae.pSaturatedFat   =System.Double.Parse(rv["SaturatedFat"].ToString());
						mFoodDB.foodlistae.pPolyUnsaturatedFat=System.Double.Parse(rv["PolyUnsaturatedFat"].ToString());
						mFoodDB.foodlistae.pMonoUnsaturatedFat=System.Double.Parse(rv["MonoUnsaturatedFat"].ToString());
						mFoodDB.foodlistae.pCholesterol    =System.Double.Parse(rv["Cholesterol"].ToString());
						mFoodDB.foodlistae.pSodium         =System.Double.Parse(rv["Sodium"].ToString());
						mFoodDB.foodlistae.pCarbohydrates  =System.Double.Parse(rv["Carbohydrates"].ToString());
						mFoodDB.foodlistae.pFiber          =System.Double.Parse(rv["Fiber"].ToString());
						mFoodDB.foodlistae.pSugar          =System.Double.Parse(rv["Sugar"].ToString());
						mFoodDB.foodlistae.pProtien        =System.Double.Parse(rv["Protein"].ToString());
        
						mFoodDB.foodlistae.ShowDialog(this);
                
						// A result other than OK leaves the row unchanged.
						if (mFoodDB.foodlistae.pRTN == (int)mData.mDialogResult.OK)
						{
							dv.AllowEdit =true;
							// The row becomes Modified; its Original version keeps the loaded
							// values, which the update command's WHERE clause uses to find the
							// stored row. UserId is not changed, so ownership is kept.
							rv.BeginEdit();
							rv["FoodGroup"]            =mFoodDB.foodlistae.pFoodGroup;
							rv["FoodName"]             =mFoodDB.foodlistae.pFoodName;
							rv["ServingSize"]          =mFoodDB.foodlistae.pServingSize;
							rv["ServingType"]          =mFoodDB.foodlistae.pServingType;
							rv["Calories"]             =mFoodDB.foodlistae.pCalories;
							rv["TotalFat"]             =mFoodDB.foodlistae.pTotalFat;
							rv["SaturatedFat"]         =mFoodDB.foodlistae.pSaturatedFat;
							rv["PolyUnsaturatedFat"]   =mFoodDB.foodlistae.pPolyUnsaturatedFat;
							rv["MonoUnsaturatedFat"]   =mFoodDB.foodlistae.pMonoUnsaturatedFat;
							rv["Cholesterol"]          =mFoodDB.foodlistae.pCholesterol;
							rv["Sodium"]               =mFoodDB.foodlistae.pSodium;
							rv["Carbohydrates"]        =mFoodDB.foodlistae.pCarbohydrates;
							rv["Fiber"]                =mFoodDB.foodlistae.pFiber;
							rv["Sugar"]                =mFoodDB.foodlistae.pSugar;
							rv["Protein"]              =mFoodDB.foodlistae.pProtien;
							rv.EndEdit();
							tfooddg.SetDataBinding(dv, null);
							dv.AllowEdit  =false;
							xDirty+=1;
						}
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e6, e5);
					}
				}
			}
			else
			{
				mData.mErrorMsg((int)mData.mError.Error, e2, e0);
			}
			this.Text="List of Foods  (count="+dv.Count+")";
  
		}

		/// <summary>
		/// Delete button handler
		/// </summary>

		private void mDelete(object sender, System.EventArgs e)
		{
            mFoodDB.help.Hide();
            cBtn = 4;
			// Guest users are refused with e3.
			if (mData.dbUserSec !=mData.csGuest) 
			{
				if ((dv.Count > 0))
				{
					rv3=dv[tfooddg.CurrentCell.RowNumber];
					// As in mEdit, only the current user's own rows can be deleted; other rows
					// give e7.
					if (rv3["UserId"].ToString()==mData.dbUserId)
					{
						dv.AllowDelete =true;
						// The grid is bound to dv, so the grid row number indexes the same row in
						// sort order. A loaded row is marked Deleted and removed at the next save,
						// while a row added since the last load is removed at once; either way the
						// view's count drops.
						dv.Delete(tfooddg.CurrentCell.RowNumber);
						tfooddg.SetDataBinding(dv, null);
						dv.AllowDelete =false;
						xDirty+=1;
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e7, e5);
					}
				}
			}
			else
			{
				mData.mErrorMsg((int)mData.mError.Error, e3, e0);
			}
            this.Text = "List of Foods  (count=" + dv.Count + ")";
		}

		/// <summary>
		/// Duplicate button handler
		/// </summary>

		private void mDuplicate(object sender, System.EventArgs e)
		{
            mFoodDB.help.Hide();
            cBtn = 5;
			// Guest users are refused with e4; no ownership check applies, so any listed row can
			// be copied.
			if (mData.dbUserSec !=mData.csGuest) 
			{
				if ((dv.Count > 0))
				{
					dv.AllowNew =true;
					dv.AllowEdit=true;
					// The source row is taken from the current cell before AddNew adds the new
					// row.
					rv1 =dv[tfooddg.CurrentCell.RowNumber];
					rv2=dv.AddNew();
					rv2.BeginEdit();
					// The copy belongs to the current user, so that user can edit or delete it
					// afterwards.
					rv2["UserId"]               =mData.dbUserId;
					rv2["FoodGroup"]            =rv1["FoodGroup"];
					// Appends " Dup" to the name, e.g. "Milk" becomes "Milk Dup".
					rv2["FoodName"]             ="" + rv1["FoodName"] + " Dup";
					rv2["ServingSize"]          =rv1["ServingSize"];
					rv2["ServingType"]          =rv1["ServingType"];
					rv2["Calories"]             =rv1["Calories"];
					rv2["TotalFat"]             =rv1["TotalFat"];
					rv2["SaturatedFat"]         =rv1["SaturatedFat"];
					rv2["PolyUnsaturatedFat"]   =rv1["PolyUnsaturatedFat"];
					rv2["MonoUnsaturatedFat"]   =rv1["MonoUnsaturatedFat"];
					rv2["Cholesterol"]          =rv1["Cholesterol"];
					rv2["Sodium"]               =rv1["Sodium"];
					rv2["Carbohydrates"]        =rv1["Carbohydrates"];
					rv2["Fiber"]                =rv1["Fiber"];
					rv2["Sugar"]                =rv1["Sugar"];
					rv2["Protein"]              =rv1["Protein"];
					// The copy is committed with Added state and is inserted at the next save.
					rv2.EndEdit();
					tfooddg.SetDataBinding(dv, null);
					dv.AllowEdit  =false;
					dv.AllowNew   =false;
					xDirty+=1;
				}
			}
			else
			{
				mData.mErrorMsg((int)mData.mError.Error, e4, e0);
			}
            this.Text = "List of Foods  (count=" + dv.Count + ")";
		}

		/// <summary>
		/// Done button handler
		/// </summary>

		private void mDone(object sender, System.EventArgs e)
		{
            mFoodDB.help.Hide();
            // Unlike mSelect, Done saves without checking xDirty.
            this.mSetData();
			mCloseData();
			// The form is hidden, not closed, so its instance remains for its owner.
			this.Hide();
		}

		/// <summary>
		/// Set focus when form is activated
		/// </summary>
  
		private void mSetFocus(object sender, System.EventArgs e)
		{
			// Values 1 to 5 match the handlers that set cBtn; 6 from mInit and any other value
			// select Done.
			switch (cBtn) 
			{
				case 1: 
					bselect.Focus();
					bselect.Select();
					break;
				case 2: 
					badd.Focus();
					badd.Select();
					break;
				case 3: 
					bedit.Focus();
					bedit.Select();
					break;
				case 4: 
					bdelete.Focus();
					bdelete.Select();
					break;
				case 5: 
					bduplicate.Focus();
					bduplicate.Select();
					break;
				default: 
					bdone.Focus();
					bdone.Select();
					break;
			}
		}

		/// <summary>
		/// OleDbCommands
		/// </summary>

		private OleDbCommand mUpdateCmd()
		{
			// Optimistic update: the SET list takes the row's current values and the WHERE clause
			// requires every column to still hold the value loaded, so a row changed in the
			// database since the load is not overwritten.
			string s1="UPDATE [" +mData.ctFoods+ "] SET "
				+"[UserId]=?, [FoodGroup]=?, [FoodName]=?, [ServingSize]=?, [ServingType]=?, [Calories]=?, [TotalFat]=?, [SaturatedFat]=?, [PolyUnsaturatedFat]=?, [MonoUnsaturatedFat]=?, [Cholesterol]=?, [Sodium]=?, [Carbohydrates]=?, [Fiber]=?, [Sugar]=?, [Protein]=? "
				+"WHERE (([UserId]=?) AND ([FoodGroup]=?) AND ([FoodName]=?) AND ([ServingSize]=?) AND ([ServingType]=?) AND ([Calories]=?) AND ([TotalFat]=?) AND ([SaturatedFat]=?) AND ([PolyUnsaturatedFat]=?) AND ([MonoUnsaturatedFat]=?) AND ([Cholesterol]=?) AND ([Sodium]=?) AND ([Carbohydrates]=?) AND ([Fiber]=?) AND ([Sugar]=?) AND ([Protein]=?))";

			// Parameters are bound by position, not by name, so they must be added in marker
			// order: the 16 SET values first, then the 16 WHERE values.
			OleDbCommand cd1 = new OleDbCommand(s1, cn);
			OleDbParameter pa1;
			OleDbParameterCollection pc1=cd1.Parameters;

			// Size 0 leaves the size to be taken from each value; the source column names tell the
			// adapter which field to read from each row.
			pa1=pc1.Add(new OleDbParameter("parm1c", OleDbType.Char,    0, "UserId"         ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm2c", OleDbType.Char,    0, "FoodGroup"      ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm3c", OleDbType.Char,    0, "FoodName"       ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm4c", OleDbType.Double,  0, "ServingSize"    ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm5c", OleDbType.Char,    0, "ServingType"    ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm6c", OleDbType.Double,  0, "Calories"       ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm7c", OleDbType.Double,  0, "TotalFat"       ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm8c", OleDbType.Double,  0, "SaturatedFat"   ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm9c", OleDbType.Double,  0, "PolyUnsaturatedFat"   ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm10c",OleDbType.Double,  0, "MonoUnsaturatedFat"   ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm11c",OleDbType.Double,  0, "Cholesterol"         ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm12c",OleDbType.Double,  0, "Sodium"              ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm13c",OleDbType.Double,  0, "Carbohydrates"       ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm14c",OleDbType.Double,  0, "Fiber"               ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm15c",OleDbType.Double,  0, "Sugar"               ));
			pa1.SourceVersion=DataRowVersion.Current ;
			pa1=pc1.Add(new OleDbParameter("parm16c",OleDbType.Double,  0, "Protein"             ));
			pa1.SourceVersion=DataRowVersion.Current ;

			// The Original version supplies the values as loaded, matching them against the stored
			// row in the WHERE clause.
			pa1=pc1.Add(new OleDbParameter("parm1o", OleDbType.Char,    0, "UserId"         ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm2o", OleDbType.Char,    0, "FoodGroup"      ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm3o", OleDbType.Char,    0, "FoodName"       ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm4o", OleDbType.Double,  0, "ServingSize"    ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm5o", OleDbType.Char,    0, "ServingType"    ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm6o", OleDbType.Double,  0, "Calories"       ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm7o", OleDbType.Double,  0, "TotalFat"       ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm8o", OleDbType.Double,  0, "SaturatedFat"   ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm9o", OleDbType.Double,  0, "PolyUnsaturatedFat"   ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm10o",OleDbType.Double,  0, "MonoUnsaturatedFat"   ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm11o",OleDbType.Double,  0, "Cholesterol"         ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm12o",OleDbType.Double,  0, "Sodium"              ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm13o",OleDbType.Double,  0, "Carbohydrates"       ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm14o",OleDbType.Double,  0, "Fiber"               ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm15o",OleDbType.Double,  0, "Sugar"               ));
			pa1.SourceVersion=DataRowVersion.Original;
			pa1=pc1.Add(new OleDbParameter("parm16o",OleDbType.Double,  0, "Protein"             ));
			pa1.SourceVersion=DataRowVersion.Original;
			return (cd1);
		}
		private OleDbCommand mInsertCmd()
		{
			// Inserts all 16 columns in the same order as the SELECT, one marker per column.
			string s2="INSERT INTO [" +mData.ctFoods+ "] ([UserId], [FoodGroup], [FoodName], [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein]) "
				+"VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";


			OleDbCommand cd2 = new OleDbCommand(s2, cn);
			OleDbParameter pa2;
			OleDbParameterCollection pc2=cd2.Parameters;

			// New rows have only a current version, so every insert parameter reads Current.
			pa2=pc2.Add(new OleDbParameter("parm1c", OleDbType.Char,    0, "UserId"         ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm2c", OleDbType.Char,    0, "FoodGroup"      ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm3c", OleDbType.Char,    0, "FoodName"       ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm4c", OleDbType.Double,  0, "ServingSize"    ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm5c", OleDbType.Char,    0, "ServingType"    ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm6c", OleDbType.Double,  0, "Calories"       ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm7c", OleDbType.Double,  0, "TotalFat"       ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm8c", OleDbType.Double,  0, "SaturatedFat"   ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm9c", OleDbType.Double,  0, "PolyUnsaturatedFat"   ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm10c",OleDbType.Double,  0, "MonoUnsaturatedFat"   ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm11c",OleDbType.Double,  0, "Cholesterol"         ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm12c",OleDbType.Double,  0, "Sodium"              ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm13c",OleDbType.Double,  0, "Carbohydrates"       ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm14c",OleDbType.Double,  0, "Fiber"               ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm15c",OleDbType.Double,  0, "Sugar"               ));
			pa2.SourceVersion=DataRowVersion.Current ;
			pa2=pc2.Add(new OleDbParameter("parm16c",OleDbType.Double,  0, "Protein"             ));
			pa2.SourceVersion=DataRowVersion.Current ;
			return (cd2);
		}
		private OleDbCommand mDeleteCmd()
		{
			// Deletes only a row that still holds every loaded value, using the same WHERE clause
			// as the update.
			string s3="DELETE FROM [" +mData.ctFoods+ "] "
				+"WHERE (([UserId]=?) AND ([FoodGroup]=?) AND ([FoodName]=?) AND ([ServingSize]=?) AND ([ServingType]=?) AND ([Calories]=?) AND ([TotalFat]=?) AND ([SaturatedFat]=?) AND ([PolyUnsaturatedFat]=?) AND ([MonoUnsaturatedFat]=?) AND ([Cholesterol]=?) AND ([Sodium]=?) AND ([Carbohydrates]=?) AND ([Fiber]=?) AND ([Sugar]=?) AND ([Protein]=?))";

			OleDbCommand cd3 = new OleDbCommand(s3, cn);
			OleDbParameter pa3;
			OleDbParameterCollection pc3=cd3.Parameters;

			// A deleted row has no current version, so every parameter reads the Original values.
			pa3=pc3.Add(new OleDbParameter("parm1o", OleDbType.Char,    0, "UserId"         ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm2o", OleDbType.Char,    0, "FoodGroup"      ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm3o", OleDbType.Char,    0, "FoodName"       ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm4o", OleDbType.Double,  0, "ServingSize"    ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm5o", OleDbType.Char,    0, "ServingType"    ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm6o", OleDbType.Double,  0, "Calories"       ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm7o", OleDbType.Double,  0, "TotalFat"       ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm8o", OleDbType.Double,  0, "SaturatedFat"   ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm9o", OleDbType.Double,  0, "PolyUnsaturatedFat"   ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm10o",OleDbType.Double,  0, "MonoUnsaturatedFat"   ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm11o",OleDbType.Double,  0, "Cholesterol"         ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm12o",OleDbType.Double,  0, "Sodium"              ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm13o",OleDbType.Double,  0, "Carbohydrates"       ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm14o",OleDbType.Double,  0, "Fiber"               ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm15o",OleDbType.Double,  0, "Sugar"               ));
			pa3.SourceVersion=DataRowVersion.Original;
			pa3=pc3.Add(new OleDbParameter("parm16o",OleDbType.Double,  0, "Protein"             ));
			pa3.SourceVersion=DataRowVersion.Original;
			return (cd3);
		}
	}
}
