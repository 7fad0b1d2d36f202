/*
 * Lists the rows of the user table in a read-only grid and lets the operator add, edit and delete
 * users through the shared modal dialog mFoodDB.userae, keeping every change in an in-memory
 * DataSet until Done writes the table back. mInit runs on Load: it fills the DataSet through an
 * OleDbDataAdapter and binds a locked, userid-sorted DataView to the grid. Each button handler
 * briefly lifts the view's Allow flags, changes the row, rebinds the grid and locks the view
 * again. mDone attaches hand-built UPDATE, INSERT and DELETE commands, pushes all pending row
 * changes with one da.Update, then disposes and nulls the data objects and hides the form. The
 * field cBtn records the last button used so that mSetFocus can put focus back on that button when
 * the form is activated.
 */
namespace FoodDB {
   using System;
   using System.Drawing;
   using System.ComponentModel;
   using System.Data;
   using System.Windows.Forms;
   using System.Data.OleDb;

   // Class: mUserDG
   // 
   // Initialization:
   //    <-- [mFoodDB.mUsers]
   //
   // Uses:
   //    --> [userae.Show]     USERAE MODAL FORMAT
   //    --> [mFoodDB.help]    HELP MODAL FORMAT
   //    --> <<mData>>         GLOBALS
   //
   // 1. Processes the users in the user table
   // Note that the admin and guest users cannot be changed, but can have
   // other user data files.
   //
   // History:
   //    06/04/03  Version 1.0.0
   //    20/08/03  Version 1.0.1

   public class mUserDG:Form {

      #region DATA

      #region OBJECTS
         Button         bdone;
         Button         bdelete;
         DataGrid       tuserdg;
         Button         bedit;
         Button         badd;
         Label          lnote;
         PictureBox     phelp;
      #endregion

      #region COMPONENTS
         /// <summary>
         /// Built from mData.cCN in mInit and disposed in mDone; the adapter and the three
         /// hand-built commands all use this one connection.
         /// </summary>
         OleDbConnection      cn;
         OleDbDataAdapter     da  = null;
         /// <summary>
         /// ds holds the single table filled as mData.ctUser; dv is the locked, sorted view the
         /// grid shows; rv is the row view the last handler acted on.
         /// </summary>
         DataSet              ds  = null;
         DataTable            dt  = null;
         DataView             dv  = null;
         DataRowView          rv  = null;
         DataGridTableStyle   ts  = null;

         /// <summary>
         /// Last button used: 1 Add, 2 Edit, 3 Delete, 4 Done or initial state; mSetFocus reads it
         /// on every activation.
         /// </summary>
         int          cBtn;
         string       e0     = "User Check";
         string       e1     = "You cannot delete the 'admin' or 'guest' users.";
         string       e2     = "You cannot edit the 'admin' or 'guest' users.";
         /// <summary>
         /// Left unset here and built in mInit, because its text includes the user limit
         /// mData.dbUsers.
         /// </summary>
         string       e3;
         string       e4     = "Delete Check";
         string       e5     = "Are you sure you want to delete this user and all the user's data?";
         string       e6     = "You cannot change the userid.  The original one will be kept.";
      #endregion

      #region CONTAINERS
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      #endregion

      #endregion


      #region FORM DESIGN

      #region CONSTRUCTOR
         /// <summary>
         /// Only wires events; the data objects stay null until the Load event runs mInit.
         /// </summary>
         public mUserDG() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Register Init function for when the form loads
            Load += new System.EventHandler(this.mInit);

            // Register Setfocus function for when the form activates
            Activated += new System.EventHandler(this.mSetFocus);

            // Register Add function for when the Add button is clicked
            badd.Click += new System.EventHandler(this.mAdd);

            // Register Edit function for when the Edit button is clicked
            bedit.Click += new System.EventHandler(this.mEdit);

            // Register Delete function for when the Delete button is clicked
            bdelete.Click += new System.EventHandler(this.mDelete);

            // Register Done function for when the Done button is clicked
            bdone.Click += new System.EventHandler(this.mDone);

