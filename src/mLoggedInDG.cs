/*
 * Shows the user ids held in the logged-in table in a read-only grid and lets the user remove
 * entries from it. On Load, mInit opens a connection, fills a data set through an adapter and
 * binds a sorted, read-only view to the grid. Each Delete click marks the selected view row as
 * deleted in the table and counts it. Done sends those deletions to the database with a delete
 * command built at that point, then disposes every data object and hides the form, so the data
 * fields hold objects only between mInit and mDone.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FoodDB {
	public class mLoggedInDG : System.Windows.Forms.Form {
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.Button bdelete;
		private System.Windows.Forms.DataGrid tlogdg;
		private System.Windows.Forms.PictureBox phelp;

		/// <summary>
		/// Data objects created in mInit and shared by mDelete, mDone and mDeleteCmd; mDone
		/// disposes each of them and sets it to null.
		/// </summary>
		System.Data.OleDb.OleDbConnection cn;
		System.Data.OleDb.OleDbDataAdapter da;
		System.Data.DataSet ds;
		System.Data.DataTable dt;
		System.Data.DataView dv;

		/// <summary>
		/// Number of rows marked deleted since mInit or the last save; mDone writes to the database
		/// only when it is above zero.
		/// </summary>
		private int cDeleted;
		private System.ComponentModel.Container components = null;
		// mLoggedInDG ----------------------------------------------------------*
		// Constructor: hooks events to methods.
		// ----------------------------------------------------------------------*
		public mLoggedInDG() {
			InitializeComponent();
			// Load runs mInit before the form is first shown, and Activated moves focus to Done
			// each time the form becomes active.
			this.Load += new System.EventHandler(this.mInit);
			this.Activated += new System.EventHandler(this.mSetFocus);
			this.bdelete.Click += new System.EventHandler(this.mDelete);
			this.bdone.Click += new System.EventHandler(this.mDone);
			this.phelp.Click += new EventHandler(this.mHelp);
			this.phelp.MouseEnter += new EventHandler(this.mMEHelp);
			this.phelp.MouseLeave += new EventHandler(this.mMLHelp);
			// END mLoggedInDG --------------------------------------------------*
			}

		protected override void Dispose(bool disposing) {
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
			} // Dispose

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mLoggedInDG));
			this.tlogdg = new System.Windows.Forms.DataGrid();
			this.bdone = new System.Windows.Forms.Button();
			this.bdelete = new System.Windows.Forms.Button();
			this.phelp = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.tlogdg)).BeginInit();
			this.SuspendLayout();
			// 
			// tlogdg
			// 
			this.tlogdg.CaptionFont = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.tlogdg.DataMember = "";
			this.tlogdg.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.tlogdg.HeaderFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.tlogdg.HeaderForeColor = System.Drawing.Color.Blue;
			this.tlogdg.Location = new System.Drawing.Point(8, 8);
			this.tlogdg.Name = "tlogdg";
			this.tlogdg.Size = new System.Drawing.Size(200, 200);
			this.tlogdg.TabIndex = 0;
			this.tlogdg.TabStop = false;
			// 
			// bdone
			// 
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.bdone.Location = new System.Drawing.Point(104, 224);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 22;
			this.bdone.Text = "Done";
			// 
			// bdelete
			// 
			this.bdelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.bdelete.Location = new System.Drawing.Point(24, 224);
			this.bdelete.Name = "bdelete";
			this.bdelete.Size = new System.Drawing.Size(75, 24);
			this.bdelete.TabIndex = 21;
			this.bdelete.Text = "Delete";
			// 
			// phelp
			// 
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(184, 224);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 26;
			this.phelp.TabStop = false;
			// 
			// mLoggedInDG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(216, 262);
			this.ControlBox = false;
			this.Controls.Add(this.phelp);
			this.Controls.Add(this.bdone);
			this.Controls.Add(this.bdelete);
			this.Controls.Add(this.tlogdg);
			this.MaximumSize = new System.Drawing.Size(224, 296);
			this.MinimumSize = new System.Drawing.Size(224, 296);
			this.Name = "mLoggedInDG";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "mLoggedInDG";
			((System.ComponentModel.ISupportInitialize)(this.tlogdg)).EndInit();
			this.ResumeLayout(false);

			} // InitializeComponent
		#endregion
		// mInit ----------------------------------------------------------------*
		// Initializes form controls.
		// ----------------------------------------------------------------------*
		private void mInit(object sender, System.EventArgs e) {
			this.Text = "Logged-In Users";
			tlogdg.CaptionText = "Logged In Users";
			tlogdg.CaptionVisible = false;
			tlogdg.HeaderFont = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
			tlogdg.HeaderForeColor = Color.Navy;
			cn = new System.Data.OleDb.OleDbConnection(mData.cCN);
			string cmd = "SELECT [userid] FROM [" + mData.ctLoggedIn + "]";
			da = new System.Data.OleDb.OleDbDataAdapter(cmd, cn);
			ds = new DataSet();
			da.Fill(ds, mData.ctLoggedIn);
			dt = ds.Tables[mData.ctLoggedIn];
			dv = new DataView(dt);
			// The view starts read-only so the grid itself cannot add, change or remove rows;
			// mDelete lifts AllowDelete only around its own delete.
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			// Sorting by userid orders the grid rows, so a grid row number indexes the sorted view
			// rather than the table.
			dv.Sort = "userid";
			tlogdg.SetDataBinding(dv, null);
			cDeleted = 0;
			// END mInit --------------------------------------------------------*
			}

		// mHelp ----------------------------------------------------------------*
		// Calls help.
		// ----------------------------------------------------------------------*
		private void mHelp(object sender, System.EventArgs e) {
			this.Cursor = Cursors.Arrow;
			// Topic id 10 is set before Show so it is in place when the help window appears.
			mFoodDB.help.pHelpId = 10;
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

		// mDelete --------------------------------------------------------------*
		// Hides help.
		// Flags selected row for deletion.
		// ----------------------------------------------------------------------*
		private void mDelete(object sender, System.EventArgs e) {
			mFoodDB.help.Hide();
			if (dv.Count > 0) {
				dv.AllowDelete = true;
				// Deleting through the view marks the underlying table row as deleted instead of
				// dropping it, which is what lets da.Update later send a DELETE for it; the row
				// leaves the view at once.
				dv.Delete(tlogdg.CurrentCell.RowNumber);
				// Rebinding refreshes the grid after the view has lost a row.
				tlogdg.SetDataBinding(dv, null);
				dv.AllowDelete = false;
				cDeleted += 1;
				}
			// END mDelete ------------------------------------------------------*
			}

		// mDone ----------------------------------------------------------------*
		// Hides help.
		// Updates tLoggedIn database.
		// ----------------------------------------------------------------------*
		private void mDone(object sender, System.EventArgs e) {
			mFoodDB.help.Hide();
			if (cDeleted > 0) {
				// The delete command is built here, not in mInit, because it is needed only when
				// cDeleted shows at least one deletion.
				da.DeleteCommand = mDeleteCmd();
				try {
					// Update runs the delete command once for each row in the Deleted state; on
					// failure the error is reported and the teardown below still runs.
					da.Update(dt);
					}
				catch (System.Exception ex) {
					mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mLoggedInDG");
					}
				catch {
					mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mLoggedInDG");
					}
				cDeleted = 0;
				}

			// Every data object is released here whether or not anything was saved, so the data
			// fields are null once the form hides.
			dv.Dispose();
			dv = null;

			dt.Clear();
			dt.Dispose();
			dt = null;

			ds.Clear();
			ds.Dispose();
			ds = null;

			da.Dispose();
			da = null;

			cn.Dispose();
			cn = null;

			this.Hide();
			// END mDone --------------------------------------------------------*
			}

		// mSetFocus ------------------------------------------------------------*
		// Sets mouse focus to Done button.
		// ----------------------------------------------------------------------*
		private void mSetFocus(object sender, System.EventArgs e) {
			bdone.Focus();
			// END mSetFocus ----------------------------------------------------*
			}

		// mDeleteCmd -----------------------------------------------------------*
		// Build delete command for tLoggedIn dataset.
		// Returns copy of updated command.
		// ----------------------------------------------------------------------*
		private OleDbCommand mDeleteCmd() {
			// The ? placeholder is positional under OLE DB, so the single parameter added below
			// fills it.
			string cmd = "DELETE FROM [" + mData.ctLoggedIn + "] WHERE [userid]=?";
			OleDbCommand ocmd = new OleDbCommand(cmd, cn);
			OleDbParameter arg;
			OleDbParameterCollection parm = ocmd.Parameters;
			arg = parm.Add("parm1o", OleDbType.Char, 0, "userid");
			// Deleted rows keep only their original values, so the key is read from the Original
			// version; the parameter name plays no part in binding.
			arg.SourceVersion = DataRowVersion.Original;
			return ocmd;
			} // mDeleteCmd
		} // mLoggedInDG
	} // FoodDB
