/*
 * Shows one user's food log in a read-only grid in one of three modes held in cDetSum: the food
 * rows of the current day (1), one summary row per day (2) or one summary row per month (any other
 * value). Labels under the grid show nutrient totals or averages. mGetData builds the query for
 * the mode, fills a DataSet through an OleDb adapter, binds a DataView and styles the columns, and
 * mCloseData tears all of that down again. In day mode the Add, Edit, Delete and Duplicate buttons
 * change only the in-memory table and count each change in xDirty; mSetData later writes the
 * changes back through hand-built INSERT, UPDATE and DELETE commands. Actions that leave the
 * current view save (mSelect only when xDirty is nonzero), then close, then reload or hide, and
 * that order matters because mCloseData disposes the table and adapter that mSetData uses.
 */
namespace FoodDB
{

    using System;
    using System.Data;
    using System.Drawing;
    using System.Data.OleDb;
    using System.Resources;
    using System.Windows.Forms;

	/// <summary>
	/// Summary description for mDailyFoodsDG.
	/// </summary>
	public class mDailyFoodsDG : System.Windows.Forms.Form
    {
        /// <summary>
        /// Caption and text of the message shown when Add, Edit, Delete or Duplicate is clicked
        /// while mData.dbCurrWt is not above zero.
        /// </summary>
        String e0 = "Weight Check";
        String e1 = "Must first click 'Select' to enter your weight.";