            // Register help functions for the help image
            phelp.Click += new EventHandler(this.mHelp);
            // The cursor turns to a hand while over the help image and back to an arrow when it
            // leaves.
            phelp.MouseEnter += new System.EventHandler(this.mMEHelp);
            phelp.MouseLeave += new System.EventHandler(this.mMLHelp);

         }
      #endregion

      #region FORMS CLEANUP
      /// <summary>
        /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
        // Designer components are disposed only on an explicit Dispose, not from the finalizer.
        if( disposing ) {
          if (components != null) {
            components.Dispose();
          }
        }
        base.Dispose( disposing );
      }
      #endregion

      #region FORM SETUP
      #region Windows Form Designer generated code
      /// <summary>
        /// Required method for Designer support -- do not modify
        /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mUserDG));
            this.bdone = new System.Windows.Forms.Button();
            this.bdelete = new System.Windows.Forms.Button();
            this.tuserdg = new System.Windows.Forms.DataGrid();
            this.bedit = new System.Windows.Forms.Button();
            this.badd = new System.Windows.Forms.Button();
            this.lnote = new System.Windows.Forms.Label();
            this.phelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tuserdg)).BeginInit();
            this.SuspendLayout();
            // 
            // bdone
            // 
            this.bdone.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.bdone.Location = new System.Drawing.Point(408, 424);
            this.bdone.Name = "bdone";
            this.bdone.Size = new System.Drawing.Size(75, 24);
            this.bdone.TabIndex = 4;
            this.bdone.Text = "Done";
            // 
            // bdelete
            // 
            this.bdelete.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.bdelete.Location = new System.Drawing.Point(328, 424);
            this.bdelete.Name = "bdelete";
            this.bdelete.Size = new System.Drawing.Size(75, 24);
            this.bdelete.TabIndex = 3;
            this.bdelete.Text = "Delete";
            // 
            // tuserdg
            // 
            this.tuserdg.CaptionFont = new Font("Century", 12F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.tuserdg.DataMember = "";
            this.tuserdg.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.tuserdg.HeaderFont = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
            this.tuserdg.HeaderForeColor = System.Drawing.Color.Blue;
            this.tuserdg.Location = new System.Drawing.Point(8, 8);
            this.tuserdg.Name = "tuserdg";
            this.tuserdg.Size = new System.Drawing.Size(504, 400);
            this.tuserdg.TabIndex = 0;
            this.tuserdg.TabStop = false;
            // 
            // bedit
            // 
            this.bedit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.bedit.Location = new System.Drawing.Point(248, 424);
            this.bedit.Name = "bedit";
            this.bedit.Size = new System.Drawing.Size(75, 24);
            this.bedit.TabIndex = 2;
            this.bedit.Text = "Edit";
            // 
            // badd
            // 
            this.badd.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.badd.Location = new System.Drawing.Point(168, 424);
            this.badd.Name = "badd";
            this.badd.Size = new System.Drawing.Size(75, 24);
            this.badd.TabIndex = 1;
            this.badd.Text = "Add";
            // 
            // lnote
            // 
            this.lnote.Font = new Font("Century", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.lnote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lnote.Location = new System.Drawing.Point(8, 424);
            this.lnote.Name = "lnote";
            this.lnote.Size = new System.Drawing.Size(152, 32);
            this.lnote.TabIndex = 31;
            this.lnote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // phelp
            // 
            this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
            this.phelp.Location = new System.Drawing.Point(488, 424);
            this.phelp.Name = "phelp";
            this.phelp.Size = new System.Drawing.Size(20, 20);
            this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.phelp.TabIndex = 32;
            this.phelp.TabStop = false;
            // 
            // mUserDG
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 462);
            this.ControlBox = false;
            this.Controls.Add(this.phelp);
            this.Controls.Add(this.bedit);
            this.Controls.Add(this.badd);
            this.Controls.Add(this.bdone);
            this.Controls.Add(this.bdelete);
            this.Controls.Add(this.tuserdg);
            this.Controls.Add(this.lnote);
            this.MaximumSize = new System.Drawing.Size(528, 496);
            this.MinimumSize = new System.Drawing.Size(528, 496);
            this.Name = "mUserDG";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "mUserDG";
            ((System.ComponentModel.ISupportInitialize)(this.tuserdg)).EndInit();
            this.ResumeLayout(false);

      }
        #endregion
      #endregion

      #endregion


      #region PROGRAM CODE

      #region FORM INIT
      // Code to inialize form variables and objects
      
      private void mInit(object sender, System.EventArgs e) {

         // set the screen text
         cBtn = 4;
         // With cBtn at 4, the first activation puts focus on the Done button.
         Text = "User Information";
         tuserdg.CaptionText    = "User Information";
         tuserdg.CaptionVisible = false;

         // For example, if mData.dbUsers is 5, the message reads "Limited to 5, plus 'admin' and
         // 'guest'."
         e3 = "Too many users already created.\rLimited to " + mData.dbUsers + ", plus 'admin' and 'guest'.";
         lnote.Text = "";

         // set up the data
         cn      = new OleDbConnection(mData.cCN);
         // These six columns are the same ones, in the same order, that the UPDATE, INSERT and
         // DELETE commands built below refer to.
         string sqlQry      = "SELECT [name], [userid], [password], [security], [created], [accessed] FROM [" + mData.ctUser + "]";
         da      = new OleDbDataAdapter(sqlQry, cn);
         ds      = new DataSet();
         // Fill loads the rows into a table named mData.ctUser inside ds, and that name is used to
         // fetch dt on the next line.
         da.Fill(ds, mData.ctUser);
         dt      = ds.Tables[mData.ctUser];
         dv      = new DataView(dt);
         // The view is locked so the grid cannot change rows directly; only the button handlers
         // open these flags, and only briefly.
         dv.AllowDelete = false;
         dv.AllowEdit   = false;
         dv.AllowNew    = false;
         // The grid shows rows in userid order, so a grid row number indexes dv, not dt; mEdit and
         // mDelete rely on this.
         dv.Sort        = "userid";

         tuserdg.SetDataBinding(dv, null);

         // set up the table style
         ts                = new DataGridTableStyle();
         // MappingName must equal the bound table's name for the grid to apply this style; the
         // lookup of the "password" column below relies on the grid having filled in column styles
         // for the bound columns.
         ts.MappingName    = mData.ctUser;

         tuserdg.TableStyles.Add(ts);

         // The password column is shrunk to zero width unless the signed-in user has admin
         // security and is also the admin userid.
         if (mData.dbUserSec != mData.csAdmin || mData.dbUserId != mData.cAdmin) {
            tuserdg.TableStyles[0].GridColumnStyles["password"].Width = 0;
         }

         tuserdg.TableStyles[0].HeaderFont       = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
         tuserdg.TableStyles[0].HeaderForeColor  = System.Drawing.Color.Navy;

      }  // mInit

      // Code to show the help screen
      void mHelp(object sender,EventArgs e) {
         Cursor = System.Windows.Forms.Cursors.Arrow;
         // Help topic 16 is set first, then the shared help form is hidden and shown again.
         mFoodDB.help.pHelpId = 16;
         mFoodDB.help.Hide();
         mFoodDB.help.Show();
      }

      // Code to show the hand cursor over the help image
      void mMEHelp(object sender,EventArgs e) {
         Cursor = System.Windows.Forms.Cursors.Hand;
      }

      // Code to restore the arrow cursor
      void mMLHelp(object sender,EventArgs e) {
         Cursor = System.Windows.Forms.Cursors.Arrow;
      }
      #endregion

      #region FORM PROCESSING

      #region FORM BUTTON CODE
      // Code to add a new user to the user table
      //
      // Data Updates not required
      private void mAdd(object sender, System.EventArgs e) {
         // The help form is hidden before any dialog or message is shown.
         mFoodDB.help.Hide();
         // check the user limit, not counting the admin and guest users
         if (dv.Count-2 < mData.dbUsers) {
            cBtn = 1;
            // The dialog gets the add mode, a column number of 0, blank text fields and ordinary
            // user security.
            mFoodDB.userae.pAE = (int)mData.mAddEdt.Add;
            mFoodDB.userae.pCOL = 0;
            mFoodDB.userae.pNAM = "";                  // initialize the fields
            mFoodDB.userae.pUID = "";
            mFoodDB.userae.pPWD = "";
            mFoodDB.userae.pSEC = mData.csUser;
            // ShowDialog blocks until the dialog closes, and the outcome is read from pRTN, not
            // from the return value.
            mFoodDB.userae.ShowDialog(this);
            if (mFoodDB.userae.pRTN == (int)mData.mDialogResult.OK) {
               dv.AllowNew  = true;
               dv.AllowEdit = true;
               // After EndEdit the new row sits in dt in the Added state, so da.Update in mDone
               // sends it through the INSERT command.
               rv = dv.AddNew();                       // set up and update the new row
               rv.BeginEdit();
               rv["name"]     = mFoodDB.userae.pNAM;
               rv["userid"]   = mFoodDB.userae.pUID;
               rv["password"] = mFoodDB.userae.pPWD;
               rv["security"] = mFoodDB.userae.pSEC;
               // On a new user, created and accessed both get the same current time.
               rv["created"]  = System.DateTime.Now;
               rv["accessed"] = System.DateTime.Now;
               rv.EndEdit();
               // The grid is rebound to show the change, and then the view is locked again.
               tuserdg.SetDataBinding(dv, null);
               dv.AllowEdit = false;
               dv.AllowNew  = false;
            }
         } else {
            // Shows the user-limit message and returns focus to the Add button.
            mData.mErrorMsg((int)mData.mError.Error,e3, e0);
            badd.Focus();
            badd.Select();
         }
      }  // mAdd

      // Code to edit a user in the user table
      //
      // Data Updates not required
      private void mEdit(object sender, System.EventArgs e) {
         mFoodDB.help.Hide();
         cBtn = 2;
         // If the view is empty, nothing happens.
         if (dv.Count > 0) {
            // CurrentCell.RowNumber is the position in the sorted view, so it picks the row the
            // user selected.
            rv = dv[tuserdg.CurrentCell.RowNumber];
            if (rv["userid"].ToString() != mData.cAdmin 
            &&  rv["userid"].ToString() != mData.cGuest) {  // you cannot change the admin or guest user
               mFoodDB.userae.pAE = (int)mData.mAddEdt.Edit;
               // The dialog also gets the grid column that was selected when Edit was pressed.
               mFoodDB.userae.pCOL = tuserdg.CurrentCell.ColumnNumber;
               mFoodDB.userae.pNAM = rv["name"].ToString();
               mFoodDB.userae.pUID = rv["userid"].ToString();
               mFoodDB.userae.pPWD = rv["password"].ToString();
               mFoodDB.userae.pSEC = rv["security"].ToString();
               mFoodDB.userae.ShowDialog(this);
               if (mFoodDB.userae.pRTN == (int)mData.mDialogResult.OK) {
                  dv.AllowEdit = true;
                  rv.BeginEdit();
                  rv["name"]     = mFoodDB.userae.pNAM;
                  // The userid column is never assigned from the dialog. If the dialog returned a
                  // different userid, e6 is shown and the original value stays, so the row's
                  // current and original userid match.
                  if (rv["userid"].ToString() != mFoodDB.userae.pUID){
                     mData.mErrorMsg((int)mData.mError.Error, e6, e0);
                  }
                  rv["password"] = mFoodDB.userae.pPWD;
                  rv["security"] = mFoodDB.userae.pSEC;
                  // EndEdit marks the row Modified, so da.Update later sends the UPDATE command,
                  // matching the row on its original values.
                  rv.EndEdit();
                  tuserdg.SetDataBinding(dv, null);
                  dv.AllowEdit = false;
               }
            } else {
               mData.mErrorMsg((int)mData.mError.Error,e2, e0);
            }
         }
      }  // mEdit

      // Code to delete a user from the user table
      //
      // Data Updates: Days, Foods, Recipe, Recipe Names
      private void mDelete(object sender, System.EventArgs e) {
         mFoodDB.help.Hide();
         string userid = "";
         cBtn = 3;
         if (dv.Count > 0) {
            rv = dv[tuserdg.CurrentCell.RowNumber];
            // The userid is read before the row is deleted, because a deleted row's current values
            // can no longer be read.
            userid = rv["userid"].ToString();
            if (userid != mData.cAdmin && userid != mData.cGuest) {  // you cannot delete the admin
               // Only a Yes answer to the confirmation goes on to delete anything.
               if (mData.mErrorMsg2((int)mData.mError.Error, e5, e4) == System.Windows.Forms.DialogResult.Yes) {
                  // Refresh paints the wait note before the slower deletes of the user's other
                  // data begin.
                  lnote.Text = "Deleting user data.\nPlease wait.";
                  this.Refresh();
                  dv.AllowDelete = true;
                  // This only marks the user row deleted in dt; it reaches the database when mDone
                  // runs da.Update, while the four calls below run at once.
                  dv.Delete(tuserdg.CurrentCell.RowNumber);
                  tuserdg.SetDataBinding(dv,null);
                  dv.AllowDelete = false;
                  // procedures to delete the user's days, recipes, and foods
                  // delete the user's Day Data
                  mData.mDeleteDays(userid);
                  // delete the user's Recipe Data
                  mData.mDeleteRecipes(userid);
                  // delete the user's Recipe Name Data
                  mData.mDeleteRecipeNames(userid);
                  // delete the user's Food Data
                  mData.mDeleteFoods(userid);
                  lnote.Text = "";
                  this.Refresh();
               }
            } else {
               mData.mErrorMsg((int)mData.mError.Error,e1, e0);
            }
         }
      }  // mDelete
      
      // Code to update the user table, close and dispose everything, and hide the form
      //
      // Data Updates: User
      private void mDone(object sender, System.EventArgs e) {
         mFoodDB.help.Hide();
         cBtn = 4;
         // The three commands are built only when Done is pressed, just before they are needed,
         // and all use cn.
         da.UpdateCommand = this.mUpdateCmd();
         da.InsertCommand = this.mInsertCmd();
         da.DeleteCommand = this.mDeleteCmd();
         try {
            // Update sends each changed row in dt: Added rows through InsertCommand, Modified
            // through UpdateCommand, Deleted through DeleteCommand.
            da.Update(dt);
	      }
	      catch (Exception ex) {
		      // A failed Update, such as a concurrency error when an UPDATE or DELETE matches no
		      // row, is only reported, and the cleanup below still runs.
		      mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mUserDG");
	      }
	      catch {
		      // This catch takes any thrown object that does not derive from Exception.
		      mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mUserDG");
	      }
         // The style is removed from the grid before it is disposed. After these steps da, dv, dt
         // and ds are null, so Add, Edit, Delete and Done fail until mInit builds them again.
         tuserdg.TableStyles.Remove(ts);
         ts.Dispose();
         ts = null;
         rv = null;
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
         // The form is hidden, not closed, so the instance and its event wiring remain.
         this.Hide();
      }  // mDone
      #endregion

      // Code to set the focus on the appropriate button
      private void mSetFocus(object sender, System.EventArgs e) {
         // For example, after a delete cBtn is 3 and focus returns to Delete; 4 and any other
         // value fall to the Done button.
         switch(cBtn) {
            case 1:
               badd.Focus();
               badd.Select();
               break;
               
            case 2:
               bedit.Focus();
               bedit.Select();
               break;
            
            case 3:
               bdelete.Focus();
               bdelete.Select();
               break;
            
            default:
               bdone.Focus();
               bdone.Select();
               break;
         }
      }

      #region UPDATE COMMAND
      // Code to process a command to update the [user] table
      private OleDbCommand mUpdateCmd() {

         // SET takes each column's current value and WHERE requires all six original values to
         // match, so a row changed in the table since Fill is not overwritten.
         string sqlString;
         OleDbCommand cmd;

         // Setup and Execute Update SQL Query
         sqlString = "UPDATE [" + mData.ctUser + "]" +
                     " SET [name]=?," + 
                     " [userid]=?," + 
                     " [password]=?," + 
                     " [security]=?," + 
                     " [created]=?," + 
                     " [accessed]=?" + 
                     " WHERE (([name]=?)" + 
                     " AND ([userid]=?)" + 
                     " AND ([password]=?)" + 
                     " AND ([security]=?)" + 
                     " AND ([created]=?)" + 
                     " AND ([accessed]=?))";
         // OleDb binds the ? markers by position, not by name, so the parameter order below must
         // follow the order of the markers in sqlString.
         cmd = new OleDbCommand(sqlString,cn);
         OleDbParameter p;
         OleDbParameterCollection pms = cmd.Parameters;
         // The first six parameters feed SET from the Current row version, in column order; a size
         // of 0 leaves the size to the value.
         p = pms.Add("parm1c", OleDbType.Char, 0, "name");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm2c", OleDbType.Char, 0, "userid");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm3c", OleDbType.Char, 0, "password");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm4c", OleDbType.Char, 0, "security");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm5c", OleDbType.Date   , 0, "created");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm6c", OleDbType.Date   , 0, "accessed");
         p.SourceVersion = DataRowVersion.Current;
         // The next six feed the WHERE clause from the Original row version, in the same column
         // order.
         p = pms.Add("parm1o", OleDbType.Char, 0, "name");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm2o", OleDbType.Char, 0, "userid");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm3o", OleDbType.Char, 0, "password");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm4o", OleDbType.Char, 0, "security");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm5o", OleDbType.Date   , 0, "created");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm6o", OleDbType.Date   , 0, "accessed");
         p.SourceVersion = DataRowVersion.Original;

         return cmd;
      }
      #endregion

      #region INSERT COMMAND
      // Code to process a command to insert into the [user] table
      private OleDbCommand mInsertCmd() {

         // An added row has no original version, so the insert uses only current values.
         string sqlString;
         OleDbCommand cmd;

         // Setup and Execute Insert SQL Query
         sqlString = "INSERT INTO [" + mData.ctUser + "]" + 
                     " ([name]," + 
                     " [userid]," + 
                     " [password]," + 
                     " [security]," +
                     " [created]," + 
                     " [accessed])" +
                     " VALUES (?, ?, ?, ?, ?, ?)";
         cmd = new OleDbCommand(sqlString,cn);
         OleDbParameter p;
         OleDbParameterCollection pms = cmd.Parameters;
         // Parameters follow the column list in the INSERT, one per ? in VALUES.
         p = pms.Add("parm1c", OleDbType.Char, 0, "name");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm2c", OleDbType.Char, 0, "userid");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm3c", OleDbType.Char, 0, "password");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm4c", OleDbType.Char, 0, "security");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm5c", OleDbType.Date   , 0, "created");
         p.SourceVersion = DataRowVersion.Current;
         p = pms.Add("parm6c", OleDbType.Date   , 0, "accessed");
         p.SourceVersion = DataRowVersion.Current;

         return cmd;
      }
      #endregion

      #region DELETE COMMAND
      // Code to process a command to delete from the [user] table
      private OleDbCommand mDeleteCmd() {

         // Only original values are used, because a deleted row no longer has a current version.
         string sqlString;
         OleDbCommand cmd;

         // Setup and Execute Delete SQL Query
         sqlString = "DELETE FROM [" + mData.ctUser + "]" + 
                     " WHERE (([name]=?)" + 
                     " AND ([userid]=?)" + 
                     " AND ([password]=?)" + 
                     " AND ([security]=?)" + 
                     " AND ([created]=?)" + 
                     " AND ([accessed]=?))";
         cmd = new OleDbCommand(sqlString,cn);
         OleDbParameter p;
         OleDbParameterCollection pms = cmd.Parameters;
         // The six Original parameters follow the WHERE order, so a row deletes only if every
         // stored column still matches what was loaded.
         p = pms.Add("parm1o", OleDbType.Char, 0, "name");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm2o", OleDbType.Char, 0, "userid");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm3o", OleDbType.Char, 0, "password");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm4o", OleDbType.Char, 0, "security");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm5o", OleDbType.Date   , 0,  "created");
         p.SourceVersion = DataRowVersion.Original;
         p = pms.Add("parm6o", OleDbType.Date   , 0, "accessed");
         p.SourceVersion = DataRowVersion.Original;

         return cmd;
      }
      #endregion

      #endregion

      #endregion

   }  // mUserDG
}  // FoodDB
