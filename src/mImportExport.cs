/*
 * Copies the current user's daily foods, recipe foods and food list between the OLE DB database at
 * mData.cCN and XML files. Two section check boxes choose import or export, and each section has
 * three item boxes below it. The change handlers keep the two sections exclusive, keep item boxes
 * off while their section is off, and relabel the button. Pressing the button runs mDone, which
 * handles each checked item in turn with its own file dialog. Export fills a DataSet with the
 * user's rows and writes it with its schema; import reads such a file, checks its user id, and
 * writes rows back through an adapter using the command builders at the end.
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
	/// Summary description for mImportExport.
	/// </summary>
	public class mImportExport : System.Windows.Forms.Form
	{
		/// <summary>
		/// The button that runs mDone. Its caption follows the chosen section: Import, Export or
		/// Done.
		/// </summary>
		private System.Windows.Forms.Button bdone;
		/// <summary>
		/// timport and texport switch a whole section on. The three tim* and three tex* boxes below
		/// choose which tables that section covers.
		/// </summary>
		private System.Windows.Forms.CheckBox timport;
		private System.Windows.Forms.CheckBox texport;
		private System.Windows.Forms.CheckBox timdaily;
		private System.Windows.Forms.CheckBox timrecipe;
		private System.Windows.Forms.CheckBox timsystem;
		private System.Windows.Forms.CheckBox texsystem;
		private System.Windows.Forms.CheckBox texrecipe;
		private System.Windows.Forms.CheckBox texdaily;
		private System.Windows.Forms.Label lnote;
		private System.Windows.Forms.PictureBox phelp;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These are captions and messages for mData.mErrorMsg.
		/// </summary>
		private string e0 = "Open Error";
		/// <summary>
		/// e0 and e1 are captions. e2–e4 go with e0 when an open dialog is cancelled, and e5–e7 go
		/// with e1 when a save dialog is cancelled.
		/// </summary>
		private string e1 = "Save Error";
		private string e2 = "Opening daily food data was cancelled.";
		private string e3 = "Opening recipe food data was cancelled.";
		private string e4 = "Opening food list data was cancelled.";
		private string e5 = "Saving daily food data was cancelled.";
		private string e6 = "Saving recipe food data was cancelled.";
		private string e7 = "Saving food list data was cancelled.";
		/// <summary>
		/// Shown when the chosen file's table has no rows, before any user check is made.
		/// </summary>
		private string e16 = "The file holds no data to import.";

		/// <summary>
		/// Caption for every import check message. e9–e15 start empty and are rebuilt with the user
		/// id each time a check fails or asks a question.
		/// </summary>
		private string e8 = "Import Check";
		private string e9 = "";
		private string e10 = "";
		private string e11 = "";
		private string e12 = "";
		private string e13 = "";
		private string e14 = "";
		private string e15 = "";


		/// <summary>
		/// Handlers are attached after InitializeComponent because the controls they hang on are
		/// created there. Each item box gets its own handler, so it can be forced off while its
		/// section is off.
		/// </summary>
		public mImportExport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Load += new System.EventHandler(this.mInit);

			this.bdone.Click += new System.EventHandler(this.mDone);
			this.timport.CheckedChanged += new System.EventHandler(this.mIMchanged);
			this.timdaily.CheckedChanged += new System.EventHandler(this.mIMDchanged);
			this.timrecipe.CheckedChanged += new System.EventHandler(this.mIMRchanged);
			this.timsystem.CheckedChanged += new System.EventHandler(this.mIMSchanged);
			this.texport.CheckedChanged += new System.EventHandler(this.mEXchanged);
			this.texdaily.CheckedChanged += new System.EventHandler(this.mEXDchanged);
			this.texrecipe.CheckedChanged += new System.EventHandler(this.mEXRchanged);
			this.texsystem.CheckedChanged += new System.EventHandler(this.mEXSchanged);

			// The help picture behaves like a link. Entering it shows the hand cursor, leaving
			// restores the arrow, and a click opens help.
			this.phelp.Click += new System.EventHandler(this.mHelp);
			this.phelp.MouseEnter += new System.EventHandler(this.mMEHelp);
			this.phelp.MouseLeave += new System.EventHandler(this.mMLHelp);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base call runs either
			// way.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mImportExport));
			this.bdone = new System.Windows.Forms.Button();
			this.timport = new System.Windows.Forms.CheckBox();
			this.texport = new System.Windows.Forms.CheckBox();
			this.timdaily = new System.Windows.Forms.CheckBox();
			this.timrecipe = new System.Windows.Forms.CheckBox();
			this.timsystem = new System.Windows.Forms.CheckBox();
			this.texsystem = new System.Windows.Forms.CheckBox();
			this.texrecipe = new System.Windows.Forms.CheckBox();
			this.texdaily = new System.Windows.Forms.CheckBox();
			this.lnote = new System.Windows.Forms.Label();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// bdone
			// 
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(208, 384);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 11;
			this.bdone.Text = "Done";
			// 
			// timport
			// 
			this.timport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.timport.Location = new System.Drawing.Point(40, 24);
			this.timport.Name = "timport";
			this.timport.TabIndex = 1;
			this.timport.Text = "Import Data";
			// 
			// texport
			// 
			this.texport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.texport.Location = new System.Drawing.Point(40, 160);
			this.texport.Name = "texport";
			this.texport.TabIndex = 5;
			this.texport.Text = "Export Data";
			// 
			// timdaily
			// 
			this.timdaily.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.timdaily.Location = new System.Drawing.Point(64, 56);
			this.timdaily.Name = "timdaily";
			this.timdaily.Size = new System.Drawing.Size(176, 24);
			this.timdaily.TabIndex = 2;
			this.timdaily.Text = "Import Daily Foods";
			// 
			// timrecipe
			// 
			this.timrecipe.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.timrecipe.Location = new System.Drawing.Point(64, 88);
			this.timrecipe.Name = "timrecipe";
			this.timrecipe.Size = new System.Drawing.Size(176, 24);
			this.timrecipe.TabIndex = 3;
			this.timrecipe.Text = "Import Recipe Foods";
			// 
			// timsystem
			// 
			this.timsystem.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.timsystem.Location = new System.Drawing.Point(64, 120);
			this.timsystem.Name = "timsystem";
			this.timsystem.Size = new System.Drawing.Size(176, 24);
			this.timsystem.TabIndex = 4;
			this.timsystem.Text = "Import Food List Foods";
			// 
			// texsystem
			// 
			this.texsystem.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.texsystem.Location = new System.Drawing.Point(64, 256);
			this.texsystem.Name = "texsystem";
			this.texsystem.Size = new System.Drawing.Size(176, 24);
			this.texsystem.TabIndex = 8;
			this.texsystem.Text = "Export Food List Foods";
			// 
			// texrecipe
			// 
			this.texrecipe.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.texrecipe.Location = new System.Drawing.Point(64, 224);
			this.texrecipe.Name = "texrecipe";
			this.texrecipe.Size = new System.Drawing.Size(176, 24);
			this.texrecipe.TabIndex = 7;
			this.texrecipe.Text = "Export Recipe Foods";
			// 
			// texdaily
			// 
			this.texdaily.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.texdaily.Location = new System.Drawing.Point(64, 192);
			this.texdaily.Name = "texdaily";
			this.texdaily.Size = new System.Drawing.Size(176, 24);
			this.texdaily.TabIndex = 6;
			this.texdaily.Text = "Export Daily Foods";
			// 
			// lnote
			// 
			this.lnote.Font = new System.Drawing.Font("Century", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnote.Location = new System.Drawing.Point(16, 296);
			this.lnote.Name = "lnote";
			this.lnote.Size = new System.Drawing.Size(296, 80);
			this.lnote.TabIndex = 31;
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(288, 384);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 32;
			this.phelp.TabStop = false;
			// 
			// mImportExport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 422);
			this.ControlBox = false;
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.bdone);
			this.Controls.Add(this.texsystem);
			this.Controls.Add(this.texrecipe);
			this.Controls.Add(this.texdaily);
			this.Controls.Add(this.timsystem);
			this.Controls.Add(this.timrecipe);
			this.Controls.Add(this.timdaily);
			this.Controls.Add(this.texport);
			this.Controls.Add(this.timport);
			this.Controls.Add(this.lnote);
			this.MaximumSize = new System.Drawing.Size(328, 456);
			this.MinimumSize = new System.Drawing.Size(328, 456);
			this.Name = "mImportExport";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mImportExport";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Load handler that puts every box off and the button caption on Done. Clearing timport
		/// and texport may fire their handlers, which also set the caption; the explicit Done
		/// afterwards settles it whatever fired.
		/// </summary>
		private void mInit(object sender, System.EventArgs e)
		{
			this.Text = "Import/Export Data";
			this.lnote.Text = "";

			this.timport.Checked = false;
			this.timdaily.Checked = false;
			this.timrecipe.Checked = false;
			this.timsystem.Checked = false;
			this.texport.Checked = false;
			this.texdaily.Checked = false;
			this.texrecipe.Checked = false;
			this.texsystem.Checked = false;
			this.bdone.Text = "Done";
			// Focus and Select put the keyboard on the button as the screen opens.
			this.bdone.Focus();
			this.bdone.Select();

		}

		/// <summary>
		/// Sets mFoodDB.help.pHelpId to 9, then hides and shows mFoodDB.help so it appears again
		/// with that id set.
		/// </summary>
		private void mHelp(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			mFoodDB.help.pHelpId = 9;
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}

		private void mMEHelp(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.Hand;
		}

		private void mMLHelp(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
		}

		/// <summary>
		/// Runs every checked item in a fixed order: daily, recipe and food list, for import and
		/// then for export. Each item opens its own dialog, and cancelling one shows a message and
		/// moves on to the next item rather than stopping. Import and export never both run,
		/// because the change handlers keep them exclusive. With nothing checked, it only disposes
		/// the connection and hides the form.
		/// </summary>
		private void mDone(object sender, System.EventArgs e)
		{
			mFoodDB.help.Hide();

			string fileName;
			string fType;
			string sql;

			// The connection is never opened here. Fill and Update open and close a closed
			// connection themselves around each call.
			OleDbConnection myConnection = new OleDbConnection(mData.cCN);

			OleDbDataAdapter myAdapter;
			DataSet myDataSet;
			DataSet myrDataSet;

			DataTable myTable;
			DataTable myrTable;
			DataRow row1;
			DataRow row2;

			System.Windows.Forms.OpenFileDialog OpenFileDialog1;
			DialogResult msgResult;

			if (timport.Checked == true)
			{
				// One open dialog serves all three import items. Its settings are set again before
				// each use, and it is disposed after the last item.
				OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
				if (timdaily.Checked == true)
				{
					// fType is used three ways: as the suggested file name, as the table name
					// looked up in the file, and as the table name in the database.
					fType = mData.ctDay;
					OpenFileDialog1.FileName = fType;
					OpenFileDialog1.CheckFileExists = true;
					OpenFileDialog1.Multiselect = false;
					OpenFileDialog1.Filter= "Food Tracking DB Files (*.xml)|*.xml|All Files (*.*)|*.*";
					OpenFileDialog1.InitialDirectory = "";
					OpenFileDialog1.Title = "Open the daily food Food Tracking Database file";

					if(OpenFileDialog1.ShowDialog() == DialogResult.OK) 
					{
						fileName = OpenFileDialog1.FileName; 
						myDataSet = new DataSet();
						// ReadSchema takes the table layout from the schema that the export
						// embeds, so the table comes back under the name the export gave it, which
						// is fType.
						myDataSet.ReadXml(fileName, XmlReadMode.ReadSchema);
						myTable = myDataSet.Tables[fType];

						// The whole file is judged by the UserId of its first row only; later rows
						// are copied with their own UserId unchecked. A file with no rows is
						// refused.
						row2 = (myTable.Rows.Count > 0) ? myTable.Rows[0] : null;
						string UserId = (row2 == null) ? "" : row2["UserId"].ToString();
						if (row2 == null)
						{
							mData.mErrorMsg((int)mData.mError.Error, e16, e8);
						}
						// You cannot import data for another user.
						else if (UserId != mData.dbUserId)
						{
							e13 = "You cannot import daily food data for another user, '" + UserId + "'.";
							mData.mErrorMsg((int)mData.mError.Error, e13, e8);
						}

						// The User ID must exist.
						else
						{
							// mGetUser must return exactly 1 for the import to go on. Any other
							// value is reported as a missing user.
							if (mData.mGetUser(UserId) != 1)
							{
								e11 = "User ID for '" + UserId + "' does not exist.  Please add it before importing.";
								mData.mErrorMsg((int)mData.mError.Error, e11, e8);
							}
	
							else
							{
								bool doImport = true;

								// Existing daily rows for this user block the import. Answering
								// Yes calls mDeleteDays and continues; any other answer leaves
								// doImport false and goes straight to cleanup.
								if (mData.mCheckDays(UserId).Length > 0) 
								{
									e9 = "Daily foods exist for '" + UserId + "', and must be deleted first.\n\nDo you want to delete them?";
									msgResult = mData.mErrorMsg2((int)mData.mError.Error, e9, e8);
									if (msgResult == DialogResult.Yes) 
									{
										mData.mDeleteDays(UserId);
									}
									else
									{
										doImport = false;
									}
								}

								if (doImport)
								{
									this.Refresh();

									// Only the table name is spliced into the SQL; the user id
									// goes through a positional ? parameter. The fetched rows act
									// as the schema for NewRow and stay Unchanged, so Update later
									// writes only the rows added below.
									sql = "SELECT * FROM [" + fType + "] WHERE ([UserId]=?)";
									myAdapter = new OleDbDataAdapter(sql, myConnection);
									myAdapter.SelectCommand.Parameters.AddWithValue("UserId", UserId);
									myrDataSet = new DataSet();
									try 
									{
										myAdapter.Fill(myrDataSet, fType); 
									}
									catch (Exception ex)
									{
										mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mImportExport");
									}
									catch 
									{
										mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mImportExport");
									}

									// If the Fill above failed, the DataSet holds no table, and the
									// import ends with the screen still open.
									myrTable = myrDataSet.Tables[fType];
									if (myrTable == null)
										return;

									// New rows are numbered after mLastDayID. If it returns 120
									// and the file holds three rows, they get DayID 121, 122 and
									// 123. Any DayID stored in the file is not used.
									long dayid = mData.mLastDayID();

									foreach(DataRow r in myTable.Rows)
									{
									
										// Shows each row's user and date as progress. Refresh is
										// needed because the loop runs on the UI thread without
										// yielding.
										this.lnote.Text = r["UserId"].ToString() + "\n" + System.DateTime.Parse(r["Day"].ToString()).ToShortDateString();
										this.Refresh();

										row1 = myrTable.NewRow();

										row1["DayID"] = ++dayid;
										row1["UserId"] = r["UserId"];
										// The date goes through DateTime.Parse and back to a short
										// date string in the current culture's format, which drops
										// any time part.
										row1["Day"] = System.DateTime.Parse(r["Day"].ToString()).ToShortDateString();
										row1["Weight"] = r["Weight"];
										row1["Meal"] = r["Meal"];
										row1["MealOrder"] = r["MealOrder"];
										row1["FoodGroup"] = r["FoodGroup"];
										row1["FoodName"] = r["FoodName"];
										row1["ServingSize"] = r["ServingSize"];
										row1["ServingType"] = r["ServingType"];
										row1["Calories"] = r["Calories"];
										row1["TotalFat"] = r["TotalFat"];
										row1["SaturatedFat"] = r["SaturatedFat"];
										row1["PolyUnsaturatedFat"] = r["PolyUnsaturatedFat"];
										row1["MonoUnsaturatedFat"] = r["MonoUnsaturatedFat"];
										row1["Cholesterol"] = r["Cholesterol"];
										row1["Sodium"] = r["Sodium"];
										row1["Carbohydrates"] = r["Carbohydrates"];
										row1["Fiber"] = r["Fiber"];
										row1["Sugar"] = r["Sugar"];
										row1["Protein"] = r["Protein"];
										myrTable.Rows.Add(row1);
									}
									// Update sends one INSERT per Added row through this command.
									// If a row fails, Update throws at that row, rows sent before
									// it stay written, and the message is shown. The cleanup below
									// runs in every case.
									myAdapter.InsertCommand = mInsertCmdDaily(myConnection, fType);
									try 
									{
										myAdapter.Update(myrTable); 
									}
									catch (Exception ex)
									{
										mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mImportExport");
									}
									catch 
									{
										mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mImportExport");
									}
									row1 = null;
									myrTable.Clear();
									myrTable.Dispose();
									myrTable = null;
									myrDataSet.Clear();
									myrDataSet.Dispose();
									myrDataSet = null;
									myAdapter.Dispose();
									myAdapter = null;
								}
							}
						}

						// Shared cleanup, reached whether the import ran, was refused by a check,
						// or was declined.
						row2 = null;
						myTable.Clear();
						myTable.Dispose();
						myTable = null;
						myDataSet.Clear();
						myDataSet.Dispose();
						myDataSet = null;

						lnote.Text = "";
						this.Refresh();
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e2, e0);
					}
				}
						
				// Runs after the daily item whatever its outcome, unless a failed Fill there
				// returned from mDone.
				if (timrecipe.Checked == true)
				{
					fType = mData.ctRecipe;
					OpenFileDialog1.FileName = fType;
					OpenFileDialog1.CheckFileExists = true;
					OpenFileDialog1.Multiselect = false;
					OpenFileDialog1.Filter= "Food Tracking DB Files (*.xml)|*.xml|All Files (*.*)|*.*";
					OpenFileDialog1.InitialDirectory = "";
					OpenFileDialog1.Title = "Open the recipe food Food Tracking Database file";

					if(OpenFileDialog1.ShowDialog() == DialogResult.OK) 
					{
						fileName = OpenFileDialog1.FileName; 
						myDataSet = new DataSet();
						myDataSet.ReadXml(fileName, XmlReadMode.ReadSchema);
						myTable = myDataSet.Tables[fType];

						// Uses the same first-row user rule and empty-file refusal as the daily
						// import.
						row2 = (myTable.Rows.Count > 0) ? myTable.Rows[0] : null;
						string UserId = (row2 == null) ? "" : row2["UserId"].ToString();
						if (row2 == null)
						{
							mData.mErrorMsg((int)mData.mError.Error, e16, e8);
						}
						// You cannot import data for another user.
						else if (UserId != mData.dbUserId)
						{
							e14 = "You cannot import recipe food data for another user, '" + UserId + "'.";
							mData.mErrorMsg((int)mData.mError.Error, e14, e8);
						}

						// The User ID must exist.
						else
						{
							if (mData.mGetUser(UserId) != 1)
							{
								e11 = "User ID for '" + UserId + "' does not exist.  Please add it before importing.";
								mData.mErrorMsg((int)mData.mError.Error, e11, e8);
							}
	
							else
							{
								bool doImport = true;

								// For recipes, Yes deletes through both mDeleteRecipeNames and
								// mDeleteRecipes before the copy starts.
								if (mData.mCheckRecipes(UserId).Length > 0) 
								{
									e10 = "Recipes exist for '" + UserId + "', and must be deleted first.\n\nDo you want to delete them?";
									msgResult = mData.mErrorMsg2((int)mData.mError.Error, e10, e8);
									if (msgResult == DialogResult.Yes) 
									{
										mData.mDeleteRecipeNames(UserId);
										mData.mDeleteRecipes(UserId);
									}
									else
									{
										doImport = false;
									}
								}

								if (doImport)
								{
									this.Refresh();

									sql = "SELECT * FROM [" + fType + "] WHERE ([UserId]=?)";
									myAdapter = new OleDbDataAdapter(sql, myConnection);
									myAdapter.SelectCommand.Parameters.AddWithValue("UserId", UserId);
									myrDataSet = new DataSet();
									try 
									{
										myAdapter.Fill(myrDataSet, fType); 
									}
									catch (Exception ex)
									{
										mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mImportExport");
									}
									catch 
									{
										mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mImportExport");
									}

									// As with daily foods, a null table here means Fill failed.
									// mDone then returns with the form still shown.
									myrTable = myrDataSet.Tables[fType];
									if (myrTable == null)
										return;

									// Numbering works as for DayID: each imported row gets the
									// next RecipeID after mLastRecipeID. Rows that share a
									// RecipeName therefore still get different ids.
									long recipeid = mData.mLastRecipeID();

									foreach(DataRow r in myTable.Rows)
									{
									
										this.lnote.Text = r["UserId"].ToString() + "\n" + r["RecipeName"].ToString();
										this.Refresh();

										row1 = myrTable.NewRow();

										row1["RecipeID"] = ++recipeid;
										row1["UserId"] = r["UserId"];
										row1["RecipeName"] = r["RecipeName"];
										row1["FoodGroup"] = r["FoodGroup"];
										row1["FoodName"] = r["FoodName"];
										row1["ServingSize"] = r["ServingSize"];
										row1["ServingType"] = r["ServingType"];
										row1["Calories"] = r["Calories"];
										row1["TotalFat"] = r["TotalFat"];
										row1["SaturatedFat"] = r["SaturatedFat"];
										row1["PolyUnsaturatedFat"] = r["PolyUnsaturatedFat"];
										row1["MonoUnsaturatedFat"] = r["MonoUnsaturatedFat"];
										row1["Cholesterol"] = r["Cholesterol"];
										row1["Sodium"] = r["Sodium"];
										row1["Carbohydrates"] = r["Carbohydrates"];
										row1["Fiber"] = r["Fiber"];
										row1["Sugar"] = r["Sugar"];
										row1["Protein"] = r["Protein"];
										myrTable.Rows.Add(row1);

										// Add the recipe name to the names table.
										mData.mAddRecipeName(r["RecipeName"].ToString());
									}
									// mAddRecipeName has already been called once per row, with a
									// name repeated for each row that shares it, before any row
									// reaches the database here.
									myAdapter.InsertCommand = mInsertCmdRecipe(myConnection, fType);
									try 
									{
										myAdapter.Update(myrTable); 
									}
									catch (Exception ex)
									{
										mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mImportExport");
									}
									catch 
									{
										mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mImportExport");
									}
									row1 = null;
									myrTable.Clear();
									myrTable.Dispose();
									myrTable = null;
									myrDataSet.Clear();
									myrDataSet.Dispose();
									myrDataSet = null;
									myAdapter.Dispose();
									myAdapter = null;
								}
							}
						}

						myTable.Clear();
						myTable.Dispose();
						myTable = null;
						myDataSet.Clear();
						myDataSet.Dispose();
						myDataSet = null;

						lnote.Text = "";
						this.Refresh();
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e3, e0);
					}
				}
						
				if (timsystem.Checked == true)
				{
					// The food list import works row by row instead of in one batch. Each file row
					// is looked up by FoodGroup and FoodName, inserted if absent, and otherwise
					// overwritten in place.
					fType = mData.ctFoods;
					OpenFileDialog1.FileName = fType;
					OpenFileDialog1.CheckFileExists = true;
					OpenFileDialog1.Multiselect = false;
					OpenFileDialog1.Filter= "Food Tracking DB Files (*.xml)|*.xml|All Files (*.*)|*.*";
					OpenFileDialog1.InitialDirectory = "";
					OpenFileDialog1.Title = "Open the food list Food Tracking Database file";
			
					if(OpenFileDialog1.ShowDialog() == DialogResult.OK) 
					{
						this.Refresh();

						fileName = OpenFileDialog1.FileName; 
						myDataSet = new DataSet();
						myDataSet.ReadXml(fileName, XmlReadMode.ReadSchema);
						myTable = myDataSet.Tables[fType];

						row2 = (myTable.Rows.Count > 0) ? myTable.Rows[0] : null;
						string UserId = (row2 == null) ? "" : row2["UserId"].ToString();
						if (row2 == null)
						{
							mData.mErrorMsg((int)mData.mError.Error, e16, e8);
						}
						// You cannot import this User ID.
						else if (UserId != mData.dbUserId)
						{
							e15 = "You cannot import food list data for another user, '" + UserId + "'.";
							mData.mErrorMsg((int)mData.mError.Error, e15, e8);
						}

						// The User ID must exist.
						else
						{
							if (mData.mGetUser(UserId) != 1)
							{
								e11 = "User ID for '" + UserId + "' does not exist.  Please add it before importing.";
								mData.mErrorMsg((int)mData.mError.Error, e11, e8);
							}
	
							else
							{
								// over stays 0 until the user answers Yes to a duplicate, then
								// becomes 1. While it is 0, each duplicate asks again.
								long over = 0;

								foreach(DataRow r in myTable.Rows)
								{
									string FoodGroup = r["FoodGroup"].ToString();
									string FoodName = r["FoodName"].ToString();
									// The lookup is not limited to the current user, so a match
									// may be another user's food with the same group and name.
									sql = "SELECT * FROM [" + fType + "] Where (([FoodGroup]=?) AND ([FoodName]=?))";

									myAdapter = new OleDbDataAdapter(sql, myConnection);
									myAdapter.SelectCommand.Parameters.AddWithValue("FoodGroup", FoodGroup);
									myAdapter.SelectCommand.Parameters.AddWithValue("FoodName", FoodName);
									myrDataSet = new DataSet();
									try 
									{
										myAdapter.Fill(myrDataSet, fType); 
									}
									catch (Exception ex)
									{
										mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mImportExport");
									}
									catch 
									{
										mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mImportExport");
									}

									myrTable = myrDataSet.Tables[fType];
									// Returns from mDone on a failed Fill, as in the other
									// imports. Food rows already written in earlier passes stay in
									// the database.
									if (myrTable == null)
										return;

									// No match adds a new row and passes its group and serving
									// type to mAddFoodGroup and mAddServingType. Replaced rows
									// below do not make these calls.
									if(myrTable.Rows.Count == 0)
									{
										this.lnote.Text = r["FoodGroup"].ToString() + "\n" + r["FoodName"].ToString();
										this.Refresh();

										row1 = myrTable.NewRow();

										row1["UserId"] = r["UserId"];
										row1["FoodGroup"] = r["FoodGroup"];
										row1["FoodName"] = r["FoodName"];
										row1["ServingSize"] = r["ServingSize"];
										row1["ServingType"] = r["ServingType"];
										row1["Calories"] = r["Calories"];
										row1["TotalFat"] = r["TotalFat"];
										row1["SaturatedFat"] = r["SaturatedFat"];
										row1["PolyUnsaturatedFat"] = r["PolyUnsaturatedFat"];
										row1["MonoUnsaturatedFat"] = r["MonoUnsaturatedFat"];
										row1["Cholesterol"] = r["Cholesterol"];
										row1["Sodium"] = r["Sodium"];
										row1["Carbohydrates"] = r["Carbohydrates"];
										row1["Fiber"] = r["Fiber"];
										row1["Sugar"] = r["Sugar"];
										row1["Protein"] = r["Protein"];
										myrTable.Rows.Add(row1);

										// Add the food group & Serving Type to the names tables.
										mData.mAddFoodGroup(r["FoodGroup"].ToString());
										mData.mAddServingType(r["ServingType"].ToString());
									}
									else
									{
										// Yes replaces this duplicate and every later one without
										// asking. No replaces just this one and asks again at the
										// next duplicate. Cancel leaves the loop before this item
										// is written, keeping the rows already imported.
										if (over == 0)
										{
											e12 = "Food item '" + FoodGroup + ", " + FoodName + "' already exists.\n\nDo you want to replace all existing items (Yes),\njust this item (No) or cancel import (Cancel)?";
											msgResult = mData.mErrorMsg3((int)mData.mError.Error, e12, e8);
											if (msgResult == DialogResult.Yes) 
											{
												over = 1;
											}
											else if (msgResult == DialogResult.Cancel) 
											{
												// Stop importing the food list.
												break;
											}
										}

										this.lnote.Text = r["FoodGroup"].ToString() + "\n" + r["FoodName"].ToString();
										this.Refresh();

										// If the lookup returns several rows, only the first is
										// overwritten. Editing it keeps its Original values, which
										// the UPDATE command uses to find the row.
										row1 = myrTable.Rows[0];

										row1["UserId"] = r["UserId"];
										row1["FoodGroup"] = r["FoodGroup"];
										// A food that belonged to another user before this import
										// is marked with the importing user's id.
										row1["FoodName"] = r["FoodName"] + ((row1["UserId", DataRowVersion.Original].ToString() == r["UserId"].ToString()) ? "" : " (" + r["UserId"] + ")");
										row1["ServingSize"] = r["ServingSize"];
										row1["ServingType"] = r["ServingType"];
										row1["Calories"] = r["Calories"];
										row1["TotalFat"] = r["TotalFat"];
										row1["SaturatedFat"] = r["SaturatedFat"];
										row1["PolyUnsaturatedFat"] = r["PolyUnsaturatedFat"];
										row1["MonoUnsaturatedFat"] = r["MonoUnsaturatedFat"];
										row1["Cholesterol"] = r["Cholesterol"];
										row1["Sodium"] = r["Sodium"];
										row1["Carbohydrates"] = r["Carbohydrates"];
										row1["Fiber"] = r["Fiber"];
										row1["Sugar"] = r["Sugar"];
										row1["Protein"] = r["Protein"];
									}
									// Both commands are set because the table holds either the one
									// new row or the edited match, and Update picks the command by
									// row state. One write happens per file row.
									myAdapter.UpdateCommand = mUpdateCmdFoods(myConnection, fType);
									myAdapter.InsertCommand = mInsertCmdFoods(myConnection, fType);
									try 
									{
										myAdapter.Update(myrTable); 
									}
									catch (Exception ex)
									{
										mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mImportExport");
									}
									catch 
									{
										mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mImportExport");
									}
									row1 = null;
									myrTable.Clear();
									myrTable.Dispose();
									myrTable = null;
									myrDataSet.Clear();
									myrDataSet.Dispose();
									myrDataSet = null;
									myAdapter.Dispose();
									myAdapter = null;
								}
							}
						}
						
						myTable.Clear();
						myTable.Dispose();
						myTable = null;
						myDataSet.Clear();
						myDataSet.Dispose();
						myDataSet = null;

						this.lnote.Text = "";
						this.Refresh();
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e4, e0);
					}
				}
				OpenFileDialog1.Dispose();
				OpenFileDialog1 = null;
			}

			if (texport.Checked == true)
			{
				System.Windows.Forms.SaveFileDialog SaveFileDialog1;
				// One save dialog serves all three export items, as with import.
				SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

				if (texdaily.Checked == true)
				{
					fType = mData.ctDay;
					SaveFileDialog1.FileName = fType;
					SaveFileDialog1.Filter= "Food Tracking DB Files (*.xml)|*.xml|All Files (*.*)|*.*";
					SaveFileDialog1.InitialDirectory = "";
					SaveFileDialog1.CreatePrompt = false;
					SaveFileDialog1.OverwritePrompt = true;
					SaveFileDialog1.Title = "Save the daily food Food Tracking Database file";
	
					if(SaveFileDialog1.ShowDialog() == DialogResult.OK) 
					{
						fileName = SaveFileDialog1.FileName;
						// The export selects only the current user's rows. An empty result still
						// writes a file, which the import refuses.
						sql = "SELECT * FROM [" + fType + "] WHERE ([UserID]=?)";
						myAdapter = new OleDbDataAdapter(sql, myConnection);
						myAdapter.SelectCommand.Parameters.AddWithValue("UserID", mData.dbUserId);
						myDataSet = new DataSet();
						myAdapter.Fill(myDataSet, fType);
						this.lnote.Text = "Daily foods" + "\n" + mData.dbUserId;
						// WriteSchema embeds the layout, so the import's ReadSchema rebuilds the
						// table under the name fType that was given to Fill.
						myDataSet.WriteXml(fileName, XmlWriteMode.WriteSchema);
						this.lnote.Text = "";
						myDataSet.Clear();
						myDataSet.Dispose();
						myDataSet = null;
						myAdapter.Dispose();
						myAdapter = null;
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e5, e1);
					}
				}

				if (texrecipe.Checked == true)
				{
					fType = mData.ctRecipe;
					SaveFileDialog1.FileName = fType;
					SaveFileDialog1.Filter= "Food Tracking DB Files (*.xml)|*.xml|All Files (*.*)|*.*";
					SaveFileDialog1.InitialDirectory = "";
					SaveFileDialog1.CreatePrompt = false;
					SaveFileDialog1.OverwritePrompt = true;
					SaveFileDialog1.Title = "Save the recipe food Food Tracking Database file";
	
					if(SaveFileDialog1.ShowDialog() == DialogResult.OK) 
					{
						fileName = SaveFileDialog1.FileName;
						sql = "SELECT * FROM [" + fType + "] WHERE ([UserID]=?)";
						myAdapter = new OleDbDataAdapter(sql, myConnection);
						myAdapter.SelectCommand.Parameters.AddWithValue("UserID", mData.dbUserId);
						myDataSet = new DataSet();
						myAdapter.Fill(myDataSet, fType);
						this.lnote.Text = "Recipe foods" + "\n" + mData.dbUserId;
						myDataSet.WriteXml(fileName, XmlWriteMode.WriteSchema);
						this.lnote.Text = "";
						myDataSet.Clear();
						myDataSet.Dispose();
						myDataSet = null;
						myAdapter.Dispose();
						myAdapter = null;
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e6, e1);
					}
				}

				if (texsystem.Checked == true)
				{
					fType = mData.ctFoods;
					SaveFileDialog1.FileName = fType;
					SaveFileDialog1.Filter= "Food Tracking DB Files (*.xml)|*.xml|All Files (*.*)|*.*";
					SaveFileDialog1.InitialDirectory = "";
					SaveFileDialog1.CreatePrompt = false;
					SaveFileDialog1.OverwritePrompt = true;
					SaveFileDialog1.Title = "Save the food list Food Tracking Database file";
	
					if(SaveFileDialog1.ShowDialog() == DialogResult.OK) 
					{
						fileName = SaveFileDialog1.FileName;
						// The food list export keeps the current user's foods but leaves out any
						// whose FoodGroup ends in " - USDA". The % matches any text before that
						// ending.
						sql = "SELECT * FROM [" + fType + "] WHERE (([UserID]=?) AND ([FoodGroup] NOT LIKE (\"% - USDA\")))";
						myAdapter = new OleDbDataAdapter(sql, myConnection);
						myAdapter.SelectCommand.Parameters.AddWithValue("UserID", mData.dbUserId);
						myDataSet = new DataSet();
						myAdapter.Fill(myDataSet, fType);
						this.lnote.Text = "Food list foods" ;
						myDataSet.WriteXml(fileName, XmlWriteMode.WriteSchema);
						this.lnote.Text = "";
						myDataSet.Clear();
						myDataSet.Dispose();
						myDataSet = null;
						myAdapter.Dispose();
						myAdapter = null;
					}
					else
					{
						mData.mErrorMsg((int)mData.mError.Error, e7, e1);
					}
				}
				SaveFileDialog1.Dispose();
				SaveFileDialog1 = null;
			}

			// Disposed once every item is done. The form is then hidden rather than closed, so the
			// same instance can be shown again.
			myConnection.Dispose();
			myConnection = null;

			this.Hide();
		}

		/// <summary>
		/// Turning import on turns export and its items off, then turns all three import items on.
		/// Setting texport off fires mEXchanged, which sets the caption to Done if export was on;
		/// the Import caption is set last, so it wins. Turning import off clears its items and
		/// restores Done.
		/// </summary>
		private void mIMchanged(object sender, System.EventArgs e)
		{
			if (timport.Checked == true)
			{
				texport.Checked = false;
				texdaily.Checked = false;
				texrecipe.Checked = false;
				texsystem.Checked = false;

				timdaily.Checked = true;
				timrecipe.Checked = true;
				timsystem.Checked = true;
				this.bdone.Text = "Import";
			}
			else
			{
				timdaily.Checked = false;
				timrecipe.Checked = false;
				timsystem.Checked = false;
				this.bdone.Text = "Done";
			}
		}

		/// <summary>
		/// Works like mIMchanged for export: switching it on clears the import section and its
		/// items, checks all export items, and sets the caption to Export.
		/// </summary>
		private void mEXchanged(object sender, System.EventArgs e)
		{
			if (texport.Checked == true)
			{
				timport.Checked = false;
				timdaily.Checked = false;
				timrecipe.Checked = false;
				timsystem.Checked = false;

				texdaily.Checked = true;
				texrecipe.Checked = true;
				texsystem.Checked = true;
				this.bdone.Text = "Export";
			}
			else
			{
				texdaily.Checked = false;
				texrecipe.Checked = false;
				texsystem.Checked = false;
				this.bdone.Text = "Done";
			}
		}

		/// <summary>
		/// Keeps an import item off while the import section is off, so checking it then is undone
		/// at once. Setting Checked inside its own CheckedChanged fires the handler once more,
		/// which finds nothing to change. With the section on, items can be cleared to import only
		/// some of the tables.
		/// </summary>
		private void mIMDchanged(object sender, System.EventArgs e)
		{
			if (timport.Checked == false)
			{
				timdaily.Checked = false;
			}
		}

		/// <summary>
		/// Applies the same rule to the recipe import item.
		/// </summary>
		private void mIMRchanged(object sender, System.EventArgs e)
		{
			if (timport.Checked == false)
			{
				timrecipe.Checked = false;
			}
		}

		private void mIMSchanged(object sender, System.EventArgs e)
		{
			if (timport.Checked == false)
			{
				timsystem.Checked = false;
			}
		}

		/// <summary>
		/// The export items follow the same rule, each of the three through its own handler.
		/// </summary>
		private void mEXDchanged(object sender, System.EventArgs e)
		{
			if (texport.Checked == false)
			{
				texdaily.Checked = false;
			}
		}

		private void mEXRchanged(object sender, System.EventArgs e)
		{
			if (texport.Checked == false)
			{
				texrecipe.Checked = false;
			}
		}

		private void mEXSchanged(object sender, System.EventArgs e)
		{
			if (texport.Checked == false)
			{
				texsystem.Checked = false;
			}
		}

		/// <summary>
		/// Builds the INSERT for daily rows. OLE DB uses positional ? markers, so parameters bind
		/// in the order they are added and must match the column list; their names play no part.
		/// Each parameter reads the Current value of its mapped DataRow column, and size 0 leaves
		/// the length to the value.
		/// </summary>
		private OleDbCommand mInsertCmdDaily(OleDbConnection cn, string tbl)
		{
			OleDbCommand cmd;
			OleDbParameter p;
			OleDbParameterCollection pc;

			cmd = new OleDbCommand("INSERT INTO [" + tbl + 
				"] ([DayID], [UserId], [Day], [Weight], [Meal], [MealOrder], [FoodGroup], [FoodName]," +
				" [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat]," +
				" [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein]) " +
				"VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", cn);

			pc = cmd.Parameters;
			// DayID is written explicitly, taking the value numbered in mDone.
			p = pc.Add("parm1c", OleDbType.BigInt, 0, "DayID");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm2c", OleDbType.Char, 0, "UserId");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm3c", OleDbType.Date, 0, "Day");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm4c", OleDbType.Double, 0, "Weight");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm5c", OleDbType.Char, 0, "Meal");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm6c", OleDbType.Integer, 0, "MealOrder");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm7c", OleDbType.Char, 0, "FoodGroup");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm8c", OleDbType.Char, 0, "FoodName");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm9c", OleDbType.Double, 0, "ServingSize");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm10c", OleDbType.Char, 0, "ServingType");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm11c", OleDbType.Double, 0, "Calories");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm12c", OleDbType.Double, 0, "TotalFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm13c", OleDbType.Double, 0, "SaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm14c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm15c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm16c", OleDbType.Double, 0, "Cholesterol");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm17c", OleDbType.Double, 0, "Sodium");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm18c", OleDbType.Double, 0, "Carbohydrates");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm19c", OleDbType.Double, 0, "Fiber");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm20c", OleDbType.Double, 0, "Sugar");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm21c", OleDbType.Double, 0, "Protein");
			p.SourceVersion = System.Data.DataRowVersion.Current;

			return cmd;
		}

		/// <summary>
		/// Uses the same scheme as the daily insert for recipe rows: 18 columns and 18 parameters
		/// in matching order. The gaps in the parameter names have no effect, since binding is by
		/// position.
		/// </summary>
		private OleDbCommand mInsertCmdRecipe(OleDbConnection cn, string tbl)
		{
			OleDbCommand cmd;
			OleDbParameter p;
			OleDbParameterCollection pc;

			cmd = new OleDbCommand("INSERT INTO [" + tbl + 
				"] ([RecipeID], [UserId], [RecipeName], [FoodGroup], [FoodName]," +
				" [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat]," +
				" [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein]) " +
				"VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", cn);

			pc = cmd.Parameters;
			p = pc.Add("parm1c", OleDbType.BigInt, 0, "RecipeID");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm2c", OleDbType.Char, 0, "UserId");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm5c", OleDbType.Char, 0, "RecipeName");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm7c", OleDbType.Char, 0, "FoodGroup");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm8c", OleDbType.Char, 0, "FoodName");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm9c", OleDbType.Double, 0, "ServingSize");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm10c", OleDbType.Char, 0, "ServingType");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm11c", OleDbType.Double, 0, "Calories");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm12c", OleDbType.Double, 0, "TotalFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm13c", OleDbType.Double, 0, "SaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm14c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm15c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm16c", OleDbType.Double, 0, "Cholesterol");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm17c", OleDbType.Double, 0, "Sodium");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm18c", OleDbType.Double, 0, "Carbohydrates");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm19c", OleDbType.Double, 0, "Fiber");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm20c", OleDbType.Double, 0, "Sugar");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm21c", OleDbType.Double, 0, "Protein");
			p.SourceVersion = System.Data.DataRowVersion.Current;

			return cmd;
		}

		/// <summary>
		/// Builds the UPDATE for the food list. The 16 SET markers take Current values, then the 16
		/// WHERE markers take Original values, in the order the parameters are added. The row is
		/// found only if every column still equals what was fetched. If nothing matches, Update
		/// raises a concurrency error, which mDone catches and shows.
		/// </summary>
		private OleDbCommand mUpdateCmdFoods(OleDbConnection cn, string tbl)
		{
			OleDbCommand cmd;
			OleDbParameter p;
			OleDbParameterCollection pc;

			cmd = new OleDbCommand("UPDATE [" + tbl + "] SET [UserId]=?, [FoodGroup]=?, [FoodName]=?," +
				" [ServingSize]=?, [ServingType]=?, [Calories]=?, [TotalFat]=?, [SaturatedFat]=?, [PolyUnsaturatedFat]=?, [MonoUnsaturatedFat]=?," + 
				" [Cholesterol]=?, [Sodium]=?, [Carbohydrates]=?, [Fiber]=?, [Sugar]=?, [Protein]=?" + 
				" WHERE (([UserId]=?) AND ([FoodGroup]=?) AND ([FoodName]=?)" +
				" AND ([ServingSize]=?) AND ([ServingType]=?) AND ([Calories]=?) AND ([TotalFat]=?) AND ([SaturatedFat]=?) AND ([PolyUnsaturatedFat]=?) AND ([MonoUnsaturatedFat]=?)" +
				" AND ([Cholesterol]=?) AND ([Sodium]=?) AND ([Carbohydrates]=?) AND ([Fiber]=?) AND ([Sugar]=?) AND ([Protein]=?))"
				
				, cn);

			pc = cmd.Parameters;
			p = pc.Add("parm1c", OleDbType.Char, 0, "UserId");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm2c", OleDbType.Char, 0, "FoodGroup");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm3c", OleDbType.Char, 0, "FoodName");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm4c", OleDbType.Double, 0, "ServingSize");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm5c", OleDbType.Char, 0, "ServingType");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm6c", OleDbType.Double, 0, "Calories");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm7c", OleDbType.Double, 0, "TotalFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm8c", OleDbType.Double, 0, "SaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm9c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm10c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm11c", OleDbType.Double, 0, "Cholesterol");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm12c", OleDbType.Double, 0, "Sodium");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm13c", OleDbType.Double, 0, "Carbohydrates");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm14c", OleDbType.Double, 0, "Fiber");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm15c", OleDbType.Double, 0, "Sugar");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm16c", OleDbType.Double, 0, "Protein");
			p.SourceVersion = System.Data.DataRowVersion.Current;

			// From here on come the Original values, matching the WHERE markers in the same column
			// order as the SET list.
			p = pc.Add("parm1o", OleDbType.Char, 0, "UserId");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm2o", OleDbType.Char, 0, "FoodGroup");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm3o", OleDbType.Char, 0, "FoodName");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm4o", OleDbType.Double, 0, "ServingSize");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm5o", OleDbType.Char, 0, "ServingType");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm6o", OleDbType.Double, 0, "Calories");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm7o", OleDbType.Double, 0, "TotalFat");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm8o", OleDbType.Double, 0, "SaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm9o", OleDbType.Double, 0, "PolyUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm10o", OleDbType.Double, 0, "MonoUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm11o", OleDbType.Double, 0, "Cholesterol");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm12o", OleDbType.Double, 0, "Sodium");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm13o", OleDbType.Double, 0, "Carbohydrates");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm14o", OleDbType.Double, 0, "Fiber");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm15o", OleDbType.Double, 0, "Sugar");
			p.SourceVersion = System.Data.DataRowVersion.Original;
			p = pc.Add("parm16o", OleDbType.Double, 0, "Protein");
			p.SourceVersion = System.Data.DataRowVersion.Original;

			return cmd;
		}

		/// <summary>
		/// Builds the insert for new food list rows: 16 columns with no id column, and parameters
		/// in column order reading Current values.
		/// </summary>
		private OleDbCommand mInsertCmdFoods(OleDbConnection cn, string tbl)
		{
			OleDbCommand cmd;
			OleDbParameter p;
			OleDbParameterCollection pc;

			cmd = new OleDbCommand("INSERT INTO [" + tbl + 
				"] ([UserId], [FoodGroup], [FoodName], [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat]," +
				" [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein]) " +
				"VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", cn);

			pc = cmd.Parameters;
			p = pc.Add("parm1c", OleDbType.Char, 0, "UserId");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm2c", OleDbType.Char, 0, "FoodGroup");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm3c", OleDbType.Char, 0, "FoodName");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm4c", OleDbType.Double, 0, "ServingSize");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm5c", OleDbType.Char, 0, "ServingType");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm6c", OleDbType.Double, 0, "Calories");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm7c", OleDbType.Double, 0, "TotalFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm8c", OleDbType.Double, 0, "SaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm9c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm10c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm11c", OleDbType.Double, 0, "Cholesterol");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm12c", OleDbType.Double, 0, "Sodium");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm13c", OleDbType.Double, 0, "Carbohydrates");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm14c", OleDbType.Double, 0, "Fiber");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm15c", OleDbType.Double, 0, "Sugar");
			p.SourceVersion = System.Data.DataRowVersion.Current;
			p = pc.Add("parm16c", OleDbType.Double, 0, "Protein");
			p.SourceVersion = System.Data.DataRowVersion.Current;

			return cmd;
		}

	}
}
