/*
 * Shows the food rows of one recipe in a read-only grid, keeps nutrient totals under it, and
 * writes changes back through an OLE DB adapter. mGetData loads the rows for the recipe name held
 * by mData, binds them through a locked DataView and calls mSumColumns. The Add, Edit, Delete and
 * Duplicate handlers first check that the selected row belongs to the current user. They then
 * change the view in memory, re-sort and re-total it, and raise the xDirty counter. Select, Graph
 * and Done call mSetData to push changed rows, mUpdateFoods to store the recipe totals as one food
 * row, and mCloseData to release everything; Select and Graph then reload with mGetData after
 * their dialog closes.
 */
namespace FoodDB
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Data;

	/// <summary>
	/// The form's fields fall into three groups: designer controls, the data objects shared by
	/// loading, editing and saving, and the running totals that mSumColumns computes and mCalc and
	/// mUpdateFoods reuse.
	/// </summary>
	public class mRecipeFoodsDG : System.Windows.Forms.Form
	{
		/// <summary>
		/// These eleven labels show the column totals of the nutrient columns; mSumColumns writes
		/// each with xFmt2.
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
		/// Static headings placed above the total labels; only their Text is set in
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Reset to the text Totals: on each mSumColumns call.
		/// </summary>
		private System.Windows.Forms.Label ltotal;
		private System.Windows.Forms.Button bduplicate;
		private System.Windows.Forms.Button bselect;
		private System.Windows.Forms.Button bedit;
		private System.Windows.Forms.Button badd;
		private System.Windows.Forms.Button bdone;
		private System.Windows.Forms.Button bdelete;
		/// <summary>
		/// Bound to dv; its table style is removed by mCloseData and re-added by mGetData, so the
		/// single style sits at index 0 after each load.
		/// </summary>
		private System.Windows.Forms.DataGrid tfooddg;
		private System.Windows.Forms.PictureBox phelp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Editable serving size and type for the whole recipe, copied into mData.dbRecipeSS and
		/// dbRecipeST when focus leaves them or when CalcServ runs.
		/// </summary>
		private System.Windows.Forms.TextBox tservsize;
		private System.Windows.Forms.ComboBox tservtype;
		private System.Windows.Forms.Button bcalcserv;
		private System.Windows.Forms.Button bgraph;
		/// <summary>
		/// Status text set only while the chart is being loaded in mGraph.
		/// </summary>
		private System.Windows.Forms.Label lnote;

		/// <summary>
		/// Connection, adapter and data set are created by mGetData and disposed and nulled by
		/// mCloseData; mSetData reuses the same adapter and connection to write back.
		/// </summary>
		private OleDbConnection cn;
		private OleDbDataAdapter da;
		private DataSet ds;
		/// <summary>
		/// dt is the filled recipe table; dv is a view over it with adding, editing and deleting
		/// turned off, so the grid itself cannot change rows.
		/// </summary>
		private DataTable dt;
		private DataView dv;
		/// <summary>
		/// Row views used by the handlers: rv for the row being added or edited, rv1 and rv2 for
		/// the source and the copy in mDuplicate, rv3 for the ownership check on the selected row.
		/// </summary>
		private DataRowView rv;
		private DataRowView rv1;
		private DataRowView rv2;
		private DataRowView rv3;
		/// <summary>
		/// Table style created by mGetData and removed and disposed by mCloseData.
		/// </summary>
		private DataGridTableStyle ts;

		/// <summary>
		/// Recipe name read from mData.dbCurrRN at load time and bound as the only query parameter.
		/// </summary>
		private string rn;
		/// <summary>
		/// WHERE clause with one positional placeholder, appended to the select in mGetData.
		/// </summary>
		private string wh;
		/// <summary>
		/// Code of the last button pressed: 1 Select, 2 Add, 3 Edit, 4 Delete, 5 Duplicate, 6 set
		/// at load, 7 CalcServ, 8 Graph; mSetFocus sends 6 and any unlisted value to Done.
		/// </summary>
		private int cBtn;
		/// <summary>
		/// Count of unsaved changes; it is only tested for being above zero and is reset to 0 after
		/// a save.
		/// </summary>
		private int xDirty;
		/// <summary>
		/// Last RecipeID handed out. New rows take ++cNext, so IDs rise by one from the value mInit
		/// read.
		/// </summary>
		private long cNext;

		/// <summary>
		/// Running totals of the rows not marked Deleted, filled by mSumColumns and written to the
		/// foods table by mUpdateFoods.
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
		/// xCup is one row's scaled serving size; xCups is their sum, divided by xCupFactor at the
		/// end of mSumColumns.
		/// </summary>
		private double xCup;
		private double xCups;
		/// <summary>
		/// Scratch values for the row currently being summed.
		/// </summary>
		private double xSSize;
		private string xSType;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Divisor applied once to the summed scaled sizes at the end of mSumColumns.
		/// </summary>
		private int xCupFactor = 48;
		/// <summary>
		/// xFmt1 is a format for grid columns and xFmt2 a composite format for string.Format; both
		/// give one decimal with group separators, so 1234.56 becomes 1,234.6.
		/// </summary>
		private string xFmt1 = "#,##0.0";
		private string xFmt2 = "{0:#,##0.0}";

		/// <summary>
		/// Texts passed to mData.mErrorMsg: e0 and e5 as the last argument, e1 to e4 for the four
		/// ownership checks, e6 when no recipe name is set.
		/// </summary>
		private string e0 = "Security Check";
		private string e1 = "Cannot add to a recipie that is not your own.";
		private string e2 = "Cannot edit a recipie that is not your own.";
		private string e3 = "Cannot delete from a recipie that is not your own.";
		private string e4 = "Cannot duplicate an item in a recipie that is not your own.";
		private string e5 = "Recipe Check";
		private string e6 = "Must first click 'Select' to select a recipe name.";

		/// <summary>
		/// Wires every handler after InitializeComponent, once the controls exist. Load runs mInit
		/// before the form is first shown, and Activated restores focus each time the form comes to
		/// the front.
		/// </summary>
		public mRecipeFoodsDG()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();

			Load      += new EventHandler(mInit);
			Activated += new EventHandler(mSetFocus);

			bselect.Click    += new EventHandler(mSelect);
			badd.Click       += new EventHandler(mAdd);
			bedit.Click      += new EventHandler(mEdit);
			bdelete.Click    += new EventHandler(mDelete);
			bduplicate.Click += new EventHandler(mDuplicate);
			bdone.Click      += new EventHandler(mDone);
			bcalcserv.Click  += new EventHandler(mCalc);
			bgraph.Click     += new EventHandler(mGraph);

			phelp.Click      += new EventHandler(this.mHelp);
			phelp.MouseEnter += new EventHandler(mMEHelp);
			phelp.MouseLeave += new EventHandler(mMLHelp);

			// Serving size is captured only on Leave, not on each keystroke.
			tservsize.Leave += new EventHandler(mSSleave);

			tservtype.Enter   += new EventHandler(mSTenter);
			tservtype.Leave   += new EventHandler(mSTleave);
			// KeyUp drives the type-ahead completion in mSTchange.
			tservtype.KeyUp   += new KeyEventHandler(mSTchange);
 		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components starts as null and InitializeComponent never assigns it, so the null
			// check keeps this call from running on it.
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
		/// Lays out a fixed 976 by 662 client area with the grid on top, headings at y 560 over the
		/// total labels at y 584, and a button row at y 624. Equal maximum and minimum sizes stop
		/// the window from being resized.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mRecipeFoodsDG));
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
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ltotal = new System.Windows.Forms.Label();
			this.bduplicate = new System.Windows.Forms.Button();
			this.bselect = new System.Windows.Forms.Button();
			this.bedit = new System.Windows.Forms.Button();
			this.badd = new System.Windows.Forms.Button();
			this.bdone = new System.Windows.Forms.Button();
			this.bdelete = new System.Windows.Forms.Button();
			this.tfooddg = new System.Windows.Forms.DataGrid();
			this.phelp = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.tservsize = new System.Windows.Forms.TextBox();
			this.tservtype = new System.Windows.Forms.ComboBox();
			this.bcalcserv = new System.Windows.Forms.Button();
			this.bgraph = new System.Windows.Forms.Button();
			this.lnote = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tfooddg)).BeginInit();
			this.SuspendLayout();
			//
			// tprot
			//
			this.tprot.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tprot.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tprot.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tprot.ForeColor = System.Drawing.Color.Navy;
			this.tprot.Location = new System.Drawing.Point(744, 584);
			this.tprot.Name = "tprot";
			this.tprot.Size = new System.Drawing.Size(60, 21);
			this.tprot.TabIndex = 59;
			this.tprot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tsug
			//
			this.tsug.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tsug.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tsug.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tsug.ForeColor = System.Drawing.Color.Navy;
			this.tsug.Location = new System.Drawing.Point(680, 584);
			this.tsug.Name = "tsug";
			this.tsug.Size = new System.Drawing.Size(60, 21);
			this.tsug.TabIndex = 58;
			this.tsug.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tfib
			//
			this.tfib.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tfib.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tfib.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tfib.ForeColor = System.Drawing.Color.Navy;
			this.tfib.Location = new System.Drawing.Point(616, 584);
			this.tfib.Name = "tfib";
			this.tfib.Size = new System.Drawing.Size(60, 21);
			this.tfib.TabIndex = 57;
			this.tfib.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tcarb
			//
			this.tcarb.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tcarb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tcarb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tcarb.ForeColor = System.Drawing.Color.Navy;
			this.tcarb.Location = new System.Drawing.Point(552, 584);
			this.tcarb.Name = "tcarb";
			this.tcarb.Size = new System.Drawing.Size(60, 21);
			this.tcarb.TabIndex = 56;
			this.tcarb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tsod
			//
			this.tsod.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tsod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tsod.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tsod.ForeColor = System.Drawing.Color.Navy;
			this.tsod.Location = new System.Drawing.Point(488, 584);
			this.tsod.Name = "tsod";
			this.tsod.Size = new System.Drawing.Size(60, 21);
			this.tsod.TabIndex = 55;
			this.tsod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tchol
			//
			this.tchol.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tchol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tchol.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tchol.ForeColor = System.Drawing.Color.Navy;
			this.tchol.Location = new System.Drawing.Point(424, 584);
			this.tchol.Name = "tchol";
			this.tchol.Size = new System.Drawing.Size(60, 21);
			this.tchol.TabIndex = 54;
			this.tchol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tmfat
			//
			this.tmfat.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tmfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tmfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tmfat.ForeColor = System.Drawing.Color.Navy;
			this.tmfat.Location = new System.Drawing.Point(352, 584);
			this.tmfat.Name = "tmfat";
			this.tmfat.Size = new System.Drawing.Size(68, 21);
			this.tmfat.TabIndex = 53;
			this.tmfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tpfat
			//
			this.tpfat.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tpfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tpfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpfat.ForeColor = System.Drawing.Color.Navy;
			this.tpfat.Location = new System.Drawing.Point(288, 584);
			this.tpfat.Name = "tpfat";
			this.tpfat.Size = new System.Drawing.Size(60, 21);
			this.tpfat.TabIndex = 52;
			this.tpfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tsfat
			//
			this.tsfat.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tsfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tsfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tsfat.ForeColor = System.Drawing.Color.Navy;
			this.tsfat.Location = new System.Drawing.Point(224, 584);
			this.tsfat.Name = "tsfat";
			this.tsfat.Size = new System.Drawing.Size(60, 21);
			this.tsfat.TabIndex = 51;
			this.tsfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// ttfat
			//
			this.ttfat.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ttfat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ttfat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ttfat.ForeColor = System.Drawing.Color.Navy;
			this.ttfat.Location = new System.Drawing.Point(160, 584);
			this.ttfat.Name = "ttfat";
			this.ttfat.Size = new System.Drawing.Size(60, 21);
			this.ttfat.TabIndex = 50;
			this.ttfat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tcal
			//
			this.tcal.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tcal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tcal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tcal.ForeColor = System.Drawing.Color.Navy;
			this.tcal.Location = new System.Drawing.Point(96, 584);
			this.tcal.Name = "tcal";
			this.tcal.Size = new System.Drawing.Size(60, 21);
			this.tcal.TabIndex = 49;
			this.tcal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label8
			//
			this.label8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.Navy;
			this.label8.Location = new System.Drawing.Point(744, 560);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 16);
			this.label8.TabIndex = 48;
			this.label8.Text = "Protein";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label9
			//
			this.label9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.ForeColor = System.Drawing.Color.Navy;
			this.label9.Location = new System.Drawing.Point(680, 560);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(60, 16);
			this.label9.TabIndex = 47;
			this.label9.Text = "Sugar";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label10
			//
			this.label10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.ForeColor = System.Drawing.Color.Navy;
			this.label10.Location = new System.Drawing.Point(616, 560);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(60, 16);
			this.label10.TabIndex = 46;
			this.label10.Text = "Fiber";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label11
			//
			this.label11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.ForeColor = System.Drawing.Color.Navy;
			this.label11.Location = new System.Drawing.Point(552, 560);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(60, 16);
			this.label11.TabIndex = 45;
			this.label11.Text = "Carbs";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label12
			//
			this.label12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.ForeColor = System.Drawing.Color.Navy;
			this.label12.Location = new System.Drawing.Point(488, 560);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(60, 16);
			this.label12.TabIndex = 44;
			this.label12.Text = "Sodium";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label7
			//
			this.label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.Navy;
			this.label7.Location = new System.Drawing.Point(424, 560);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 16);
			this.label7.TabIndex = 43;
			this.label7.Text = "Cholest.";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label6
			//
			this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.Navy;
			this.label6.Location = new System.Drawing.Point(352, 560);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 16);
			this.label6.TabIndex = 42;
			this.label6.Text = "Mono. Fat";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label5
			//
			this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.Navy;
			this.label5.Location = new System.Drawing.Point(288, 560);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 16);
			this.label5.TabIndex = 41;
			this.label5.Text = "Poly. Fat";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label4
			//
			this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.Location = new System.Drawing.Point(224, 560);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 16);
			this.label4.TabIndex = 40;
			this.label4.Text = "Sat. Fat";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label3
			//
			this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Location = new System.Drawing.Point(160, 560);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 16);
			this.label3.TabIndex = 39;
			this.label3.Text = "Total Fat";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label2
			//
			this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Location = new System.Drawing.Point(96, 560);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 16);
			this.label2.TabIndex = 38;
			this.label2.Text = "Calories";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// ltotal
			//
			this.ltotal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ltotal.ForeColor = System.Drawing.Color.Navy;
			this.ltotal.Location = new System.Drawing.Point(24, 584);
			this.ltotal.Name = "ltotal";
			this.ltotal.Size = new System.Drawing.Size(64, 21);
			this.ltotal.TabIndex = 37;
			this.ltotal.Text = "Totals:";
			this.ltotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// bduplicate
			//
			this.bduplicate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bduplicate.Location = new System.Drawing.Point(784, 624);
			this.bduplicate.Name = "bduplicate";
			this.bduplicate.Size = new System.Drawing.Size(75, 24);
			this.bduplicate.TabIndex = 35;
			this.bduplicate.Text = "Duplicate";
			//
			// bselect
			//
			this.bselect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bselect.Location = new System.Drawing.Point(464, 624);
			this.bselect.Name = "bselect";
			this.bselect.Size = new System.Drawing.Size(75, 24);
			this.bselect.TabIndex = 31;
			this.bselect.Text = "Select";
			//
			// bedit
			//
			this.bedit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bedit.Location = new System.Drawing.Point(624, 624);
			this.bedit.Name = "bedit";
			this.bedit.Size = new System.Drawing.Size(75, 24);
			this.bedit.TabIndex = 33;
			this.bedit.Text = "Edit";
			//
			// badd
			//
			this.badd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.badd.Location = new System.Drawing.Point(544, 624);
			this.badd.Name = "badd";
			this.badd.Size = new System.Drawing.Size(75, 24);
			this.badd.TabIndex = 32;
			this.badd.Text = "Add";
			//
			// bdone
			//
			this.bdone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdone.Location = new System.Drawing.Point(864, 624);
			this.bdone.Name = "bdone";
			this.bdone.Size = new System.Drawing.Size(75, 24);
			this.bdone.TabIndex = 36;
			this.bdone.Text = "Done";
			//
			// bdelete
			//
			this.bdelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bdelete.Location = new System.Drawing.Point(704, 624);
			this.bdelete.Name = "bdelete";
			this.bdelete.Size = new System.Drawing.Size(75, 24);
			this.bdelete.TabIndex = 34;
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
			this.tfooddg.Size = new System.Drawing.Size(960, 536);
			this.tfooddg.TabIndex = 30;
			this.tfooddg.TabStop = false;
			//
			// phelp
			//
			this.phelp.Image = ((System.Drawing.Image)(resources.GetObject("phelp.Image")));
			this.phelp.Location = new System.Drawing.Point(944, 624);
			this.phelp.Name = "phelp";
			this.phelp.Size = new System.Drawing.Size(20, 20);
			this.phelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.phelp.TabIndex = 60;
			this.phelp.TabStop = false;
			//
			// label1
			//
			this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Location = new System.Drawing.Point(872, 560);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 61;
			this.label1.Text = "ServType";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label13
			//
			this.label13.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.ForeColor = System.Drawing.Color.Navy;
			this.label13.Location = new System.Drawing.Point(808, 560);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(60, 16);
			this.label13.TabIndex = 62;
			this.label13.Text = "ServSize";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tservsize
			//
			this.tservsize.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tservsize.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tservsize.ForeColor = System.Drawing.Color.Navy;
			this.tservsize.Location = new System.Drawing.Point(808, 584);
			this.tservsize.Name = "tservsize";
			this.tservsize.Size = new System.Drawing.Size(60, 21);
			this.tservsize.TabIndex = 63;
			this.tservsize.TabStop = false;
			this.tservsize.Text = "";
			this.tservsize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// tservtype
			//
			this.tservtype.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tservtype.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tservtype.ForeColor = System.Drawing.Color.Navy;
			this.tservtype.Location = new System.Drawing.Point(872, 584);
			this.tservtype.Name = "tservtype";
			this.tservtype.Size = new System.Drawing.Size(88, 23);
			this.tservtype.TabIndex = 64;
			this.tservtype.TabStop = false;
			//
			// bcalcserv
			//
			this.bcalcserv.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bcalcserv.Location = new System.Drawing.Point(16, 624);
			this.bcalcserv.Name = "bcalcserv";
			this.bcalcserv.Size = new System.Drawing.Size(75, 24);
			this.bcalcserv.TabIndex = 29;
			this.bcalcserv.Text = "CalcServ";
			//
			// bgraph
			//
			this.bgraph.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bgraph.Location = new System.Drawing.Point(96, 624);
			this.bgraph.Name = "bgraph";
			this.bgraph.Size = new System.Drawing.Size(75, 24);
			this.bgraph.TabIndex = 30;
			this.bgraph.Text = "Graph";
			//
			// lnote
			//
			this.lnote.Font = new System.Drawing.Font("Century", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnote.Location = new System.Drawing.Point(184, 624);
			this.lnote.Name = "lnote";
			this.lnote.Size = new System.Drawing.Size(272, 24);
			this.lnote.TabIndex = 65;
			this.lnote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// mRecipeFoodsDG
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(976, 662);
			this.ControlBox = false;
			this.Controls.Add(this.lnote);
			this.Controls.Add(this.bgraph);
			this.Controls.Add(this.bcalcserv);
			this.Controls.Add(this.tservtype);
			this.Controls.Add(this.tservsize);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.phelp);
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
			this.Name = "mRecipeFoodsDG";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "mRecipeFoodsDG";
			((System.ComponentModel.ISupportInitialize)(this.tfooddg)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Runs once on Load: fills the serving-type list from mData, loads the recipe, then seeds
		/// cNext from the database. cBtn 6 makes the first activation focus Done.
		/// </summary>
		private void mInit(object sender, EventArgs e) {
			this.Text="Recipe Foods";
			tfooddg.CaptionText="Recipe Foods";
			tfooddg.CaptionVisible=false;
			tservtype.Items.Clear();
			tservtype.Items.AddRange(mData.mGetServingType());
			xDirty=0;
			mGetData();
			cNext=mData.mLastRecipeID();
			cBtn=6;
		}

		/// <summary>
		/// Sets the shared help window to topic 12 before hiding and showing it, with the arrow
		/// cursor restored first.
		/// </summary>
		private void mHelp(object sender, EventArgs e) {
			Cursor=Cursors.Arrow;
			mFoodDB.help.pHelpId=12;
			mFoodDB.help.Hide();
			mFoodDB.help.Show();
		}
		
		/// <summary>
		/// The hand cursor shows only while the pointer is over the help picture; mMLHelp puts the
		/// arrow back.
		/// </summary>
		private void mMEHelp(object sender, EventArgs e) {
			Cursor=Cursors.Hand;
		}
		
		private void mMLHelp(object sender, EventArgs e) {
			Cursor=Cursors.Arrow;
		}

		/// <summary>
		/// Stores the raw text, not a parsed number; mUpdateFoods later parses it with double.Parse
		/// outside any try, so non-numeric text throws there. Every leave counts as a change, even
		/// when the text is unchanged.
		/// </summary>
		private void mSSleave(object sender, EventArgs e) {
			mData.dbRecipeSS=tservsize.Text;
			xDirty++;
		}

		/// <summary>
		/// Selects the whole entry so typing replaces it and the completion in mSTchange starts
		/// from the first character.
		/// </summary>
		private void mSTenter(object sender, EventArgs e) {
			tservtype.Focus();
			tservtype.SelectAll();
		}

		/// <summary>
		/// Like mSSleave, copies the text into mData and counts a change on every leave.
		/// </summary>
		private void mSTleave(object sender, EventArgs e) {
			mData.dbRecipeST=tservtype.Text;
			xDirty++;
		}

		/// <summary>
		/// Type-ahead completion: after each key the list entry that begins with the typed text is
		/// selected and its untyped tail highlighted, so the next keystroke overwrites the
		/// suggestion.
		/// </summary>
		private void mSTchange(object sender, KeyEventArgs e) {
			// Editing, navigation and modifier keys are ignored; without this, Backspace would at
			// once refill the text it removed.
			if (e.KeyCode==Keys.Back ||
			    e.KeyCode==Keys.Tab ||
				e.KeyCode==Keys.Enter ||
				e.KeyCode==Keys.ShiftKey ||
				e.KeyCode==Keys.ControlKey
			   ) {
				return;
			}
			string txt=tservtype.Text;
			int txt_len=txt.Length;
			// FindString matches by prefix without regard to case and returns -1 when no entry
			// starts with the text.
			int txt_found=tservtype.FindString(txt);
			if (txt_found>=0) {
				tservtype.SelectedIndex=txt_found;
				int itm_len=tservtype.Items[txt_found].ToString().Length;
				// For example, typing "Cu" when "Cup" is in the list gives txt_len = 2 and itm_len = 3, so
				// one character is selected from position 2.
				tservtype.Select(txt_len,itm_len-txt_len);
			}
			else {
				// With no match the caret moves to the end and nothing is selected, leaving the
				// typed text as it is.
				tservtype.Select(txt_len,0);
			}
		}

		/// <summary>
		/// Loads the recipe named in mData into ds, binds it to the grid through a locked DataView,
		/// sizes and formats the columns, and recomputes the totals. It also fills the serving
		/// boxes from mData.mGetRecipeInfo, and it closes the form if the fill failed.
		/// </summary>
		private void mGetData() {

			mData.mGetUserRn();
			rn=mData.dbCurrRN;
			mData.mGetRecipeInfo(rn);
			// dbRecipeSS must hold a parseable number; 1500 shows as 1,500.0.
			tservsize.Text=string.Format(xFmt2,double.Parse(mData.dbRecipeSS));
			tservtype.Text=mData.dbRecipeST;
			this.Text="Recipe Foods for " + rn;
			string table=mData.ctRecipe;
			// The single ? is positional, so the parameter added below fills it whatever its name.
			wh=" WHERE ([RecipeName] = ?)";
			string sql="SELECT [RecipeID], [UserId], [RecipeName], [FoodGroup], [FoodName], [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein] FROM [" + table + "]" + wh + " ORDER BY [FoodName], [RecipeID]";
			cn= new OleDbConnection(mData.cCN);
			da= new OleDbDataAdapter(sql,cn);
			// A null recipe name is sent as an empty string.
			da.SelectCommand.Parameters.Add("parm1", OleDbType.Char).Value = rn==null ? "" : rn;
			ds= new DataSet();
			try {
				// Errors from Fill are shown through mErrorMsg and not rethrown; the table check
				// below decides what happens next.
				da.Fill(ds,table);
			}
			catch (Exception e) {
				mData.mErrorMsg((int)mData.mError.Error,e.Message,"mRecipeFoodsDG");
			}
			catch {
				mData.mErrorMsg((int)mData.mError.Error,"undefined error","mRecipeFoodsDG");
			}
			// If Fill threw, ds has no table by this name, so the screen closes.
			dt=ds.Tables[table];
			if (dt==null) {
				Close();
				return;
			}
			// All three flags are off so the grid stays read-only; each handler turns one on only
			// around its own change and then off again.
			dv=new DataView(dt);
			dv.AllowDelete=false;
			dv.AllowEdit=false;
			dv.AllowNew=false;
			// The style is named after the table that the view wraps. The lookups below by column
			// name depend on the grid having created a column style for each of that table's
			// columns.
			tfooddg.SetDataBinding(dv,null);
			ts=new DataGridTableStyle();
			ts.MappingName=table;
			tfooddg.TableStyles.Add(ts);
			int textWidth=75;
			int numberWidth=70;
			// Width 0 hides RecipeID and UserId while keeping them in the row for the ownership
			// checks and the saves.
			tfooddg.TableStyles[0].GridColumnStyles["RecipeID"].Width=0;
			tfooddg.TableStyles[0].GridColumnStyles["UserId"].Width=0;
			tfooddg.TableStyles[0].GridColumnStyles["RecipeName"].Width=textWidth;
			tfooddg.TableStyles[0].GridColumnStyles["FoodGroup"].Width=textWidth;
			tfooddg.TableStyles[0].GridColumnStyles["FoodName"].Width=175;
			tfooddg.TableStyles[0].GridColumnStyles["ServingSize"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["ServingType"].Width=textWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Calories"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["TotalFat"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Sodium"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Fiber"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Sugar"].Width=numberWidth;
			tfooddg.TableStyles[0].GridColumnStyles["Protein"].Width=numberWidth;
			// Each numeric column gets one decimal place and centred text, so 12.34 shows as 12.3.
			DataGridTextBoxColumn v1=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["ServingSize"];
			v1.Format=xFmt1;
			v1.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v2=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Calories"];
			v2.Format=xFmt1;
			v2.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v3=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["TotalFat"];
			v3.Format=xFmt1;
			v3.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v4=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["SaturatedFat"];
			v4.Format=xFmt1;
			v4.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v5=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["PolyUnsaturatedFat"];
			v5.Format=xFmt1;
			v5.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v6=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["MonoUnsaturatedFat"];
			v6.Format=xFmt1;
			v6.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v7=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Cholesterol"];
			v7.Format=xFmt1;
			v7.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v8=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sodium"];
			v8.Format=xFmt1;
			v8.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v9=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Carbohydrates"];
			v9.Format=xFmt1;
			v9.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v10=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Fiber"];
			v10.Format=xFmt1;
			v10.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v11=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Sugar"];
			v11.Format=xFmt1;
			v11.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			DataGridTextBoxColumn v12=(DataGridTextBoxColumn)tfooddg.TableStyles[0].GridColumnStyles["Protein"];
			v12.Format=xFmt1;
			v12.Alignment=System.Windows.Forms.HorizontalAlignment.Center;
			// Totals are taken from dt's rows, not from the view, after the grid is set up.
			mSumColumns();

			// The header font and colour are set on the table style, which governs the grid once
			// it is added.
			tfooddg.TableStyles[0].HeaderFont=new Font("Arial",9f,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,0);
			tfooddg.TableStyles[0].HeaderForeColor=System.Drawing.Color.Navy;
		}

		/// <summary>
		/// Pushes every added, changed and deleted row of dt to the recipe table in one Update
		/// call, with fresh commands on the same connection. Any failure, including a concurrency
		/// error when a stored row no longer matches its loaded values, is shown and swallowed, and
		/// the caller goes on.
		/// </summary>
		private void mSetData() {
			da.UpdateCommand = this.mUpdateCmd(cn);
			da.InsertCommand = this.mInsertCmd(cn);
			da.DeleteCommand = this.mDeleteCmd(cn);
			try {
				da.Update(dt);
			}
			catch (Exception e) {
				mData.mErrorMsg((int)mData.mError.Error,e.Message,"mRecipeFoodsDG");
			}
			catch {
				mData.mErrorMsg((int)mData.mError.Error,"undefined error","mRecipeFoodsDG");
			}
		}

		/// <summary>
		/// Releases everything mGetData built. Removing ts from the grid matters because mGetData
		/// adds a new style on each load and reads it as TableStyles[0]. Afterwards dv, dt, da and
		/// cn are null, so the handlers that use them need mGetData to run again first.
		/// </summary>
		private void mCloseData() {
			tfooddg.TableStyles.Remove(ts);
			ts.Dispose();
			ts=null;
			rv=null;
			rv1=null;
			rv2=null;
			rv3=null;
			dv.Dispose();
			dv=null;
			// Clearing dt drops any change not yet written; the callers that save run mSetData
			// before this.
			dt.Clear();
			dt.Dispose();
			dt=null;
			ds.Clear();
			ds.Dispose();
			ds=null;
			da.Dispose();
			da=null;
			cn.Dispose();
			cn=null;
		}

		/// <summary>
		/// Recomputes every total from zero over all rows of dt not marked Deleted and writes the
		/// eleven nutrient totals to the labels. It leaves xCups as the sum of scaled serving sizes
		/// divided by xCupFactor.
		/// </summary>
		private void mSumColumns() {
			ltotal.Text="Totals:";
			xCal=0;
			xTFat=0;
			xSFat=0;
			xPFat=0;
			xMFat=0;
			xChol=0;
			xSod=0;
			xCarb=0;
			xFib=0;
			xSug=0;
			xProt=0;
			xCups=0;
			foreach (DataRow r in dt.Rows) {
				// Deleted rows are skipped because reading their current values throws; a row
				// deleted in this session stays in dt until Update.
				if (r.RowState!= DataRowState.Deleted) {
					// Each value goes through ToString and double.Parse, so a DBNull column gives
					// an empty string and Parse throws.
					xCal += double.Parse(r["Calories"].ToString());
					xTFat += double.Parse(r["TotalFat"].ToString());
					xSFat += double.Parse(r["SaturatedFat"].ToString());
					xPFat += double.Parse(r["PolyUnsaturatedFat"].ToString());
					xMFat += double.Parse(r["MonoUnsaturatedFat"].ToString());
					xChol += double.Parse(r["Cholesterol"].ToString());
					xSod += double.Parse(r["Sodium"].ToString());
					xCarb += double.Parse(r["Carbohydrates"].ToString());
					xFib += double.Parse(r["Fiber"].ToString());
					xSug += double.Parse(r["Sugar"].ToString());
					xProt += double.Parse(r["Protein"].ToString());
					xSSize=double.Parse(r["ServingSize"].ToString());
					xSType=r["ServingType"].ToString();
					// Each row's size is multiplied by the factor mData returns for its serving
					// type. If two rows give 24 and 72, xCups reaches 96 before the division.
					xCup=xSSize*mData.mGetServingFactor(xSType);
					xCups+=xCup;
				}
			}
			tcal.Text=string.Format(xFmt2,xCal);
			ttfat.Text=string.Format(xFmt2,xTFat);
			tsfat.Text=string.Format(xFmt2,xSFat);
			tpfat.Text=string.Format(xFmt2,xPFat);
			tmfat.Text=string.Format(xFmt2,xMFat);
			tchol.Text=string.Format(xFmt2,xChol);
			tsod.Text=string.Format(xFmt2,xSod);
			tcarb.Text=string.Format(xFmt2,xCarb);
			tfib.Text=string.Format(xFmt2,xFib);
			tsug.Text=string.Format(xFmt2,xSug);
			tprot.Text=string.Format(xFmt2,xProt);
			// Divided once, after the loop: 96 / 48 leaves xCups at 2.0, which mCalc would show as
			// 2.0 Cup.
			xCups/=xCupFactor;
		}

		/// <summary>
		/// Sets the recipe serving to the last computed xCups in Cup, copies both values into mData
		/// and counts a change. Nothing is recomputed here, so the value comes from the latest
		/// mSumColumns call.
		/// </summary>
		private void mCalc(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			cBtn=7;
			tservsize.Text=string.Format(xFmt2,xCups);
			tservtype.Text="Cup";
			mData.dbRecipeSS=tservsize.Text;
			mData.dbRecipeST=tservtype.Text;
			xDirty++;
		}

		/// <summary>
		/// Saves, releases the data, shows the chart modally for the current recipe, and then
		/// reloads.
		/// </summary>
		private void mGraph(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			cBtn=8;
			lnote.Text="Loading graph.  Please wait.";
			// Refresh paints the note before the save and the chart load hold up the UI thread.
			this.Refresh();
			// mSetData runs whether or not xDirty is set; the foods row is only rewritten when it
			// is.
			mSetData();
			if (xDirty>0) {
				mUpdateFoods();
				xDirty=0;
			}
			// The data stays closed while the chart is open and is rebuilt by mGetData after it
			// returns, so the grid then shows what the database holds.
			mCloseData();
			mFoodDB.chart.pDM=3;
			mFoodDB.chart.pRN=mData.dbCurrRN;
			mFoodDB.chart.ShowDialog(this);
			lnote.Text="";
			this.Refresh();
			mGetData();
		}

		/// <summary>
		/// Saves pending changes, releases the data and opens the recipe picker modally. mGetData
		/// then loads whichever recipe name mData holds once the picker closes.
		/// </summary>
		private void mSelect(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			cBtn=1;
			if (xDirty>0) {
				mSetData();
				mUpdateFoods();
				xDirty=0;
			}
			mCloseData();
			this.Text="Recipe Foods";
			mFoodDB.recipefoodsselect.ShowDialog(this);
			mGetData();
		}

		/// <summary>
		/// Adds a food row through the shared add/edit dialog. The ownership check runs only when
		/// the view has rows, so with an empty view there is nothing to check. A recipe name must
		/// be set in mData, and mGetUserRn reads it again first.
		/// </summary>
		private void mAdd(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			cBtn=2;
            if (dv.Count > 0)
            {
                // CurrentCell.RowNumber indexes the sorted view, so it refers to the row the user
                // sees as selected.
                rv3 = dv[tfooddg.CurrentCell.RowNumber];
                if (rv3["UserId"].ToString() != mData.dbUserId)
                {
                    mData.mErrorMsg((int)mData.mError.Error, e1, e0);
                    return;
                }
            }
			mData.mGetUserRn();
			if (mData.dbCurrRN.Length>0) {
				// The dialog is given the last food values kept in mData.dbCurr*, which each add,
				// edit and duplicate updates.
				mFoodDB.dailyfoodsae.pAE=(int)mData.mAddEdt.Add;
				mFoodDB.dailyfoodsae.pFR=1;
				mFoodDB.dailyfoodsae.pCOL=0;
				mFoodDB.dailyfoodsae.pRecipeName=mData.dbCurrRN;
				mFoodDB.dailyfoodsae.pFoodGroup=mData.dbCurrFG;
				mFoodDB.dailyfoodsae.pFoodName=mData.dbCurrFN;
				mFoodDB.dailyfoodsae.pServingSize=mData.dbCurrSS;
				mFoodDB.dailyfoodsae.pServingType=mData.dbCurrST;
				mFoodDB.dailyfoodsae.ShowDialog(this);
				if (mFoodDB.dailyfoodsae.pRTN==(int)mData.mDialogResult.OK) {
					// Rows can only be added and edited while these flags are on; they are turned
					// off again after EndEdit.
					dv.AllowNew=true;
					dv.AllowEdit=true;
					rv=dv.AddNew();
					rv.BeginEdit();
					// Pre-increment: with cNext at 41 the new row gets RecipeID 42 and cNext stays
					// 42.
					rv["RecipeID"]=++cNext;
					rv["UserId"]=mData.dbUserId;
					// The chained assignments also store each value in mData, so the next add
					// starts from it.
					rv["RecipeName"]=mData.dbCurrRN=mFoodDB.dailyfoodsae.pRecipeName;
					rv["FoodGroup"]=mData.dbCurrFG=mFoodDB.dailyfoodsae.pFoodGroup;
					rv["FoodName"]=mData.dbCurrFN=mFoodDB.dailyfoodsae.pFoodName;
					rv["ServingSize"]=mData.dbCurrSS=mFoodDB.dailyfoodsae.pServingSize;
					rv["ServingType"]=mData.dbCurrST=mFoodDB.dailyfoodsae.pServingType;
					rv["Calories"]=mFoodDB.dailyfoodsae.pCalories;
					rv["TotalFat"]=mFoodDB.dailyfoodsae.pTotalFat;
					rv["SaturatedFat"]=mFoodDB.dailyfoodsae.pSaturatedFat;
					rv["PolyUnsaturatedFat"]=mFoodDB.dailyfoodsae.pPolyUnsaturatedFat;
					rv["MonoUnsaturatedFat"]=mFoodDB.dailyfoodsae.pMonoUnsaturatedFat;
					rv["Cholesterol"]=mFoodDB.dailyfoodsae.pCholesterol;
					rv["Sodium"]=mFoodDB.dailyfoodsae.pSodium;
					rv["Carbohydrates"]=mFoodDB.dailyfoodsae.pCarbohydrates;
					rv["Fiber"]=mFoodDB.dailyfoodsae.pFiber;
					rv["Sugar"]=mFoodDB.dailyfoodsae.pSugar;
					rv["Protein"]=mFoodDB.dailyfoodsae.pProtien;
					rv.EndEdit();
					// Rebinding and sorting put the new row in FoodName, RecipeID order, the same
					// order as the SQL, before the totals are counted again.
					tfooddg.SetDataBinding(dv,null);
					dv.Sort="FoodName, RecipeID";
					mSumColumns();
					dv.AllowEdit=false;
					dv.AllowNew=false;
					xDirty++;
				}
				// Runs whether or not the dialog returned OK.
				mData.mSetUserRn();
			}
			else {
				mData.mErrorMsg((int)mData.mError.Error,e6,e5);
			}
		}

		/// <summary>
		/// Edits the selected row through the same dialog in Edit mode after the recipe-name and
		/// ownership checks. RecipeID is left as it is, and an empty view does nothing with no
		/// message.
		/// </summary>
		private void mEdit(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			cBtn=3;
			mData.mGetUserRn();
			if (mData.dbCurrRN.Length>0) {
				if (dv.Count>0) {
					rv3 = dv[tfooddg.CurrentCell.RowNumber];
					if (rv3["UserId"].ToString() == mData.dbUserId) {
						rv = dv[tfooddg.CurrentCell.RowNumber];
						mFoodDB.dailyfoodsae.pAE=(int)mData.mAddEdt.Edit;
						mFoodDB.dailyfoodsae.pFR=1;
						mFoodDB.dailyfoodsae.pCOL=tfooddg.CurrentCell.ColumnNumber;
						mFoodDB.dailyfoodsae.pRecipeName=rv["RecipeName"].ToString();
						mFoodDB.dailyfoodsae.pFoodGroup=rv["FoodGroup"].ToString();
						mFoodDB.dailyfoodsae.pFoodName=rv["FoodName"].ToString();
						// ServingSize is parsed again from its string form, so the column must
						// hold a number.
						mFoodDB.dailyfoodsae.pServingSize=double.Parse(rv["ServingSize"].ToString());
						mFoodDB.dailyfoodsae.pServingType=rv["ServingType"].ToString();
						mFoodDB.dailyfoodsae.ShowDialog(this);
						if (mFoodDB.dailyfoodsae.pRTN==(int)mData.mDialogResult.OK) {
							dv.AllowEdit=true;
							rv.BeginEdit();
							// UserId is written with the current user, which equals its old value
							// because of the check above.
							rv["UserId"]=mData.dbUserId;
							rv["RecipeName"]=mData.dbCurrRN=mFoodDB.dailyfoodsae.pRecipeName;
							rv["FoodGroup"]=mData.dbCurrFG=mFoodDB.dailyfoodsae.pFoodGroup;
							rv["FoodName"]=mData.dbCurrFN=mFoodDB.dailyfoodsae.pFoodName;
							rv["ServingSize"]=mData.dbCurrSS=mFoodDB.dailyfoodsae.pServingSize;
							rv["ServingType"]=mData.dbCurrST=mFoodDB.dailyfoodsae.pServingType;
							rv["Calories"]=mFoodDB.dailyfoodsae.pCalories;
							rv["TotalFat"]=mFoodDB.dailyfoodsae.pTotalFat;
							rv["SaturatedFat"]=mFoodDB.dailyfoodsae.pSaturatedFat;
							rv["PolyUnsaturatedFat"]=mFoodDB.dailyfoodsae.pPolyUnsaturatedFat;
							rv["MonoUnsaturatedFat"]=mFoodDB.dailyfoodsae.pMonoUnsaturatedFat;
							rv["Cholesterol"]=mFoodDB.dailyfoodsae.pCholesterol;
							rv["Sodium"]=mFoodDB.dailyfoodsae.pSodium;
							rv["Carbohydrates"]=mFoodDB.dailyfoodsae.pCarbohydrates;
							rv["Fiber"]=mFoodDB.dailyfoodsae.pFiber;
							rv["Sugar"]=mFoodDB.dailyfoodsae.pSugar;
							rv["Protein"]=mFoodDB.dailyfoodsae.pProtien;
							rv.EndEdit();
							tfooddg.SetDataBinding(dv,null);
							dv.Sort="FoodName, RecipeID";
							mSumColumns();
							dv.AllowEdit=false;
							xDirty++;
						}
						mData.mSetUserRn();
					}
					else {
						mData.mErrorMsg((int)mData.mError.Error,e2,e0);
					}
				}
			}
			else {
				mData.mErrorMsg((int)mData.mError.Error,e6,e5);
			}
		}

		/// <summary>
		/// Marks the selected row deleted in the view, after the recipe-name and ownership checks;
		/// the database delete waits for the next mSetData. An empty view does nothing.
		/// </summary>
		private void mDelete(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			cBtn=4;
			mData.mGetUserRn();
			if (mData.dbCurrRN.Length>0) {
				if (dv.Count>0) {
					rv3 = dv[tfooddg.CurrentCell.RowNumber];
					if (rv3["UserId"].ToString() == mData.dbUserId) {
						dv.AllowDelete=true;
						// Deleting by the same RowNumber as the check removes the row that was
						// checked. A row added in this session and never saved is removed outright
						// instead of being marked.
						dv.Delete(tfooddg.CurrentCell.RowNumber);
						tfooddg.SetDataBinding(dv,null);
						dv.Sort="FoodName, RecipeID";
						mSumColumns();
						dv.AllowDelete=false;
						xDirty++;
					}
					else {
						mData.mErrorMsg((int)mData.mError.Error,e3,e0);
					}
				}
			}
			else {
				mData.mErrorMsg((int)mData.mError.Error,e6,e5);
			}
		}

		/// <summary>
		/// Copies the selected row into a new one with the next RecipeID and the current user's id.
		/// Its name, group, food, size and type are also stored in mData as the latest entry.
		/// </summary>
		private void mDuplicate(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			cBtn=5;
			mData.mGetUserRn();
			if (mData.dbCurrRN.Length>0) {
				if (dv.Count>0) {
					rv3 = dv[tfooddg.CurrentCell.RowNumber];
					if (rv3["UserId"].ToString() == mData.dbUserId) {
						mData.mGetUserRn();
						dv.AllowNew=true;
						dv.AllowEdit=true;
						// rv1 is taken before AddNew, while RowNumber still refers to the selected
						// row.
						rv1=dv[tfooddg.CurrentCell.RowNumber];
						rv2 = dv.AddNew();
						rv2.BeginEdit();
						// Same ID rule as in mAdd: the copy gets cNext plus one.
						rv2["RecipeID"]=++cNext;
						rv2["UserId"]=mData.dbUserId;
						rv2["RecipeName"]=rv1["RecipeName"];
						mData.dbCurrRN=rv1["RecipeName"].ToString();
						rv2["FoodGroup"]=rv1["FoodGroup"];
						mData.dbCurrFG=rv1["FoodGroup"].ToString();
						rv2["FoodName"]=rv1["FoodName"];
						mData.dbCurrFN=rv1["FoodName"].ToString();
						rv2["ServingSize"]=rv1["ServingSize"];
						mData.dbCurrSS=double.Parse(rv1["ServingSize"].ToString());
						rv2["ServingType"]=rv1["ServingType"];
						mData.dbCurrST=rv1["ServingType"].ToString();
						rv2["Calories"]=rv1["Calories"];
						rv2["TotalFat"]=rv1["TotalFat"];
						rv2["SaturatedFat"]=rv1["SaturatedFat"];
						rv2["PolyUnsaturatedFat"]=rv1["PolyUnsaturatedFat"];
						rv2["MonoUnsaturatedFat"]=rv1["MonoUnsaturatedFat"];
						rv2["Cholesterol"]=rv1["Cholesterol"];
						rv2["Sodium"]=rv1["Sodium"];
						rv2["Carbohydrates"]=rv1["Carbohydrates"];
						rv2["Fiber"]=rv1["Fiber"];
						rv2["Sugar"]=rv1["Sugar"];
						rv2["Protein"]=rv1["Protein"];
						rv2.EndEdit();
						tfooddg.SetDataBinding(dv,null);
						dv.Sort="FoodName, RecipeID";
						mSumColumns();
						dv.AllowEdit=false;
						dv.AllowNew=false;
						xDirty++;
						mData.mSetUserRn();
					}
					else {
						mData.mErrorMsg((int)mData.mError.Error,e4,e0);
					}
				}
			}
			else {
				mData.mErrorMsg((int)mData.mError.Error,e6,e5);
			}
		}

		/// <summary>
		/// Saves pending changes and the recipe totals, releases the data, and hides the form
		/// instead of closing it.
		/// </summary>
		private void mDone(object sender, EventArgs e) {
			mFoodDB.help.Hide();
			if (xDirty>0) {
				mSetData();
				mUpdateFoods();
				xDirty=0;
			}
			mCloseData();
			this.Hide();
		}

		/// <summary>
		/// Returns focus to the button that cBtn records, calling both Focus and Select on it.
		/// </summary>
		private void mSetFocus(object sender, EventArgs e) {
			switch(cBtn) {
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
				case 7:
					bcalcserv.Focus();
					bcalcserv.Select();
					break;
				case 8:
					bgraph.Focus();
					bgraph.Select();
					break;
				default:
					bdone.Focus();
					bdone.Select();
					break;
			}
		}

		/// <summary>
		/// Stores the recipe's current totals as one row of the foods table, in the group named by
		/// mData.cRecipes and under the current recipe name. It uses its own connection and adapter
		/// and disposes them before returning.
		/// </summary>
		private void mUpdateFoods() {
			string foodGroup=mData.cRecipes;
			// The recipe name becomes the food name; the serving size and type come from
			// mData.dbRecipeSS and dbRecipeST, not from the grid.
			string foodName=mData.dbCurrRN;
			string table=mData.ctFoods;
			string sql="SELECT [UserId], [FoodGroup], [FoodName], [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein] FROM [" + table + "] Where (([FoodGroup]=?) AND ([FoodName]=?))";
			OleDbConnection xcn=new OleDbConnection(mData.cCN);
			OleDbDataAdapter xda=new OleDbDataAdapter(sql,xcn);
			xda.SelectCommand.Parameters.Add("parm1", OleDbType.Char).Value = foodGroup;
			// A null name is sent as an empty string, as in mGetData.
			xda.SelectCommand.Parameters.Add("parm2", OleDbType.Char).Value = foodName==null ? "" : foodName;
			DataSet xds=new DataSet();
			try {
				xda.Fill(xds,table);
			}
			catch (Exception e) {
				mData.mErrorMsg((int)mData.mError.Error,e.Message,"mRecipeFoodsDG-mUpdateFoods");
			}
			catch {
				mData.mErrorMsg((int)mData.mError.Error,"undefined error","mRecipeFoodsDG-mUpdateFoods");
			}
			// If Fill failed above, the table does not exist, and the recipe food is not written.
			DataTable xdt=xds.Tables[table];
			if (xdt==null)
				return;
			// With no matching food row, a new one is added; otherwise the first match is
			// overwritten in place. Either way it is owned by the current user.
			if (xdt.Rows.Count==0) {
				DataRow xr = xdt.NewRow();
				xr["UserId"]=mData.dbUserId;
				xr["FoodGroup"]=foodGroup;
				xr["FoodName"]=foodName;
				// dbRecipeSS is parsed here outside any try, so a non-numeric serving size throws
				// from this point.
				xr["ServingSize"]=double.Parse(mData.dbRecipeSS);
				xr["ServingType"]=mData.dbRecipeST;
				xr["Calories"]=xCal;
				xr["TotalFat"]=xTFat;
				xr["SaturatedFat"]=xSFat;
				xr["PolyUnsaturatedFat"]=xPFat;
				xr["MonoUnsaturatedFat"]=xMFat;
				xr["Cholesterol"]=xChol;
				xr["Sodium"]=xSod;
				xr["Carbohydrates"]=xCarb;
				xr["Fiber"]=xFib;
				xr["Sugar"]=xSug;
				xr["Protein"]=xProt;
				xdt.Rows.Add(xr);
			}
			else {
				// Only the first match is overwritten; other rows with the same group and name
				// keep their values.
				DataRow xr = xdt.Rows[0];
				xr["UserId"]=mData.dbUserId;
				xr["FoodGroup"]=foodGroup;
				xr["FoodName"]=foodName;
				xr["ServingSize"]=double.Parse(mData.dbRecipeSS);
				xr["ServingType"]=mData.dbRecipeST;
				xr["Calories"]=xCal;
				xr["TotalFat"]=xTFat;
				xr["SaturatedFat"]=xSFat;
				xr["PolyUnsaturatedFat"]=xPFat;
				xr["MonoUnsaturatedFat"]=xMFat;
				xr["Cholesterol"]=xChol;
				xr["Sodium"]=xSod;
				xr["Carbohydrates"]=xCarb;
				xr["Fiber"]=xFib;
				xr["Sugar"]=xSug;
				xr["Protein"]=xProt;
			}
			// No delete command is set, as this method never deletes rows.
			xda.UpdateCommand = this.mUpdateCmdFoods(xcn);
			xda.InsertCommand = this.mInsertCmdFoods(xcn);
			try {
				// Update sends an INSERT for a new row or an UPDATE for the changed one; errors
				// are shown and swallowed.
				xda.Update(xdt);
			}
			catch (Exception e) {
				mData.mErrorMsg((int)mData.mError.Error,e.Message,"mRecipeFoodsDG-mUpdateFoods");
			}
			catch {
				mData.mErrorMsg((int)mData.mError.Error,"undefined error","mRecipeFoodsDG-mUpdateFoods");
			}
			xdt.Clear();
			xdt.Dispose();
			xdt=null;
			xds.Clear();
			xds.Dispose();
			xds=null;
			xda.Dispose();
			xda=null;
			xcn.Dispose();
			xcn=null;
		}

		/// <summary>
		/// Builds the UPDATE that mSetData uses for changed rows. OLE DB parameters are positional,
		/// so the 18 current-value parameters must follow the order of the SET list and the 18
		/// original-value ones the order of the WHERE list. The WHERE compares every loaded value,
		/// so if the stored row has changed no row is affected and Update reports a concurrency
		/// error.
		/// </summary>
		private OleDbCommand mUpdateCmd(OleDbConnection cnr){
			string sql = "UPDATE [" + mData.ctRecipe + "] SET [RecipeID]=?, [UserId]=?, [RecipeName]=?, [FoodGroup]=?, [FoodName]=?, [ServingSize]=?, [ServingType]=?, [Calories]=?, [TotalFat]=?, [SaturatedFat]=?, [PolyUnsaturatedFat]=?, [MonoUnsaturatedFat]=?, [Cholesterol]=?, [Sodium]=?, [Carbohydrates]=?, [Fiber]=?, [Sugar]=?, [Protein]=? WHERE (([RecipeID]=?) AND ([UserId]=?) AND ([RecipeName]=?) AND ([FoodGroup]=?) AND ([FoodName]=?) AND ([ServingSize]=?) AND ([ServingType]=?) AND ([Calories]=?) AND ([TotalFat]=?) AND ([SaturatedFat]=?) AND ([PolyUnsaturatedFat]=?) AND ([MonoUnsaturatedFat]=?) AND ([Cholesterol]=?) AND ([Sodium]=?) AND ([Carbohydrates]=?) AND ([Fiber]=?) AND ([Sugar]=?) AND ([Protein]=?))";
			OleDbCommand wCmd = new OleDbCommand(sql, cnr);

			// SourceVersion Current takes the edited value of each column for the SET list.
			OleDbParameter parm = wCmd.Parameters.Add("parm1c", OleDbType.BigInt, 0, "RecipeID");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm2c", OleDbType.Char, 0, "UserId");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm5c", OleDbType.Char, 0, "RecipeName");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm7c", OleDbType.Char, 0, "FoodGroup");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm8c", OleDbType.Char, 0, "FoodName");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm9c", OleDbType.Double, 0, "ServingSize");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm10c", OleDbType.Char, 0, "ServingType");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm11c", OleDbType.Double, 0, "Calories");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm12c", OleDbType.Double, 0, "TotalFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm13c", OleDbType.Double, 0, "SaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm14c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm15c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm16c", OleDbType.Double, 0, "Cholesterol");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm17c", OleDbType.Double, 0, "Sodium");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm18c", OleDbType.Double, 0, "Carbohydrates");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm19c", OleDbType.Double, 0, "Fiber");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm20c", OleDbType.Double, 0, "Sugar");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm21c", OleDbType.Double, 0, "Protein");
			parm.SourceVersion=DataRowVersion.Current;
			// From here on SourceVersion Original takes the values as loaded, for the WHERE
			// clause.
			parm = wCmd.Parameters.Add("parm1o", OleDbType.BigInt, 0, "RecipeID");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm2o", OleDbType.Char, 0, "UserId");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm5o", OleDbType.Char, 0, "RecipeName");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm7o", OleDbType.Char, 0, "FoodGroup");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm8o", OleDbType.Char, 0, "FoodName");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm9o", OleDbType.Double, 0, "ServingSize");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm10o", OleDbType.Char, 0, "ServingType");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm11o", OleDbType.Double, 0, "Calories");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm12o", OleDbType.Double, 0, "TotalFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm13o", OleDbType.Double, 0, "SaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm14o", OleDbType.Double, 0, "PolyUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm15o", OleDbType.Double, 0, "MonoUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm16o", OleDbType.Double, 0, "Cholesterol");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm17o", OleDbType.Double, 0, "Sodium");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm18o", OleDbType.Double, 0, "Carbohydrates");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm19o", OleDbType.Double, 0, "Fiber");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm20o", OleDbType.Double, 0, "Sugar");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm21o", OleDbType.Double, 0, "Protein");
			parm.SourceVersion=DataRowVersion.Original;

			return wCmd;			
		}

		/// <summary>
		/// Builds the INSERT for added rows: 18 current values in column order, with RecipeID taken
		/// from the row, whose value came from cNext.
		/// </summary>
		private OleDbCommand mInsertCmd(OleDbConnection cnr){
			string sql = "INSERT INTO [" + mData.ctRecipe + "] ([RecipeID], [UserId], [RecipeName], [FoodGroup], [FoodName], [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			OleDbCommand wCmd = new OleDbCommand(sql, cnr);

			OleDbParameter parm = wCmd.Parameters.Add("parm1c", OleDbType.BigInt, 0, "RecipeID");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm2c", OleDbType.Char, 0, "UserId");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm5c", OleDbType.Char, 0, "RecipeName");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm7c", OleDbType.Char, 0, "FoodGroup");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm8c", OleDbType.Char, 0, "FoodName");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm9c", OleDbType.Double, 0, "ServingSize");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm10c", OleDbType.Char, 0, "ServingType");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm11c", OleDbType.Double, 0, "Calories");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm12c", OleDbType.Double, 0, "TotalFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm13c", OleDbType.Double, 0, "SaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm14c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm15c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm16c", OleDbType.Double, 0, "Cholesterol");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm17c", OleDbType.Double, 0, "Sodium");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm18c", OleDbType.Double, 0, "Carbohydrates");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm19c", OleDbType.Double, 0, "Fiber");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm20c", OleDbType.Double, 0, "Sugar");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm21c", OleDbType.Double, 0, "Protein");
			parm.SourceVersion=DataRowVersion.Current;

			return wCmd;			
		}

		/// <summary>
		/// Builds the DELETE for deleted rows. Such rows keep only their original version, so every
		/// parameter reads Original, and the row is removed only if all 18 stored values still
		/// equal the loaded ones.
		/// </summary>
		private OleDbCommand mDeleteCmd(OleDbConnection cnr){
			string sql = "DELETE FROM [" + mData.ctRecipe + "] WHERE (([RecipeID]=?) AND ([UserId]=?) AND ([RecipeName]=?) AND ([FoodGroup]=?) AND ([FoodName]=?) AND ([ServingSize]=?) AND ([ServingType]=?) AND ([Calories]=?) AND ([TotalFat]=?) AND ([SaturatedFat]=?) AND ([PolyUnsaturatedFat]=?) AND ([MonoUnsaturatedFat]=?) AND ([Cholesterol]=?) AND ([Sodium]=?) AND ([Carbohydrates]=?) AND ([Fiber]=?) AND ([Sugar]=?) AND ([Protein]=?))";
			OleDbCommand wCmd = new OleDbCommand(sql, cnr);

			OleDbParameter parm = wCmd.Parameters.Add("parm1o", OleDbType.BigInt, 0, "RecipeID");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm2o", OleDbType.Char, 0, "UserId");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm5o", OleDbType.Char, 0, "RecipeName");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm7o", OleDbType.Char, 0, "FoodGroup");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm8o", OleDbType.Char, 0, "FoodName");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm9o", OleDbType.Double, 0, "ServingSize");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm10o", OleDbType.Char, 0, "ServingType");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm11o", OleDbType.Double, 0, "Calories");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm12o", OleDbType.Double, 0, "TotalFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm13o", OleDbType.Double, 0, "SaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm14o", OleDbType.Double, 0, "PolyUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm15o", OleDbType.Double, 0, "MonoUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm16o", OleDbType.Double, 0, "Cholesterol");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm17o", OleDbType.Double, 0, "Sodium");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm18o", OleDbType.Double, 0, "Carbohydrates");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm19o", OleDbType.Double, 0, "Fiber");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm20o", OleDbType.Double, 0, "Sugar");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm21o", OleDbType.Double, 0, "Protein");
			parm.SourceVersion=DataRowVersion.Original;

			return wCmd;			
		}

		/// <summary>
		/// Follows the pattern of mUpdateCmd for the foods table, with 16 columns and no id. The
		/// SET takes current values and the WHERE matches all 16 original values, so every stored
		/// row equal to the loaded one is changed.
		/// </summary>
		private OleDbCommand mUpdateCmdFoods(OleDbConnection cnf){
			string sql = "UPDATE [" + mData.ctFoods + "] SET [UserId]=?, [FoodGroup]=?, [FoodName]=?, [ServingSize]=?, [ServingType]=?, [Calories]=?, [TotalFat]=?, [SaturatedFat]=?, [PolyUnsaturatedFat]=?, [MonoUnsaturatedFat]=?, [Cholesterol]=?, [Sodium]=?, [Carbohydrates]=?, [Fiber]=?, [Sugar]=?, [Protein]=? WHERE (([UserId]=?) AND ([FoodGroup]=?) AND ([FoodName]=?) AND ([ServingSize]=?) AND ([ServingType]=?) AND ([Calories]=?) AND ([TotalFat]=?) AND ([SaturatedFat]=?) AND ([PolyUnsaturatedFat]=?) AND ([MonoUnsaturatedFat]=?) AND ([Cholesterol]=?) AND ([Sodium]=?) AND ([Carbohydrates]=?) AND ([Fiber]=?) AND ([Sugar]=?) AND ([Protein]=?))";
			OleDbCommand wCmd = new OleDbCommand(sql, cnf);

			OleDbParameter parm = wCmd.Parameters.Add("parm1c", OleDbType.Char, 0, "UserId");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm2c", OleDbType.Char, 0, "FoodGroup");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm3c", OleDbType.Char, 0, "FoodName");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm4c", OleDbType.Double, 0, "ServingSize");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm5c", OleDbType.Char, 0, "ServingType");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm6c", OleDbType.Double, 0, "Calories");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm7c", OleDbType.Double, 0, "TotalFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm8c", OleDbType.Double, 0, "SaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm9c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm10c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm11c", OleDbType.Double, 0, "Cholesterol");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm12c", OleDbType.Double, 0, "Sodium");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm13c", OleDbType.Double, 0, "Carbohydrates");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm14c", OleDbType.Double, 0, "Fiber");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm15c", OleDbType.Double, 0, "Sugar");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm16c", OleDbType.Double, 0, "Protein");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm1o", OleDbType.Char, 0, "UserId");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm2o", OleDbType.Char, 0, "FoodGroup");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm3o", OleDbType.Char, 0, "FoodName");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm4o", OleDbType.Double, 0, "ServingSize");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm5o", OleDbType.Char, 0, "ServingType");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm6o", OleDbType.Double, 0, "Calories");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm7o", OleDbType.Double, 0, "TotalFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm8o", OleDbType.Double, 0, "SaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm9o", OleDbType.Double, 0, "PolyUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm10o", OleDbType.Double, 0, "MonoUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm11o", OleDbType.Double, 0, "Cholesterol");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm12o", OleDbType.Double, 0, "Sodium");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm13o", OleDbType.Double, 0, "Carbohydrates");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm14o", OleDbType.Double, 0, "Fiber");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm15o", OleDbType.Double, 0, "Sugar");
			parm.SourceVersion=DataRowVersion.Original;
			parm = wCmd.Parameters.Add("parm16o", OleDbType.Double, 0, "Protein");
			parm.SourceVersion=DataRowVersion.Original;

			return wCmd;			
		}

		/// <summary>
		/// Inserts the totals row that mUpdateFoods creates when no row matched, with its 16
		/// current values in column order.
		/// </summary>
		private OleDbCommand mInsertCmdFoods(OleDbConnection cnf){
			string sql = "INSERT INTO [" + mData.ctFoods + "] ([UserId], [FoodGroup], [FoodName], [ServingSize], [ServingType], [Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			OleDbCommand wCmd = new OleDbCommand(sql, cnf);

			OleDbParameter parm = wCmd.Parameters.Add("parm1c", OleDbType.Char, 0, "UserId");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm2c", OleDbType.Char, 0, "FoodGroup");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm3c", OleDbType.Char, 0, "FoodName");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm4c", OleDbType.Double, 0, "ServingSize");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm5c", OleDbType.Char, 0, "ServingType");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm6c", OleDbType.Double, 0, "Calories");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm7c", OleDbType.Double, 0, "TotalFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm8c", OleDbType.Double, 0, "SaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm9c", OleDbType.Double, 0, "PolyUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm10c", OleDbType.Double, 0, "MonoUnsaturatedFat");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm11c", OleDbType.Double, 0, "Cholesterol");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm12c", OleDbType.Double, 0, "Sodium");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm13c", OleDbType.Double, 0, "Carbohydrates");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm14c", OleDbType.Double, 0, "Fiber");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm15c", OleDbType.Double, 0, "Sugar");
			parm.SourceVersion=DataRowVersion.Current;
			parm = wCmd.Parameters.Add("parm16c", OleDbType.Double, 0, "Protein");
			parm.SourceVersion=DataRowVersion.Current;

			return wCmd;			
		}
	}
}