        private System.Windows.Forms.Button bduplicate;
        private System.Windows.Forms.Button bselect;
        private System.Windows.Forms.Button bedit;
        private System.Windows.Forms.Button badd;
        private System.Windows.Forms.Button bdone;
        private System.Windows.Forms.Button bdelete;
        private System.Windows.Forms.Button bdetsum;
        /// <summary>
        /// The grid is bound to dv, so its row numbers index dv directly; Edit, Delete and
        /// Duplicate rely on this when they read CurrentCell.RowNumber.
        /// </summary>
        private System.Windows.Forms.DataGrid tfooddg;
        /// <summary>
        /// Connection, adapter, data set, table and view are created anew by every mGetData call
        /// and disposed by mCloseData, so none of them may be used between those two calls.
        /// </summary>
        private System.Data.OleDb.OleDbConnection cn;
        private System.Data.OleDb.OleDbDataAdapter da;
        private System.Data.DataSet ds;
        private System.Data.DataTable dt;
        private System.Data.DataView dv;
        /// <summary>
        /// Row views held across the steps of one change: rv for Add and Edit, rv1 as the source
        /// and rv2 as the copy in Duplicate; mCloseData clears all three.
        /// </summary>
        private System.Data.DataRowView rv;
        private System.Data.DataRowView rv1;
        private System.Data.DataRowView rv2;
        /// <summary>
        /// The single table style attached to the grid. Code elsewhere reaches it as
        /// TableStyles[0], so exactly one style may be attached at a time.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle ts;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Reads 'Totals:' in day mode and 'Averages:' in the summary modes, and labels the row of
        /// t* value labels beside it.
        /// </summary>
        private System.Windows.Forms.Label ltotal;
        /// <summary>
        /// Each t label shows one nutrient's total or average, written by mSumColumns or
        /// mAvgColumns. Each sits under its heading label at the same x position.
        /// </summary>
        private System.Windows.Forms.Label tprot;
        private System.Windows.Forms.Label tsug;
        private System.Windows.Forms.Label tfib;
        private System.Windows.Forms.Label tcarb;
        private System.Windows.Forms.Label tsod;
        private System.Windows.Forms.Label tchol;
        private System.Windows.Forms.Label tmfat;
        private System.Windows.Forms.Label tpfat;
        private System.Windows.Forms.Label tsfat;
        private System.Windows.Forms.Label ttfat;
        private System.Windows.Forms.Label tcal;
        /// <summary>
        /// Status text shown while the graph loads; it is cleared once the chart dialog closes.
        /// </summary>
        private System.Windows.Forms.Label lnote;
        private System.Windows.Forms.Button bchart;
        private System.Windows.Forms.PictureBox phelp;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Positional filter fragments: wh1 binds the user id and wh2 the day. wh joins whichever
        /// of them the current mode needs into a WHERE clause.
        /// </summary>
        private string wh1;
        private string wh2;
        private string wh;
        /// <summary>
        /// Code of the last button used, 1 to 8. mSetFocus reads it on each activation to put focus
        /// back on that button; the 6 set at load falls to the default case and lands on Done.
        /// </summary>
        private int cBtn;
        /// <summary>
        /// Count of grid changes not yet written. mInit and mSelect reset it to zero, and mSelect
        /// writes only when it is above zero.
        /// </summary>
        private int xDirty;
        /// <summary>
        /// View mode: 1 is day detail, 2 is daily summary and any other value is monthly summary.
        /// It is set from outside through pDetSum and cycled by mDetSum.
        /// </summary>
        private int cDetSum;
        /// <summary>
        /// cd and cw are the current day and its weight, fd and fw the first day and its weight,
        /// all read from mData in mGetData; tm, dd and dw are derived from them for the title.
        /// </summary>
        private DateTime cd;
        private DateTime fd;
        private TimeSpan tm;
        private double cw;
        private double fw;
        private double dw;
        private double dd;
        /// <summary>
        /// Last DayID handed out. It is seeded from mData.mLastDayID() at load and incremented
        /// before each added or duplicated row takes it, so each new row in a session gets a
        /// different key.
        /// </summary>
        private long cNext;
        /// <summary>
        /// Running sums of the eleven nutrient columns. mSumColumns and mAvgColumns reset them to
        /// zero and refill them on every call.
        /// </summary>
        private double xCal;
        private double xTFat;
        private double xSFat;
        private double xPFat;
        private double xMFat;
        private double xChol;
        private double xSod;
        private double xCarb;
        private double xFib;
        private double xSug;
        private double xProt;
        /// <summary>
        /// Wires the handlers after InitializeComponent has created the controls. Load runs mInit
        /// when the form is first shown. Activated runs mSetFocus each time the form becomes active
        /// again, including after each modal dialog opened from it closes.
        /// </summary>
        public mDailyFoodsDG()
		{
            this.InitializeComponent();
            //Button Clicks
            this.Load += new System.EventHandler(this.mInit);
            this.Activated += new EventHandler(this.mSetFocus);
            bselect.Click += new System.EventHandler(this.mSelect);
            badd.Click += new System.EventHandler(this.mAdd);
            bedit.Click += new System.EventHandler(this.mEdit);
            bdelete.Click += new System.EventHandler(this.mDelete);
            bduplicate.Click += new System.EventHandler(this.mDuplicate);
            bdone.Click += new System.EventHandler(this.mDone);
            bdetsum.Click += new System.EventHandler(this.mDetSum);
            bchart.Click += new System.EventHandler(this.mChart);
            //Help
            phelp.Click  += new EventHandler(this.mHelp);
            phelp.MouseEnter  += new EventHandler(this.mMEHelp);
            phelp.MouseLeave  += new EventHandler(this.mMLHelp);
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            ResourceManager resources = new ResourceManager(typeof(mDailyFoodsDG));
            this.bduplicate = new System.Windows.Forms.Button();
            this.bselect = new System.Windows.Forms.Button();
            this.bedit = new System.Windows.Forms.Button();
            this.badd = new System.Windows.Forms.Button();
            this.bdone = new System.Windows.Forms.Button();
            this.bdelete = new System.Windows.Forms.Button();
            this.tfooddg = new System.Windows.Forms.DataGrid();
            this.ltotal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tprot = new System.Windows.Forms.Label();
            this.tsug = new System.Windows.Forms.Label();
            this.tfib = new System.Windows.Forms.Label();
            this.tcarb = new System.Windows.Forms.Label();
            this.tsod = new System.Windows.Forms.Label();
            this.tchol = new System.Windows.Forms.Label();
            this.tmfat = new System.Windows.Forms.Label();
            this.tpfat = new System.Windows.Forms.Label();
            this.tsfat = new System.Windows.Forms.Label();
            this.ttfat = new System.Windows.Forms.Label();
            this.tcal = new System.Windows.Forms.Label();
            this.bdetsum = new System.Windows.Forms.Button();
            this.bchart = new System.Windows.Forms.Button();
            this.lnote = new System.Windows.Forms.Label();
            this.phelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tfooddg)).BeginInit();
            this.SuspendLayout();
            // bduplicate
            this.bduplicate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bduplicate.Location = new System.Drawing.Point(784, 624);
            this.bduplicate.Name = "bduplicate";
            this.bduplicate.Size = new System.Drawing.Size(75, 24);
            this.bduplicate.TabIndex = 5;
            this.bduplicate.Text = "Duplicate";
            // bselect
            this.bselect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bselect.Location = new System.Drawing.Point(464, 624);
            this.bselect.Name = "bselect";
            this.bselect.Size = new System.Drawing.Size(75, 24);
            this.bselect.TabIndex = 1;
            this.bselect.Text = "Select";
            // bedit
            this.bedit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bedit.Location = new System.Drawing.Point(624, 624);
            this.bedit.Name = "bedit";
            this.bedit.Size = new System.Drawing.Size(75, 24);
            this.bedit.TabIndex = 3;
            this.bedit.Text = "Edit";
            // badd
            this.badd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.badd.Location = new System.Drawing.Point(544, 624);
            this.badd.Name = "badd";
            this.badd.Size = new System.Drawing.Size(75, 24);
            this.badd.TabIndex = 2;
            this.badd.Text = "Add";
            // bdone
            this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bdone.Location = new System.Drawing.Point(864, 624);
            this.bdone.Name = "bdone";
            this.bdone.Size = new System.Drawing.Size(75, 24);
            this.bdone.TabIndex = 6;
            this.bdone.Text = "Done";
            // bdelete
            this.bdelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bdelete.Location = new System.Drawing.Point(704, 624);
            this.bdelete.Name = "bdelete";
            this.bdelete.Size = new System.Drawing.Size(75, 24);
            this.bdelete.TabIndex = 4;
            this.bdelete.Text = "Delete";
            // tfooddg
            this.tfooddg.CaptionFont = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tfooddg.DataMember = "";
            this.tfooddg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tfooddg.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tfooddg.HeaderForeColor = System.Drawing.Color.Blue;
            this.tfooddg.Location = new System.Drawing.Point(8, 8);
            this.tfooddg.Name = "tfooddg";
            this.tfooddg.Size = new System.Drawing.Size(960, 536);
            this.tfooddg.TabIndex = 0;
            this.tfooddg.TabStop = false;
            // ltotal
            this.ltotal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ltotal.ForeColor = System.Drawing.Color.Navy;
            this.ltotal.Location = new System.Drawing.Point(64, 584);
            this.ltotal.Name = "ltotal";
            this.ltotal.Size = new System.Drawing.Size(64, 16);
            this.ltotal.TabIndex = 7;
            this.ltotal.Text = "Totals:";
            this.ltotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label2
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(136, 560);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "Calories";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label3
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(208, 560);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Total Fat";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label4
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(280, 560);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Sat. Fat";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label5
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Navy;
            this.label5.Location = new System.Drawing.Point(352, 560);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 16);
            this.label5.TabIndex = 11;
            this.label5.Text = "Poly. Fat";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label6
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Navy;
            this.label6.Location = new System.Drawing.Point(424, 560);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "Mono. Fat";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label7
            this.label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Navy;
            this.label7.Location = new System.Drawing.Point(496, 560);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 16);
            this.label7.TabIndex = 13;
            this.label7.Text = "Cholest.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label8
            this.label8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Navy;
            this.label8.Location = new System.Drawing.Point(856, 560);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 16);
            this.label8.TabIndex = 18;
            this.label8.Text = "Protein";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label9
            this.label9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Navy;
            this.label9.Location = new System.Drawing.Point(784, 560);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "Sugar";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label10
            this.label10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Navy;
            this.label10.Location = new System.Drawing.Point(712, 560);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 16;
            this.label10.Text = "Fiber";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label11
            this.label11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Navy;
            this.label11.Location = new System.Drawing.Point(640, 560);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 16);
            this.label11.TabIndex = 15;
            this.label11.Text = "Carbs";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label12
            this.label12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Navy;
            this.label12.Location = new System.Drawing.Point(568, 560);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 16);
            this.label12.TabIndex = 14;
            this.label12.Text = "Sodium";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tprot
            this.tprot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tprot.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tprot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tprot.ForeColor = System.Drawing.Color.Navy;
            this.tprot.Location = new System.Drawing.Point(856, 584);
            this.tprot.Name = "tprot";
            this.tprot.Size = new System.Drawing.Size(64, 16);
            this.tprot.TabIndex = 29;
            this.tprot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tsug
            this.tsug.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tsug.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tsug.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsug.ForeColor = System.Drawing.Color.Navy;
            this.tsug.Location = new System.Drawing.Point(784, 584);
            this.tsug.Name = "tsug";
            this.tsug.Size = new System.Drawing.Size(64, 16);
            this.tsug.TabIndex = 28;
            this.tsug.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tfib
            this.tfib.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tfib.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tfib.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tfib.ForeColor = System.Drawing.Color.Navy;
            this.tfib.Location = new System.Drawing.Point(712, 584);
            this.tfib.Name = "tfib";
            this.tfib.Size = new System.Drawing.Size(64, 16);
            this.tfib.TabIndex = 27;
            this.tfib.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tcarb
            this.tcarb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tcarb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tcarb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcarb.ForeColor = System.Drawing.Color.Navy;
            this.tcarb.Location = new System.Drawing.Point(640, 584);
            this.tcarb.Name = "tcarb";
            this.tcarb.Size = new System.Drawing.Size(64, 16);
            this.tcarb.TabIndex = 26;
            this.tcarb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tsod
            this.tsod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tsod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tsod.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsod.ForeColor = System.Drawing.Color.Navy;
            this.tsod.Location = new System.Drawing.Point(568, 584);
            this.tsod.Name = "tsod";
            this.tsod.Size = new System.Drawing.Size(64, 16);
            this.tsod.TabIndex = 25;
            this.tsod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tchol
            this.tchol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tchol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tchol.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tchol.ForeColor = System.Drawing.Color.Navy;
            this.tchol.Location = new System.Drawing.Point(496, 584);
            this.tchol.Name = "tchol";
            this.tchol.Size = new System.Drawing.Size(64, 16);
            this.tchol.TabIndex = 24;
            this.tchol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tmfat
            this.tmfat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tmfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tmfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tmfat.ForeColor = System.Drawing.Color.Navy;
            this.tmfat.Location = new System.Drawing.Point(424, 584);
            this.tmfat.Name = "tmfat";
            this.tmfat.Size = new System.Drawing.Size(64, 16);
            this.tmfat.TabIndex = 23;
            this.tmfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tpfat
            this.tpfat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tpfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tpfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpfat.ForeColor = System.Drawing.Color.Navy;
            this.tpfat.Location = new System.Drawing.Point(352, 584);
            this.tpfat.Name = "tpfat";
            this.tpfat.Size = new System.Drawing.Size(64, 16);
            this.tpfat.TabIndex = 22;
            this.tpfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tsfat
            this.tsfat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tsfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tsfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsfat.ForeColor = System.Drawing.Color.Navy;
            this.tsfat.Location = new System.Drawing.Point(280, 584);
            this.tsfat.Name = "tsfat";
            this.tsfat.Size = new System.Drawing.Size(64, 16);
            this.tsfat.TabIndex = 21;
            this.tsfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // ttfat
            this.ttfat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ttfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ttfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttfat.ForeColor = System.Drawing.Color.Navy;
            this.ttfat.Location = new System.Drawing.Point(208, 584);
            this.ttfat.Name = "ttfat";
            this.ttfat.Size = new System.Drawing.Size(64, 16);
            this.ttfat.TabIndex = 20;
            this.ttfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tcal
            this.tcal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tcal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tcal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcal.ForeColor = System.Drawing.Color.Navy;
            this.tcal.Location = new System.Drawing.Point(136, 584);
            this.tcal.Name = "tcal";
            this.tcal.Size = new System.Drawing.Size(64, 16);
            this.tcal.TabIndex = 19;
            this.tcal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // bdetsum
            this.bdetsum.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bdetsum.Location = new System.Drawing.Point(16, 624);
            this.bdetsum.Name = "bdetsum";
            this.bdetsum.Size = new System.Drawing.Size(88, 24);
            this.bdetsum.TabIndex = 7;
            this.bdetsum.Text = "DetSum";
            // bchart
            this.bchart.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bchart.Location = new System.Drawing.Point(112, 624);
            this.bchart.Name = "bchart";
            this.bchart.Size = new System.Drawing.Size(75, 24);
            this.bchart.TabIndex = 8;
            this.bchart.Text = "Graph";
            // lnote
            this.lnote.Font = new System.Drawing.Font("Century", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lnote.Location = new System.Drawing.Point(200, 624);
            this.lnote.Name = "lnote";
            this.lnote.Size = new System.Drawing.Size(256, 24);
            this.lnote.TabIndex = 30;
            this.lnote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // phelp
            this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
            this.phelp.Location = new System.Drawing.Point(944, 624);
            this.phelp.Name = "phelp";
            this.phelp.Size = new System.Drawing.Size(20, 20);
            this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.phelp.TabIndex = 31;
            this.phelp.TabStop = false;
            // mDailyFoodsDG
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(976, 662);
            this.ControlBox = false;
            this.Controls.Add(this.phelp);
            this.Controls.Add(this.lnote);
            this.Controls.Add(this.bchart);
            this.Controls.Add(this.bdetsum);
            this.Controls.Add(this.tprot);
            this.Controls.Add(this.tsug);
            this.Controls.Add(this.tfib);
            this.Controls.Add(this.tcarb);
            this.Controls.Add(this.tsod);
            this.Controls.Add(this.tchol);
            this.Controls.Add(this.tmfat);
            this.Controls.Add(this.tpfat);
            this.Controls.Add(this.tsfat);
            this.Controls.Add(this.ttfat);
            this.Controls.Add(this.tcal);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ltotal);
            this.Controls.Add(this.bduplicate);
            this.Controls.Add(this.bselect);
            this.Controls.Add(this.bedit);
            this.Controls.Add(this.badd);
            this.Controls.Add(this.bdone);
            this.Controls.Add(this.bdelete);
            this.Controls.Add(this.tfooddg);
            this.MaximumSize = new System.Drawing.Size(984, 696);
            this.MinimumSize = new System.Drawing.Size(984, 696);
            this.Name = "mDailyFoodsDG";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "mDailyFoodsDG";
            ((System.ComponentModel.ISupportInitialize)(this.tfooddg)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Write-only mode selector. It must be set before the form loads, because mInit reaches
        /// cDetSum through mGetData; a value left at 0 takes the monthly branch.
        /// </summary>
        public int pDetSum
        {
            set { this.cDetSum = value; }
        }
        /// <summary>
        /// Runs on Load. It clears the dirty count and loads the grid, then takes the last used
        /// DayID so that new rows continue from it, and sets cBtn to 6 so that the first activation
        /// focuses Done.
        /// </summary>
        private void mInit(object sender, System.EventArgs e)
        {
            this.Text = "Daily Foods for " + mData.dbUserNam;
            tfooddg.CaptionText = "Daily Foods";
            // The grid caption bar is hidden; the form title written in mGetData carries the user,
            // day and weight instead.
            tfooddg.CaptionVisible = false;
            xDirty = 0;
            mGetData();
            cNext = mData.mLastDayID();
            cBtn = 6;
        }
        /// <summary>
        /// Opens the shared help window with topic id 4 and restores the arrow cursor that mMEHelp
        /// turned into a hand.
        /// </summary>
        private void mHelp(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            FoodDB.mFoodDB.help.pHelpId = 4;
            FoodDB.mFoodDB.help.Hide();
            FoodDB.mFoodDB.help.Show();
        }
        /// <summary>
        /// A hand cursor over the help picture marks it as clickable; mMLHelp puts the arrow back.
        /// </summary>
        private void mMEHelp(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        private void mMLHelp(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// Loads the view for the current mode. It reads the user's current and first day and
        /// weight from mData, picks the table or query, column list, filter and sort, fills dt,
        /// binds it read-only through dv, sizes and formats the grid columns and ends with the
        /// totals or averages. It expects the previous load to have been torn down by mCloseData,
        /// since it creates a new connection, adapter, data set, view and table style each time.
        /// </summary>
        void mGetData()
        {
            mData.mGetUserCdCw();
            // dbCurrDay and dbFirstDay must be date strings that DateTime.Parse accepts in the
            // current culture. Otherwise the exception leaves mGetData and reaches the handler
            // that called it.
            cd = DateTime.Parse(mData.dbCurrDay);
            cw = mData.dbCurrWt;
            mData.mGetUserFdFw();
            fd = DateTime.Parse(mData.dbFirstDay);
            fw = mData.dbFirstWt;
            // Day numbers count the first day as day 1. With the first day on the 1st and the
            // current day on the 10th, tm.Days is 9 and dd is 10. The net change is current minus
            // first weight, so 180 now against 185 at the start shows -5.
            tm = cd.Subtract(fd);
            dd = tm.Days + 1;
            dw = cw - fw;
            wh1 = "([UserId] = ?)";
            // Both fragments use ? placeholders, which OleDb binds by position. Parameters must be
            // added in the same order in which the placeholders appear in the final query.
            wh2 = "([Day] = ?)";
            // Start Daily Foods
            string dbtb;
            // dbtb names both the table or query read from and the DataTable that Fill creates,
            // and later the style mapping name, so all three always agree.
            string dbsq;
            string numberFormat;
            //Set Labels
            string lbl;
            // Title wording by mode; every value other than 1 and 2 is treated as monthly.
            if (cDetSum == 1)
            {
                lbl = "Daily Foods";
            }
            else if (cDetSum == 2)
            {
                lbl = "Daily Summary";
            }
            else
            {
                lbl = "Monthly Summary";
            }
            // The title joins mode, user, current date, day number and weights, for example '...;
            // day 10.  Day's weight is 180; net change -5.'
            this.Text = lbl + " for " + mData.dbUserNam + " for " + cd.ToShortDateString() + "; day " + dd.ToString() + ".  Day's weight is " + cw + "; net change " + dw + ".";
            if (cDetSum == 1)
            {
                // Day mode relabels the switch button with the mode it moves to next and filters
                // rows by both user and day. Rows are ordered by MealOrder then DayID, and the
                // editing buttons are shown.
                bdetsum.Text = "DailySum";
                dbtb = mData.ctDay;
                this.wh = " WHERE (" + this.wh1 + " AND " + this.wh2 + ")";
                // These column names must stay in step with the grid styling, mSumColumns, mAdd,
                // mEdit, mDuplicate and the three save commands, which all address the columns by
                // name.
                dbsq = "SELECT [DayID], "
                + "[UserId], "
                + "[Day], "
                + "[Weight], "
                + "[Meal], "
                + "[MealOrder], "
                + "[FoodGroup], "
                + "[FoodName], "
                + "[ServingSize], "
                + "[ServingType], "
                + "[Calories], "
                + "[TotalFat], "
                + "[SaturatedFat], "
                + "[PolyUnsaturatedFat], "
                + "[MonoUnsaturatedFat], "
                + "[Cholesterol], "
                + "[Sodium], "
                + "[Carbohydrates], "
                + "[Fiber], "
                + "[Sugar], "
                + "[Protein] "
                + "FROM [" + dbtb + "]"
                + this.wh
                + " ORDER BY [MealOrder], [DayID]";
                bselect.Visible = true;
                badd.Visible = true;
                bedit.Visible = true;
                bdelete.Visible = true;
                bduplicate.Visible = true;
            }
            else if (cDetSum == 2)
            {
                // Daily summary reads one row per day for the user, newest first, from the query
                // named by mData.cqDailySummary. Only the user filter applies, and the editing
                // buttons are hidden so these rows cannot be changed.
                bdetsum.Text = "MonthlySum";
                dbtb = mData.cqDailySummary;
                this.wh = " WHERE (" + this.wh1 + ")";
                dbsq = "SELECT [UserId], "
                + "[Day], "
                + "[Weight], "
                + "[Calories], "
                + "[TotalFat], "
                + "[SaturatedFat], "
                + "[PolyUnsaturatedFat], "
                + "[MonoUnsaturatedFat], "
                + "[Cholesterol], "
                + "[Sodium], "
                + "[Carbohydrates], "
                + "[Fiber], "
                + "[Sugar], "
                + "[Protein] "
                + "FROM [" + dbtb + "]"
                + this.wh
                + " ORDER BY [Day] DESC";
                bselect.Visible = false;
                badd.Visible = false;
                bedit.Visible = false;
                bdelete.Visible = false;
                bduplicate.Visible = false;
            }
            else
            {
                // Monthly summary has the same shape but is keyed by Month instead of Day, newest
                // month first. The switch button now offers the way back to the day detail.
                bdetsum.Text = "Detail";
                dbtb = mData.cqMonthlySummary;
                this.wh = " WHERE (" + this.wh1 + ")";
                dbsq = "SELECT [UserId], "
                + "[Month], "
                + "[Weight], "
                + "[Calories], "
                + "[TotalFat], "
                + "[SaturatedFat], "
                + "[PolyUnsaturatedFat], "
                + "[MonoUnsaturatedFat], "
                + "[Cholesterol], "
                + "[Sodium], "
                + "[Carbohydrates], "
                + "[Fiber], "
                + "[Sugar], "
                + "[Protein] "
                + "FROM [" + dbtb + "]"
                + this.wh
                + " ORDER BY [Month] DESC";
                bselect.Visible = false;
                badd.Visible = false;
                bedit.Visible = false;
                bdelete.Visible = false;
                bduplicate.Visible = false;
            }
            // A new connection is made for each load. The adapter opens and closes it itself
            // during Fill and Update, so it is never opened here.
            cn = new System.Data.OleDb.OleDbConnection(mData.cCN);
            da = new System.Data.OleDb.OleDbDataAdapter(dbsq, cn);
            // Parameters are bound in placeholder order: the user id for wh1, then, in day mode
            // only, the current day for wh2. The summary queries have one placeholder and so take
            // only the first parameter.
            da.SelectCommand.Parameters.Add("pUserId", OleDbType.Char).Value = mData.dbUserId;
            if (cDetSum == 1)
            {
                da.SelectCommand.Parameters.Add("pDay", OleDbType.Date).Value = cd;
            }
            ds = new System.Data.DataSet();
            try
            {
                // Fill names its table dbtb, and the table lookup below finds it by that same
                // name.
                da.Fill(ds, dbtb);
            }
            catch (Exception ex)
            {
                // The provider's message is reported with the form name as its source, and the
                // exception goes no further.
                mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mDailyFoodsDG");
            }
            catch
            {
                mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mDailyFoodsDG");
            }
            // If Fill failed, the table with this name does not exist, so the screen closes.
            dt = ds.Tables[dbtb];
            if (dt == null)
            {
                this.Close();
                return;
            }
            // All three Allow flags start false, so the grid cannot change data on its own. Add,
            // Edit, Delete and Duplicate switch on only the permission they need and switch it off
            // again around each change.
            dv = new System.Data.DataView(dt);
            dv.AllowDelete = false;
            dv.AllowEdit = false;
            dv.AllowNew = false;
            // A null data member binds the view itself rather than a named table inside it.
            tfooddg.SetDataBinding(dv, null);
            // The style's mapping name equals the filled table's name, so the grid generates a
            // column style for each column of that table. Every name lookup below depends on this,
            // and a name that the query did not return finds no style to set.
            ts = new DataGridTableStyle();
            ts.MappingName = dbtb;
            tfooddg.TableStyles.Add(ts);
            // Shared format for numeric columns: 1234.56 shows as 1,234.6.
            numberFormat = "#,##0.0";
            if (cDetSum == 1)
            {
                int textWidth = 75;
                int numberWidth = 70;
                // Width 0 hides the key, user, day, weight and order columns. They stay in the
                // table for saving and sorting but are not shown.
                int wid0 = 0;
                this.tfooddg.TableStyles[0].GridColumnStyles["DayID"].Width = wid0;
                this.tfooddg.TableStyles[0].GridColumnStyles["UserId"].Width = wid0;
                this.tfooddg.TableStyles[0].GridColumnStyles["Day"].Width = wid0;
                this.tfooddg.TableStyles[0].GridColumnStyles["Weight"].Width = wid0;
                this.tfooddg.TableStyles[0].GridColumnStyles["MealOrder"].Width = wid0;
                this.tfooddg.TableStyles[0].GridColumnStyles["FoodName"].Width = 175;
                this.tfooddg.TableStyles[0].GridColumnStyles["Meal"].Width = textWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["FoodGroup"].Width = textWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["ServingSize"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["ServingType"].Width = textWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["Calories"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["TotalFat"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["Sodium"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["Fiber"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["Sugar"].Width = numberWidth;
                this.tfooddg.TableStyles[0].GridColumnStyles["Protein"].Width = numberWidth;
                // The generated styles for these numeric columns are text-box columns, so the cast
                // holds. Each one gets the one-decimal format and right alignment.
                DataGridTextBoxColumn cs1 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["ServingSize"];
                cs1.Format = numberFormat;
                cs1.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs2 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Calories"];
                cs2.Format = numberFormat;
                cs2.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs3 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["TotalFat"];
                cs3.Format = numberFormat;
                cs3.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs4 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"];
                cs4.Format = numberFormat;
                cs4.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs5 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"];
                cs5.Format = numberFormat;
                cs5.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs6 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"];
                cs6.Format = numberFormat;
                cs6.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs7 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"];
                cs7.Format = numberFormat;
                cs7.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs8 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sodium"];
                cs8.Format = numberFormat;
                cs8.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs9 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"];
                cs9.Format = numberFormat;
                cs9.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs10 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Fiber"];
                cs10.Format = numberFormat;
                cs10.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs11 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sugar"];
                cs11.Format = numberFormat;
                cs11.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs12 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Protein"];
                cs12.Format = numberFormat;
                cs12.Alignment = HorizontalAlignment.Right;
                // Day mode shows sums over the rows on screen.
                mSumColumns();
            }
            else
            {
                // In the summary modes only the user column is hidden and every other column gets
                // the same width. The date key is Day in daily mode and Month in monthly mode.
                int wid1 = 72;
                int wid0 = 0;
                this.tfooddg.TableStyles[0].GridColumnStyles["UserId"].Width = wid0;
                if (cDetSum == 2)
                {
                    this.tfooddg.TableStyles[0].GridColumnStyles["Day"].Width = wid1;
                }
                else
                {
                    this.tfooddg.TableStyles[0].GridColumnStyles["Month"].Width = wid1;
                }
                this.tfooddg.TableStyles[0].GridColumnStyles["Weight"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["Calories"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["TotalFat"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["Sodium"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["Fiber"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["Sugar"].Width = wid1;
                this.tfooddg.TableStyles[0].GridColumnStyles["Protein"].Width = wid1;
                // Weight is formatted here as well, unlike day mode, where the column is hidden.
                DataGridTextBoxColumn cs0 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Weight"];
                cs0.Format = numberFormat;
                cs0.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs1 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Calories"];
                cs1.Format = numberFormat;
                cs1.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs2 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["TotalFat"];
                cs2.Format = numberFormat;
                cs2.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs3 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"];
                cs3.Format = numberFormat;
                cs3.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs4 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"];
                cs4.Format = numberFormat;
                cs4.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs5 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"];
                cs5.Format = numberFormat;
                cs5.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs6 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"];
                cs6.Format = numberFormat;
                cs6.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs7 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sodium"];
                cs7.Format = numberFormat;
                cs7.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs8 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"];
                cs8.Format = numberFormat;
                cs8.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs9 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Fiber"];
                cs9.Format = numberFormat;
                cs9.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs10 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sugar"];
                cs10.Format = numberFormat;
                cs10.Alignment = HorizontalAlignment.Right;
                DataGridTextBoxColumn cs11 = (DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Protein"];
                cs11.Format = numberFormat;
                cs11.Alignment = HorizontalAlignment.Right;
                // Summary modes show averages per row instead of sums.
                mAvgColumns();
            }
            // Header font and colour are set on the attached style, which draws the headers of
            // this table.
            tfooddg.TableStyles[0].HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            tfooddg.TableStyles[0].HeaderForeColor = System.Drawing.Color.Navy;
        }
        /// <summary>
        /// Writes pending row changes back to the day table. The three commands are built on every
        /// call because each load creates a new connection that they must use. DataAdapter.Update
        /// runs the insert, update or delete command for each Added, Modified or Deleted row of dt.
        /// Errors, including the concurrency error raised when an update or delete matches no row,
        /// are reported through mErrorMsg and not rethrown, so callers go on to mCloseData either
        /// way.
        /// </summary>
        void mSetData()
        {
            da.InsertCommand = mInsertCmd();
            da.UpdateCommand = mUpdateCmd();
            da.DeleteCommand = mDeleteCmd();
            try
            {
                // In the summary modes the table holds no changed rows, so no command runs, even
                // though all three commands target the day table.
                da.Update(dt);
            }
            catch (Exception ex)
            {
                mData.mErrorMsg((int)mData.mError.Error, ex.Message, "mDailyFoodsDG");
            }
            catch
            {
                mData.mErrorMsg((int)mData.mError.Error, "undefined error", "mDailyFoodsDG");
            }
        }
        /// <summary>
        /// Releases everything mGetData created. The table style comes off the grid first, so the
        /// next load can attach a new one as TableStyles[0], possibly under a different table name.
        /// Then row views, view, table, data set, adapter and connection are disposed and set to
        /// null. It must run after mSetData, because the table it drops holds the unsaved changes,
        /// and before the next mGetData.
        /// </summary>
        void mCloseData()
        {
            tfooddg.TableStyles.Remove(ts);
            ts.Dispose();
            ts = null;
            rv = null;
            rv1 = null;
            rv2 = null;
            dv.Dispose();
            dv = null;
            // The rows are cleared before disposal, and any change that mSetData has not written
            // is discarded with them.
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
        }
        /// <summary>
        /// Sums each nutrient over the rows still in the table and shows the totals. Rows marked
        /// Deleted are skipped because reading a column of a deleted row throws, and such rows stay
        /// in dt.Rows until the next save accepts the deletion.
        /// </summary>
        void mSumColumns()
        {
            ltotal.Text = "Totals:";
            this.xCal = 0;
            this.xTFat = 0;
            this.xSFat = 0;
            this.xPFat = 0;
            this.xMFat = 0;
            this.xChol = 0;
            this.xSod = 0;
            this.xCarb = 0;
            this.xFib = 0;
            this.xSug = 0;
            this.xProt = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    // Each value passes through its string form, so every nutrient cell must hold
                    // a number. An empty DBNull cell gives an empty string, and double.Parse
                    // throws on it.
                    this.xCal = this.xCal + double.Parse(row["Calories"].ToString());
                    this.xTFat = this.xTFat + double.Parse(row["TotalFat"].ToString());
                    this.xSFat = this.xSFat + double.Parse(row["SaturatedFat"].ToString());
                    this.xPFat = this.xPFat + double.Parse(row["PolyUnsaturatedFat"].ToString());
                    this.xMFat = this.xMFat + double.Parse(row["MonoUnsaturatedFat"].ToString());
                    this.xChol = this.xChol + double.Parse(row["Cholesterol"].ToString());
                    this.xSod = this.xSod + double.Parse(row["Sodium"].ToString());
                    this.xCarb = this.xCarb + double.Parse(row["Carbohydrates"].ToString());
                    this.xFib = this.xFib + double.Parse(row["Fiber"].ToString());
                    this.xSug = this.xSug + double.Parse(row["Sugar"].ToString());
                    this.xProt = this.xProt + double.Parse(row["Protein"].ToString());
                }
            }
            // Same pattern as the column format: a total of 2050.27 calories shows as 2,050.3.
            string xformat = "{0:#,##0.0}";
            this.tcal.Text = String.Format(xformat, xCal);
            this.ttfat.Text = String.Format(xformat, xTFat);
            this.tsfat.Text = String.Format(xformat, xSFat);
            this.tpfat.Text = String.Format(xformat, xPFat);
            this.tmfat.Text = String.Format(xformat, xMFat);
            this.tchol.Text = String.Format(xformat, xChol);
            this.tsod.Text = String.Format(xformat, xSod);
            this.tcarb.Text = String.Format(xformat, xCarb);
            this.tfib.Text = String.Format(xformat, xFib);
            this.tsug.Text = String.Format(xformat, xSug);
            this.tprot.Text = String.Format(xformat, xProt);
        }
        /// <summary>
        /// Averages each nutrient over the summary rows. The divisor is the full row count taken
        /// before the loop; the Delete button is hidden in the summary modes, so this equals the
        /// number of rows summed.
        /// </summary>
        void mAvgColumns()
        {
            double rowCount = dt.Rows.Count;

            ltotal.Text = "Averages:";
            this.xCal = 0;
            this.xTFat = 0;
            this.xSFat = 0;
            this.xPFat = 0;
            this.xMFat = 0;
            this.xChol = 0;
            this.xSod = 0;
            this.xCarb = 0;
            this.xFib = 0;
            this.xSug = 0;
            this.xProt = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    this.xCal = this.xCal + double.Parse(row["Calories"].ToString());
                    this.xTFat = this.xTFat + double.Parse(row["TotalFat"].ToString());
                    this.xSFat = this.xSFat + double.Parse(row["SaturatedFat"].ToString());
                    this.xPFat = this.xPFat + double.Parse(row["PolyUnsaturatedFat"].ToString());
                    this.xMFat = this.xMFat + double.Parse(row["MonoUnsaturatedFat"].ToString());
                    this.xChol = this.xChol + double.Parse(row["Cholesterol"].ToString());
                    this.xSod = this.xSod + double.Parse(row["Sodium"].ToString());
                    this.xCarb = this.xCarb + double.Parse(row["Carbohydrates"].ToString());
                    this.xFib = this.xFib + double.Parse(row["Fiber"].ToString());
                    this.xSug = this.xSug + double.Parse(row["Sugar"].ToString());
                    this.xProt = this.xProt + double.Parse(row["Protein"].ToString());
                }
            }
            string xformat = "{0:#,##0.0}";
            // With no rows every sum is 0, and 0 divided by 0 would give NaN, so the divisor
            // becomes 1 and each average shows 0.0. For example, three days of 1800, 2000 and 2200
            // calories sum to 6000 and show 2,000.0.
            if (rowCount == 0)
            {
                rowCount = 1;
            }
            this.tcal.Text = String.Format(xformat, xCal / rowCount);
            this.ttfat.Text = String.Format(xformat, xTFat / rowCount);
            this.tsfat.Text = String.Format(xformat, xSFat / rowCount);
            this.tpfat.Text = String.Format(xformat, xPFat / rowCount);
            this.tmfat.Text = String.Format(xformat, xMFat / rowCount);
            this.tchol.Text = String.Format(xformat, xChol / rowCount);
            this.tsod.Text = String.Format(xformat, xSod / rowCount);
            this.tcarb.Text = String.Format(xformat, xCarb / rowCount);
            this.tfib.Text = String.Format(xformat, xFib / rowCount);
            this.tsug.Text = String.Format(xformat, xSug / rowCount);
            this.tprot.Text = String.Format(xformat, xProt / rowCount);
        }
        /// <summary>
        /// Opens the graph for the current mode. It records focus code 8 and paints the note at
        /// once with Refresh, since the save and release that follow keep the UI thread busy. The
        /// view is saved and released before the modal chart dialog opens and is reloaded after the
        /// dialog closes.
        /// </summary>
        void mChart(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            cBtn = 8;
            // Only mode 3 says Monthly; the day and daily summary modes both say Daily.
            this.lnote.Text = "Loading " + ((cDetSum == 3) ? "Monthly" : "Daily") + " graph.  Please wait.";
            this.Refresh();
            mSetData();
            mCloseData();
            // Monthly mode asks the chart for pDM 2 and both daily modes for pDM 1.
            if (cDetSum == 3)
            {
                FoodDB.mFoodDB.chart.pDM = 2;
            }
            else
            {
                FoodDB.mFoodDB.chart.pDM = 1;
            }
            FoodDB.mFoodDB.chart.pRN = "";
            FoodDB.mFoodDB.chart.ShowDialog(this);
            this.lnote.Text = "";
            this.Refresh();
            mGetData();
        }
        /// <summary>
        /// Cycles the mode from 1 to 2 to 3 and back to 1; any other value restarts at 1. The
        /// current view is saved and released before the reload builds the next mode's query, so
        /// pending day edits are written while dt and da still exist.
        /// </summary>
        void mDetSum(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            cBtn = 7;
            if (cDetSum == 1)
            {
                cDetSum = 2;
            }
            else if (cDetSum == 2)
            {
                cDetSum = 3;
            }
            else
            {
                cDetSum = 1;
            }
            mSetData();
            mCloseData();
            mGetData();
        }
        /// <summary>
        /// Lets the user choose another day. Changes are written only if xDirty counts any, then
        /// the counter is reset, the view released and the title cut to the user name while the
        /// modal selection dialog is open. mGetData then reads the current day and weight from
        /// mData again, so whatever the dialog leaves there decides what is loaded.
        /// </summary>
        void mSelect(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            cBtn = 1;
            //Reset to entry date
            if (xDirty > 0)
            {
                mSetData();
                xDirty = 0;
            }
            mCloseData();
            this.Text = "Daily Foods for " + mData.dbUserNam;
            FoodDB.mFoodDB.dailyfoodsselect.ShowDialog(this);
            mGetData();
        }
        /// <summary>
        /// Adds one food row to the loaded day. A positive current weight in mData is required;
        /// otherwise the weight-check message is shown and nothing changes.
        /// </summary>
        void mAdd(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            cBtn = 2;
            if (mData.dbCurrWt > 0.0)
            {
                // mGetUserCmCgCnCsCt runs before the defaults are read. The entry dialog is then
                // primed as an add, starting at column 0, with mData's current meal, group, food,
                // serving size and serving type.
                mData.mGetUserCmCgCnCsCt();
                FoodDB.mFoodDB.dailyfoodsae.pAE = (int)mData.mAddEdt.Add;
                FoodDB.mFoodDB.dailyfoodsae.pFR = 0;
                FoodDB.mFoodDB.dailyfoodsae.pCOL = 0;
                FoodDB.mFoodDB.dailyfoodsae.pMealType = mData.dbCurrMT;
                FoodDB.mFoodDB.dailyfoodsae.pFoodGroup = mData.dbCurrFG;
                FoodDB.mFoodDB.dailyfoodsae.pFoodName = mData.dbCurrFN;
                FoodDB.mFoodDB.dailyfoodsae.pServingSize = mData.dbCurrSS;
                FoodDB.mFoodDB.dailyfoodsae.pServingType = mData.dbCurrST;
                FoodDB.mFoodDB.dailyfoodsae.ShowDialog(this);
                // Only an OK result from the entry dialog changes the table. Any other result
                // leaves it as it was.
                if (FoodDB.mFoodDB.dailyfoodsae.pRTN == (int)mData.mDialogResult.OK)
                {
                    dv.AllowNew = true;
                    dv.AllowEdit = true;
                    // AddNew is allowed only for this step. The row is filled between BeginEdit
                    // and EndEdit, so the view commits it as one new row.
                    rv = dv.AddNew();
                    rv.BeginEdit();
                    // The key is the next DayID: if cNext was 41, the row gets 42 and cNext stays
                    // at 42.
                    rv["DayID"] = (cNext = cNext + 1);
                    rv["UserId"] = mData.dbUserId;
                    // Day and weight come from mData's current values, not from the dialog.
                    rv["Day"] = mData.dbCurrDay;
                    rv["Weight"] = mData.dbCurrWt;
                    // Each nested assignment also stores the dialog's value in mData's current
                    // fields, so the next Add starts from what was just entered;
                    // mSetUserCmCgCnCsCt runs after the row is committed.
                    rv["Meal"] = (mData.dbCurrMT = FoodDB.mFoodDB.dailyfoodsae.pMealType);
                    rv["MealOrder"] = FoodDB.mFoodDB.dailyfoodsae.pMealOrder;
                    rv["FoodGroup"] = (mData.dbCurrFG = FoodDB.mFoodDB.dailyfoodsae.pFoodGroup);
                    rv["FoodName"] = (mData.dbCurrFN = FoodDB.mFoodDB.dailyfoodsae.pFoodName);
                    rv["ServingSize"] = (mData.dbCurrSS = FoodDB.mFoodDB.dailyfoodsae.pServingSize);
                    rv["ServingType"] = (mData.dbCurrST = FoodDB.mFoodDB.dailyfoodsae.pServingType);
                    rv["Calories"] = FoodDB.mFoodDB.dailyfoodsae.pCalories;
                    rv["TotalFat"] = FoodDB.mFoodDB.dailyfoodsae.pTotalFat;
                    rv["SaturatedFat"] = FoodDB.mFoodDB.dailyfoodsae.pSaturatedFat;
                    rv["PolyUnsaturatedFat"] = FoodDB.mFoodDB.dailyfoodsae.pPolyUnsaturatedFat;
                    rv["MonoUnsaturatedFat"] = FoodDB.mFoodDB.dailyfoodsae.pMonoUnsaturatedFat;
                    rv["Cholesterol"] = FoodDB.mFoodDB.dailyfoodsae.pCholesterol;
                    rv["Sodium"] = FoodDB.mFoodDB.dailyfoodsae.pSodium;
                    rv["Carbohydrates"] = FoodDB.mFoodDB.dailyfoodsae.pCarbohydrates;
                    rv["Fiber"] = FoodDB.mFoodDB.dailyfoodsae.pFiber;
                    rv["Sugar"] = FoodDB.mFoodDB.dailyfoodsae.pSugar;
                    rv["Protein"] = FoodDB.mFoodDB.dailyfoodsae.pProtien;
                    rv.EndEdit();
                    // Rebinding and reapplying the sort place the new row among the others by
                    // MealOrder then DayID, matching the query's ORDER BY. The totals are then
                    // recomputed and the view locked again.
                    tfooddg.SetDataBinding(dv, null);
                    dv.Sort = "MealOrder, DayID";
                    mSumColumns();
                    dv.AllowEdit = false;
                    dv.AllowNew = false;
                    // Counted as an unsaved change; nothing reaches the database until mSetData
                    // runs.
                    xDirty++;
                    mData.mSetUserCmCgCnCsCt();
                }
            }
            else
            {
                // e1 is passed as the message, and e0 goes where the other calls pass the form
                // name.
                mData.mErrorMsg((int)mData.mError.Error, e1, e0);
            }
        }
        /// <summary>
        /// Rewrites the grid's selected row with values from the entry dialog. It needs a positive
        /// current weight and at least one row in the view.
        /// </summary>
        void mEdit(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            cBtn = 3;
            if (mData.dbCurrWt > 0.0)
            {
                if (dv.Count > 0)
                {
                    mData.mGetUserCmCgCnCsCt();
                    // The grid's current row number indexes dv directly, because the grid is bound
                    // to that view.
                    rv = dv[tfooddg.CurrentCell.RowNumber];
                    FoodDB.mFoodDB.dailyfoodsae.pAE = (int)mData.mAddEdt.Edit;
                    FoodDB.mFoodDB.dailyfoodsae.pFR = 0;
                    // The dialog gets the clicked column number and the row's current meal, group,
                    // food and serving as its starting values.
                    FoodDB.mFoodDB.dailyfoodsae.pCOL = tfooddg.CurrentCell.ColumnNumber;
                    FoodDB.mFoodDB.dailyfoodsae.pMealType = rv["Meal"].ToString();
                    FoodDB.mFoodDB.dailyfoodsae.pFoodGroup = rv["FoodGroup"].ToString();
                    FoodDB.mFoodDB.dailyfoodsae.pFoodName = rv["FoodName"].ToString();
                    // ServingSize passes through its string form, so an empty or non-numeric cell
                    // throws here.
                    FoodDB.mFoodDB.dailyfoodsae.pServingSize = double.Parse(rv["ServingSize"].ToString());
                    FoodDB.mFoodDB.dailyfoodsae.pServingType = rv["ServingType"].ToString();
                    FoodDB.mFoodDB.dailyfoodsae.ShowDialog(this);
                    if (FoodDB.mFoodDB.dailyfoodsae.pRTN == (int)mData.mDialogResult.OK)
                    {
                        // DayID is left unchanged, and the UPDATE finds the stored row by all of
                        // its original values. Day and weight are set again from mData's current
                        // values.
                        dv.AllowEdit = true;
                        rv.BeginEdit();
                        rv["UserId"] = mData.dbUserId;
                        rv["Day"] = mData.dbCurrDay;
                        rv["Weight"] = mData.dbCurrWt;
                        rv["Meal"] = (mData.dbCurrMT = FoodDB.mFoodDB.dailyfoodsae.pMealType);
                        rv["MealOrder"] = FoodDB.mFoodDB.dailyfoodsae.pMealOrder;
                        rv["FoodGroup"] = (mData.dbCurrFG = FoodDB.mFoodDB.dailyfoodsae.pFoodGroup);
                        rv["FoodName"] = (mData.dbCurrFN = FoodDB.mFoodDB.dailyfoodsae.pFoodName);
                        rv["ServingSize"] = (mData.dbCurrSS = FoodDB.mFoodDB.dailyfoodsae.pServingSize);
                        rv["ServingType"] = (mData.dbCurrST = FoodDB.mFoodDB.dailyfoodsae.pServingType);
                        rv["Calories"] = FoodDB.mFoodDB.dailyfoodsae.pCalories;
                        rv["TotalFat"] = FoodDB.mFoodDB.dailyfoodsae.pTotalFat;
                        rv["SaturatedFat"] = FoodDB.mFoodDB.dailyfoodsae.pSaturatedFat;
                        rv["PolyUnsaturatedFat"] = FoodDB.mFoodDB.dailyfoodsae.pPolyUnsaturatedFat;
                        rv["MonoUnsaturatedFat"] = FoodDB.mFoodDB.dailyfoodsae.pMonoUnsaturatedFat;
                        rv["Cholesterol"] = FoodDB.mFoodDB.dailyfoodsae.pCholesterol;
                        rv["Sodium"] = FoodDB.mFoodDB.dailyfoodsae.pSodium;
                        rv["Carbohydrates"] = FoodDB.mFoodDB.dailyfoodsae.pCarbohydrates;
                        rv["Fiber"] = FoodDB.mFoodDB.dailyfoodsae.pFiber;
                        rv["Sugar"] = FoodDB.mFoodDB.dailyfoodsae.pSugar;
                        rv["Protein"] = FoodDB.mFoodDB.dailyfoodsae.pProtien;
                        rv.EndEdit();
                        // Same rebind, sort, total and lock steps as in mAdd. Only edit permission
                        // was switched on, so only edit permission is switched off.
                        tfooddg.SetDataBinding(dv, null);
                        dv.Sort = "MealOrder, DayID";
                        mSumColumns();
                        dv.AllowEdit = false;
                        xDirty++;
                        mData.mSetUserCmCgCnCsCt();
                    }
                }
            }
            else
            {
                mData.mErrorMsg((int)mData.mError.Error, e1, e0);
            }
        }
        /// <summary>
        /// Marks the grid's selected row deleted. A row that came from the database stays in dt as
        /// Deleted until mSetData sends its DELETE. A row added since the last save is removed at
        /// once, since the database never had it. mSumColumns skips deleted rows, so the totals
        /// drop straight away.
        /// </summary>
        void mDelete(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            cBtn = 4;
            if (mData.dbCurrWt > 0.0)
            {
                if (dv.Count > 0)
                {
                    dv.AllowDelete = true;
                    // Delete permission is on only around this one call, and the view is re-sorted
                    // and the totals recomputed after it.
                    dv.Delete(tfooddg.CurrentCell.RowNumber);
                    tfooddg.SetDataBinding(dv, null);
                    dv.Sort = "MealOrder, DayID";
                    mSumColumns();
                    dv.AllowDelete = false;
                    xDirty++;
                }
            }
            else
            {
                mData.mErrorMsg((int)mData.mError.Error, e1, e0);
            }
        }
        /// <summary>
        /// Copies the selected row into a new row with the next DayID, keeping every other column.
        /// The copied meal, group, food and serving become mData's current defaults for the next
        /// Add.
        /// </summary>
        void mDuplicate(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            cBtn = 5;
            if (mData.dbCurrWt > 0.0)
            {
                if (dv.Count > 0)
                {
                    mData.mGetUserCmCgCnCsCt();
                    dv.AllowNew = true;
                    dv.AllowEdit = true;
                    // The source row view is taken before AddNew, so the grid row number still
                    // refers to the row the user picked.
                    rv1 = dv[tfooddg.CurrentCell.RowNumber];
                    rv2 = dv.AddNew();
                    rv2.BeginEdit();
                    rv2["DayID"] = (cNext = cNext + 1);
                    rv2["UserId"] = rv1["UserId"];
                    rv2["Day"] = rv1["Day"];
                    rv2["Weight"] = rv1["Weight"];
                    rv2["Meal"] = rv1["Meal"]; mData.dbCurrMT = rv1["Meal"].ToString();
                    rv2["MealOrder"] = rv1["MealOrder"];
                    rv2["FoodGroup"] = rv1["FoodGroup"]; mData.dbCurrFG = rv1["FoodGroup"].ToString();
                    rv2["FoodName"] = rv1["FoodName"]; mData.dbCurrFN = rv1["FoodName"].ToString();
                    // The serving size is parsed from text for mData, so an empty or non-numeric
                    // cell throws before the copy is committed.
                    rv2["ServingSize"] = rv1["ServingSize"]; mData.dbCurrSS = double.Parse(rv1["ServingSize"].ToString());
                    rv2["ServingType"] = rv1["ServingType"]; mData.dbCurrST = rv1["ServingType"].ToString();
                    rv2["Calories"] = rv1["Calories"];
                    rv2["TotalFat"] = rv1["TotalFat"];
                    rv2["SaturatedFat"] = rv1["SaturatedFat"];
                    rv2["PolyUnsaturatedFat"] = rv1["PolyUnsaturatedFat"];
                    rv2["MonoUnsaturatedFat"] = rv1["MonoUnsaturatedFat"];
                    rv2["Cholesterol"] = rv1["Cholesterol"];
                    rv2["Sodium"] = rv1["Sodium"];
                    rv2["Carbohydrates"] = rv1["Carbohydrates"];
                    rv2["Fiber"] = rv1["Fiber"];
                    rv2["Sugar"] = rv1["Sugar"];
                    rv2["Protein"] = rv1["Protein"];
                    rv2.EndEdit();
                    // Rebind, sort, totals and lock follow as in mAdd. The copy sorts into the
                    // same MealOrder group, after rows with lower DayIDs.
                    tfooddg.SetDataBinding(dv, null);
                    dv.Sort = "MealOrder, DayID";
                    mSumColumns();
                    dv.AllowEdit = false;
                    dv.AllowNew = false;
                    xDirty++;
                    mData.mSetUserCmCgCnCsCt();
                }
            }
            else
            {
                mData.mErrorMsg((int)mData.mError.Error, e1, e0);
            }
        }
        /// <summary>
        /// Saves, releases the view and hides the form. Hiding instead of closing leaves the form
        /// object undisposed.
        /// </summary>
        void mDone(object sender, System.EventArgs e)
        {
            FoodDB.mFoodDB.help.Hide();
            mSetData();
            mCloseData();
            this.Hide();
        }
        /// <summary>
        /// Runs on each activation and moves focus to the button recorded in cBtn, so after a modal
        /// dialog the user is back on the button that opened it. Codes 1 to 5, 7 and 8 have their
        /// own cases, and 6 or any other value reaches the default and focuses Done.
        /// </summary>
        void mSetFocus(object sender, System.EventArgs e)
        {
            switch (cBtn)
            {
                case 1:
                    this.bselect.Focus();
                    this.bselect.Select();
                    break;
                case 2:
                    this.badd.Focus();
                    this.badd.Select();
                    break;
                case 3:
                    this.bedit.Focus();
                    this.bedit.Select();
                    break;
                case 4:
                    this.bdelete.Focus();
                    this.bdelete.Select();
                    break;
                case 5:
                    this.bduplicate.Focus();
                    this.bduplicate.Select();
                    break;
                default:
                    this.bdone.Focus();
                    this.bdone.Select();
                    break;
                case 7:
                    this.bdetsum.Focus();
                    this.bdetsum.Select();
                    break;
                case 8:
                    this.bchart.Focus();
                    this.bchart.Select();
                    break;
            }
        }

        //My OLEDB methods
        OleDbCommand mUpdateCmd()
        {
            // Builds the UPDATE for Modified rows of the day table. The SET list takes each
            // column's current value. The WHERE clause requires every column to still equal the
            // value that was loaded, so a row changed elsewhere since loading matches nothing, and
            // the adapter then raises the concurrency error that mSetData reports.
            string myUpdateCommandText = "UPDATE [" + mData.ctDay + "] SET "
            + "[DayID]=?, "
            + "[UserId]=?, "
            + "[Day]=?, "
            + "[Weight]=?, "
            + "[Meal]=?, "
            + "[MealOrder]=?, "
            + "[FoodGroup]=?, "
            + "[FoodName]=?, "
            + "[ServingSize]=?, "
            + "[ServingType]=?, "
            + "[Calories]=?, "
            + "[TotalFat]=?, "
            + "[SaturatedFat]=?, "
            + "[PolyUnsaturatedFat]=?, "
            + "[MonoUnsaturatedFat]=?, "
            + "[Cholesterol]=?, "
            + "[Sodium]=?, "
            + "[Carbohydrates]=?, "
            + "[Fiber]=?, "
            + "[Sugar]=?, "
            + "[Protein]=? "
            + "WHERE (([DayID]=?) "
            + "AND ([UserId]=?) "
            + "AND ([Day]=?) "
            + "AND ([Weight]=?) "
            + "AND ([Meal]=?) "
            + "AND ([MealOrder]=?) "
            + "AND ([FoodGroup]=?) "
            + "AND ([FoodName]=?) "
            + "AND ([ServingSize]=?) "
            + "AND ([ServingType]=?) "
            + "AND ([Calories]=?) "
            + "AND ([TotalFat]=?) "
            + "AND ([SaturatedFat]=?) "
            + "AND ([PolyUnsaturatedFat]=?) "
            + "AND ([MonoUnsaturatedFat]=?) "
            + "AND ([Cholesterol]=?) "
            + "AND ([Sodium]=?) "
            + "AND ([Carbohydrates]=?) "
            + "AND ([Fiber]=?) "
            + "AND ([Sugar]=?) "
            + "AND ([Protein]=?))";
            // The command uses the current load's connection, which is why it is built again for
            // each save.
            OleDbCommand myUpdateCommand = new OleDbCommand(myUpdateCommandText, cn);
            OleDbParameter mParam;
	        // Parameters meet the ? marks by position only: the first 21, using the Current
	        // version, fill SET in column order, and the next 21 fill WHERE in the same order.
	        // Adding, removing or reordering a column means changing the SQL and both parameter
	        // lists together. Each parameter reads its value from the named source column of the
	        // row being saved.
	        mParam = myUpdateCommand.Parameters.Add("parm1c", OleDbType.BigInt, 0, "DayID");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm2c", OleDbType.Char, 0, "UserId");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm3c", OleDbType.Date, 0, "Day");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm4c", OleDbType.Double, 0, "Weight");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm5c", OleDbType.Char, 0, "Meal");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm6c", OleDbType.Integer, 0, "MealOrder");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm7c", OleDbType.Char, 0, "FoodGroup");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm8c", OleDbType.Char, 0, "FoodName");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm9c", OleDbType.Double, 0, "ServingSize");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm10c", OleDbType.Char, 0, "ServingType");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm11c", OleDbType.Double, 0, "Calories");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm12c", OleDbType.Double, 0, "TotalFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm13c", OleDbType.Double, 0, "SaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm14c", OleDbType.Double, 0, "PolyUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm15c", OleDbType.Double, 0, "MonoUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm16c", OleDbType.Double, 0, "Cholesterol");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm17c", OleDbType.Double, 0, "Sodium");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm18c", OleDbType.Double, 0, "Carbohydrates");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm19c", OleDbType.Double, 0, "Fiber");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm20c", OleDbType.Double, 0, "Sugar");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myUpdateCommand.Parameters.Add("parm21c", OleDbType.Double, 0, "Protein");
	        mParam.SourceVersion = DataRowVersion.Current;
	        // From here the values come from each row's Original version, the one loaded from the
	        // database, and are used to locate the stored row.
	        mParam = myUpdateCommand.Parameters.Add("parm1o", OleDbType.BigInt, 0, "DayID");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm2o", OleDbType.Char, 0, "UserId");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm3o", OleDbType.Date, 0, "Day");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm4o", OleDbType.Double, 0, "Weight");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm5o", OleDbType.Char, 0, "Meal");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm6o", OleDbType.Integer, 0, "MealOrder");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm7o", OleDbType.Char, 0, "FoodGroup");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm8o", OleDbType.Char, 0, "FoodName");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm9o", OleDbType.Double, 0, "ServingSize");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm10o", OleDbType.Char, 0, "ServingType");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm11o", OleDbType.Double, 0, "Calories");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm12o", OleDbType.Double, 0, "TotalFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm13o", OleDbType.Double, 0, "SaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm14o", OleDbType.Double, 0, "PolyUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm15o", OleDbType.Double, 0, "MonoUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm16o", OleDbType.Double, 0, "Cholesterol");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm17o", OleDbType.Double, 0, "Sodium");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm18o", OleDbType.Double, 0, "Carbohydrates");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm19o", OleDbType.Double, 0, "Fiber");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm20o", OleDbType.Double, 0, "Sugar");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myUpdateCommand.Parameters.Add("parm21o", OleDbType.Double, 0, "Protein");
	        mParam.SourceVersion = DataRowVersion.Original;
            return (myUpdateCommand);
        }
        OleDbCommand mInsertCmd()
        {
            // Builds the INSERT for Added rows. All 21 columns are written, including the DayID
            // assigned in mAdd or mDuplicate, in the listed column order.
            string myInsertCommandText = "INSERT INTO [" + mData.ctDay + "] "
            + "([DayID], "
            + "[UserId], "
            + "[Day], "
            + "[Weight], "
            + "[Meal], "
            + "[MealOrder], "
            + "[FoodGroup], "
            + "[FoodName], "
            + "[ServingSize], "
            + "[ServingType], "
            + "[Calories], "
            + "[TotalFat], "
            + "[SaturatedFat], "
            + "[PolyUnsaturatedFat], "
            + "[MonoUnsaturatedFat], "
            + "[Cholesterol], "
            + "[Sodium], "
            + "[Carbohydrates], "
            + "[Fiber], "
            + "[Sugar], "
            + "[Protein]) "
            + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            OleDbCommand myInsertCommand = new OleDbCommand(myInsertCommandText, cn);
            OleDbParameter mParam;
	        // Current values only, since a new row has no original version; the parameter order
	        // must match the column list above.
	        mParam = myInsertCommand.Parameters.Add("parm1c", OleDbType.BigInt, 0, "DayID");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm2c", OleDbType.Char, 0, "UserId");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm3c", OleDbType.Date, 0, "Day");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm4c", OleDbType.Double, 0, "Weight");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm5c", OleDbType.Char, 0, "Meal");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm6c", OleDbType.Integer, 0, "MealOrder");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm7c", OleDbType.Char, 0, "FoodGroup");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm8c", OleDbType.Char, 0, "FoodName");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm9c", OleDbType.Double, 0, "ServingSize");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm10c", OleDbType.Char, 0, "ServingType");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm11c", OleDbType.Double, 0, "Calories");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm12c", OleDbType.Double, 0, "TotalFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm13c", OleDbType.Double, 0, "SaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm14c", OleDbType.Double, 0, "PolyUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm15c", OleDbType.Double, 0, "MonoUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm16c", OleDbType.Double, 0, "Cholesterol");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm17c", OleDbType.Double, 0, "Sodium");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm18c", OleDbType.Double, 0, "Carbohydrates");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm19c", OleDbType.Double, 0, "Fiber");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm20c", OleDbType.Double, 0, "Sugar");
	        mParam.SourceVersion = DataRowVersion.Current;
	        mParam = myInsertCommand.Parameters.Add("parm21c", OleDbType.Double, 0, "Protein");
	        mParam.SourceVersion = DataRowVersion.Current;
            return (myInsertCommand);
        }

        OleDbCommand mDeleteCmd()
        {
            // Builds the DELETE for Deleted rows. Like the UPDATE's WHERE clause, it matches on
            // every column as it was loaded.
            string myDeleteCommandText = "DELETE FROM [" + mData.ctDay + "] "
            + "WHERE (([DayID]=?) "
            + "AND ([UserId]=?) "
            + "AND ([Day]=?) "
            + "AND ([Weight]=?) "
            + "AND ([Meal]=?) "
            + "AND ([MealOrder]=?) "
            + "AND ([FoodGroup]=?) "
            + "AND ([FoodName]=?) "
            + "AND ([ServingSize]=?) "
            + "AND ([ServingType]=?) "
            + "AND ([Calories]=?) "
            + "AND ([TotalFat]=?) "
            + "AND ([SaturatedFat]=?) "
            + "AND ([PolyUnsaturatedFat]=?) "
            + "AND ([MonoUnsaturatedFat]=?) "
            + "AND ([Cholesterol]=?) "
            + "AND ([Sodium]=?) "
            + "AND ([Carbohydrates]=?) "
            + "AND ([Fiber]=?) "
            + "AND ([Sugar]=?) "
            + "AND ([Protein]=?))";
            OleDbCommand myDeleteCommand = new OleDbCommand(myDeleteCommandText, cn);
            OleDbParameter mParam;
	        // The Original version is required here: a deleted row has no current values, and
	        // reading them would throw.
	        mParam = myDeleteCommand.Parameters.Add("parm1o", OleDbType.BigInt, 0, "DayID");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm2o", OleDbType.Char, 0, "UserId");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm3o", OleDbType.Date, 0, "Day");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm4o", OleDbType.Double, 0, "Weight");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm5o", OleDbType.Char, 0, "Meal");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm6o", OleDbType.Integer, 0, "MealOrder");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm7o", OleDbType.Char, 0, "FoodGroup");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm8o", OleDbType.Char, 0, "FoodName");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm9o", OleDbType.Double, 0, "ServingSize");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm10o", OleDbType.Char, 0, "ServingType");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm11o", OleDbType.Double, 0, "Calories");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm12o", OleDbType.Double, 0, "TotalFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm13o", OleDbType.Double, 0, "SaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm14o", OleDbType.Double, 0, "PolyUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm15o", OleDbType.Double, 0, "MonoUnsaturatedFat");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm16o", OleDbType.Double, 0, "Cholesterol");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm17o", OleDbType.Double, 0, "Sodium");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm18o", OleDbType.Double, 0, "Carbohydrates");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm19o", OleDbType.Double, 0, "Fiber");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm20o", OleDbType.Double, 0, "Sugar");
	        mParam.SourceVersion = DataRowVersion.Original;
	        mParam = myDeleteCommand.Parameters.Add("parm21o", OleDbType.Double, 0, "Protein");
	        mParam.SourceVersion = DataRowVersion.Original;
            return (myDeleteCommand);
        }
    }
}
