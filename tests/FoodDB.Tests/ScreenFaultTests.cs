using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// Faults mended on the screens: recipe ownership on Add and on saving the recipe food, the
	/// recipe's serving kept over its graph, a deleted recipe no longer current, the
	/// mark on an imported food that replaces another user's, the weight of a day picked from the
	/// list, deleting a food group that holds one food, importing a file with no rows, and a screen
	/// whose data cannot be read.
	/// </summary>
	public class ScreenFaultTests
	{
		private const string cNut = "[Calories], [TotalFat], [SaturatedFat], [PolyUnsaturatedFat], [MonoUnsaturatedFat], [Cholesterol], [Sodium], [Carbohydrates], [Fiber], [Sugar], [Protein]";
		private const string cApple = "'Fruits - USDA', 'Apple', 1, 'Each', 95, 0.3, 0.1, 0.1, 0, 0, 2, 25.1, 4.4, 18.9, 0.5";

		// Runs SQL on the test's database copy through the database stand-in (its OleDb names clash
		// with System.Data's here, so it is reached through the DbConnection base).
		private static object mSql(string sql, params object[] values)
		{
			Type t = typeof(mData).Assembly.GetType("System.Data.OleDb.OleDbConnection");
			using (DbConnection cn = (DbConnection)Activator.CreateInstance(t, mData.cCN)) {
				DbCommand cmd = cn.CreateCommand();
				cmd.CommandText = sql;
				foreach (object v in values) {
					DbParameter p = cmd.CreateParameter();
					p.Value = v;
					cmd.Parameters.Add(p);
				}
				cn.Open();
				return cmd.ExecuteScalar();
			}
		}

		// A recipe of one food (an apple unless given) owned by that user.
		private static void mRecipe(string user, string name, string food = cApple)
		{
			mSql("INSERT INTO [tRecipeName] ([RecipeName], [UserId]) VALUES (?, ?)", name, user);
			mSql("INSERT INTO [tRecipe] ([RecipeID], [UserId], [RecipeName], [FoodGroup], [FoodName], [ServingSize], [ServingType], " + cNut + ") VALUES (?, ?, ?, " + food + ")",
				mData.mLastRecipeID() + 1, user, name);
		}

		// Answers Select a Recipe with that name, and cancels the Add dialog should it open.
		private static Modals mRecipeAnswer(string name)
		{
			return new Modals(w => {
				if (w is mRecipeFoodsSelect) {
					TestSupport.Find<ComboBox>(w, "trecipename").Text = name;
					TestSupport.Click(w, "bdone");
				}
				if (w is mDailyFoodsAE) TestSupport.Click(w, "bcancel");
				if (w is mSimpleChart) TestSupport.Click(w, "bdone");
			});
		}

		// Opens the Recipes screen, clicks those buttons and returns its title before Done.
		private static string mRecipeScreen(params string[] buttons)
		{
			using (mRecipeFoodsDG f = new mRecipeFoodsDG()) {
				f.Show();
				foreach (string b in buttons)
					TestSupport.Click(f, b);
				string title = f.Text;
				TestSupport.Click(f, "bdone");
				return title;
			}
		}

		[Fact]
		public void AddOnTheFirstRowOfAnotherUsersRecipeIsRefused()
		{
			TestSupport.LoginGuest();
			mRecipe(mData.cAdmin, "Cake");
			Modals m = mRecipeAnswer("Cake");
			using (mRecipeFoodsDG f = new mRecipeFoodsDG()) {
				f.Show();
				TestSupport.Click(f, "bselect");
				TestSupport.Click(f, "badd");
				Assert.Single((DataView)TestSupport.Find<DataGrid>(f, "tfooddg").DataSource);
				TestSupport.Click(f, "bdone");
			}
			m.Dispose();
			Assert.Equal(new string[] { "Select a Recipe", "Cannot add to a recipie that is not your own." }, m.Seen.ToArray());
		}

		[Fact]
		public void RecipeFoodStaysTheUsersOwnWhenSavedAgain()
		{
			TestSupport.LoginGuest();
			mRecipe(mData.cGuest, "Pie");
			Modals m = mRecipeAnswer("Pie");
			// Calc marks the recipe changed, so Done saves it: first as a new food, then again.
			mRecipeScreen("bselect", "bcalcserv");
			mRecipeScreen("bcalcserv");
			m.Dispose();
			Assert.Equal(new string[] { "Select a Recipe" }, m.Seen.ToArray());
			Assert.Equal(1L, Convert.ToInt64(mSql("SELECT COUNT(*) FROM [tFoods] WHERE ([FoodGroup]='Recipes') AND ([FoodName]='Pie')")));
			Assert.Equal(mData.cGuest, mSql("SELECT [UserId] FROM [tFoods] WHERE ([FoodGroup]='Recipes') AND ([FoodName]='Pie')"));
		}

		[Fact]
		public void GraphKeepsTheRecipesComputedServing()
		{
			TestSupport.LoginGuest();
			mRecipe(mData.cGuest, "Soup", "'Dairy and Eggs - USDA', 'Milk reduced fat', 2, 'Cup', 122, 4.8, 3.1, 0.2, 1.4, 20, 115, 11.7, 0, 12.3, 8.1");
			Modals m = mRecipeAnswer("Soup");
			mRecipeScreen("bselect", "bcalcserv", "bgraph");
			m.Dispose();
			Assert.Equal("Select a Recipe", m.Seen[0]);
			Assert.Equal(2, m.Seen.Count);
			Assert.Equal(2.0, Convert.ToDouble(mSql("SELECT [ServingSize] FROM [tFoods] WHERE ([FoodGroup]='Recipes') AND ([FoodName]='Soup')")));
			Assert.Equal("Cup", mSql("SELECT [ServingType] FROM [tFoods] WHERE ([FoodGroup]='Recipes') AND ([FoodName]='Soup')"));
		}

		[Fact]
		public void DeletedRecipeIsNoLongerCurrent()
		{
			TestSupport.LoginGuest();
			mRecipe(mData.cGuest, "Pie");
			Modals m = mRecipeAnswer("Pie");
			mRecipeScreen("bselect", "bcalcserv");
			m.Dispose();
			// Select the Recipe: the current recipe is deleted, then the dialog is cancelled.
			m = new Modals(w => {
				if (!(w is mRecipeFoodsSelect)) return;
				TestSupport.Find<ComboBox>(w, "trecipename").Text = "Pie";
				TestSupport.Click(w, "bdelete");
				TestSupport.Click(w, "bcancel");
			});
			string title = mRecipeScreen("bselect");
			m.Dispose();
			Assert.Equal("Recipe Foods for ", title);
			Assert.Equal("Recipe Foods for ", mRecipeScreen());
			Assert.Equal("", mData.dbCurrRN);
			Assert.Equal(95.0, Convert.ToDouble(mSql("SELECT [Calories] FROM [tFoods] WHERE ([FoodGroup]='Recipes') AND ([FoodName]='Pie')")));
		}

		[Fact]
		public void ScreenThatCannotReadItsDataClosesAfterTheError()
		{
			TestSupport.LoginGuest();
			mSql("DROP VIEW [qDailySummary]");
			mSql("DROP TABLE [tFoods]");
			bool about = false;
			Modals m = new Modals(w => {
				if (!(w is mAbout)) return;
				about = true;
				TestSupport.Click(w, "bdone");
			});
			// Each screen shows the error and closes, and the main window takes the next click.
			using (mFoodDB main = new mFoodDB()) {
				main.Show();
				TestSupport.Click(main, "bsummary");
				TestSupport.Click(main, "bfoodlist");
				TestSupport.Click(main, "babout");
				main.Close();
			}
			m.Dispose();
			Assert.Equal(3, m.Seen.Count);
			Assert.EndsWith("no such table: qDailySummary", m.Seen[0]);
			Assert.EndsWith("no such table: tFoods", m.Seen[1]);
			Assert.True(about);
		}

		// Import (im "im") or export (im "ex") of one kind ("daily", "recipe" or "system") on the
		// Import/Export screen. Its file dialog is given the file; a message box gets the reply.
		private static Modals mImportExport(string im, string kind, string file, DialogResult reply)
		{
			Modals m = new Modals(w => {
				if (w.GetType().Name == "MessageBoxForm") {
					w.DialogResult = reply;
					return;
				}
				Button ok = null;
				foreach (Control c in w.Controls) {
					if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = file;
					if (c is Button && (c.Text == "Open" || c.Text == "Save")) ok = (Button)c;
				}
				ok.PerformClick();
			});
			using (mImportExport f = new mImportExport()) {
				f.Show();
				TestSupport.Find<CheckBox>(f, "t" + im + "port").Checked = true;
				foreach (string k in new string[] { "daily", "recipe", "system" })
					TestSupport.Find<CheckBox>(f, "t" + im + k).Checked = (k == kind);
				TestSupport.Click(f, "bdone");
			}
			m.Dispose();
			return m;
		}

		[Fact]
		public void ImportedFoodThatReplacesAnotherUsersFoodIsMarked()
		{
			TestSupport.LoginGuest();
			// The guest's food list file holds an Apple, which admin owns in the food list.
			DataSet ds = new DataSet();
			DataTable t = ds.Tables.Add(mData.ctFoods);
			foreach (string c in new string[] { "UserId", "FoodGroup", "FoodName", "ServingType" })
				t.Columns.Add(c, typeof(string));
			foreach (string c in new string[] { "ServingSize", "Calories", "TotalFat", "SaturatedFat", "PolyUnsaturatedFat",
				"MonoUnsaturatedFat", "Cholesterol", "Sodium", "Carbohydrates", "Fiber", "Sugar", "Protein" })
				t.Columns.Add(c, typeof(double));
			t.Rows.Add(mData.cGuest, "Fruits - USDA", "Apple", "Each", 1, 80, 0, 0, 0, 0, 0, 0, 20, 4, 15, 0);
			string file = Path.Combine(Path.GetTempPath(), "tFoods-" + Guid.NewGuid().ToString("N") + ".xml");
			ds.WriteXml(file, XmlWriteMode.WriteSchema);

			Modals m = mImportExport("im", "system", file, DialogResult.Yes);
			File.Delete(file);

			Assert.Equal(new string[] { "Open the food list Food Tracking Database file", "Food item 'Fruits - USDA, Apple' already exists.\n\nDo you want to replace all existing items (Yes),\njust this item (No) or cancel import (Cancel)?" }, m.Seen.ToArray());
			Assert.Equal("Apple (guest)", mData.mCheckFoodName("Fruits - USDA", "Apple (guest)"));
			Assert.Equal(mData.cGuest, mSql("SELECT [UserId] FROM [tFoods] WHERE ([FoodName]='Apple (guest)')"));
			Assert.Equal(80.0, Convert.ToDouble(mSql("SELECT [Calories] FROM [tFoods] WHERE ([FoodName]='Apple (guest)')")));
		}

		[Fact]
		public void ExportOfAUserWithNoDataIsRefusedOnImport()
		{
			TestSupport.LoginGuest();
			string dir = Path.Combine(Path.GetTempPath(), "FoodDB-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string f = " Food Tracking Database file", e = "The file holds no data to import.";
			string[] kinds = { "daily", "recipe", "system" }, names = { "daily food", "recipe food", "food list" };
			for (int i = 0; i < 3; i++) {
				string file = Path.Combine(dir, kinds[i] + ".xml");
				Assert.Equal(new string[] { "Save the " + names[i] + f }, mImportExport("ex", kinds[i], file, DialogResult.OK).Seen.ToArray());
				Assert.Equal(new string[] { "Open the " + names[i] + f, e }, mImportExport("im", kinds[i], file, DialogResult.OK).Seen.ToArray());
			}
			Directory.Delete(dir, true);
		}

		// Opens Select the Day, runs the user's steps on its day and weight boxes, clicks Done and
		// returns the messages shown.
		private static string[] mSelectDay(Action<ComboBox, TextBox> steps)
		{
			Modals m = new Modals(null);
			using (mDailyFoodsSelect f = new mDailyFoodsSelect()) {
				f.Show();
				steps(TestSupport.Find<ComboBox>(f, "tday"), TestSupport.Find<TextBox>(f, "tweight"));
				TestSupport.Click(f, "bdone");
			}
			m.Dispose();
			return m.Seen.ToArray();
		}

		[Fact]
		public void StoredDayKeepsItsWeightWhenTheFocusLeavesTheDayBox()
		{
			TestSupport.LoginGuest();
			DateTime day = new DateTime(2024, 3, 1);
			mSql("INSERT INTO [tDay] ([DayID], [UserId], [Day], [Weight], [Meal], [MealOrder], " + cNut + ") VALUES (?, ?, ?, 180.5, 'Lunch', 2, 95, 0.3, 0.1, 0.1, 0, 0, 2, 25.1, 4.4, 18.9, 0.5)",
				mData.mLastDayID() + 1, mData.cGuest, day);
			string today = DateTime.Today.ToShortDateString();
			// A new day, with no foods yet, becomes the current day with its weight.
			Assert.Empty(mSelectDay((tday, tweight) => { tday.Text = today; tweight.Text = "170"; }));
			// Shown again, its weight stays when the focus moves from the day box to Done.
			Assert.Empty(mSelectDay((tday, tweight) => {
				Assert.Equal("170", tweight.Text);
				tday.Focus();
				tday.Parent.Controls["bdone"].Focus();
				Assert.Equal("170", tweight.Text);
			}));
			// A day picked in the list shows its weight: Select moves the focus on to Done.
			Assert.Empty(mSelectDay((tday, tweight) => {
				tday.Focus();
				tday.SelectedIndex = 0;
				typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tday, new object[] { EventArgs.Empty });
				Assert.Equal("180.5", tweight.Text);
				Assert.True(tweight.ReadOnly);
			}));
			Assert.Equal(day.ToShortDateString(), mData.dbCurrDay);
			Assert.Equal(180.5, mData.dbCurrWt);
		}

		[Fact]
		public void FoodGroupHoldingOneFoodCannotBeDeleted()
		{
			TestSupport.LoginGuest();
			Modals m = new Modals(null);
			// "Breads - USDA" holds one food. It becomes the filter, so the next Select lists it.
			using (mFoodListSelect f = new mFoodListSelect()) {
				f.Show();
				TestSupport.Find<ComboBox>(f, "tfoodgroup").Text = "Breads - USDA";
				TestSupport.Click(f, "bdone");
			}
			using (mFoodListSelect f = new mFoodListSelect()) {
				f.Show();
				Assert.Single(TestSupport.Find<ComboBox>(f, "tfoodname").Items);
				TestSupport.Click(f, "bdelete");
			}
			m.Dispose();
			Assert.Equal(new string[] { "Cannot delete a Food Group which includes foods." }, m.Seen.ToArray());
			Assert.Equal("Breads - USDA", mData.mCheckFoodGroup("Breads - USDA"));
		}
	}
}
