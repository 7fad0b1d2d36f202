using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// The Add/Edit a Daily Food dialog as the Daily Foods and Recipe Foods screens open it: the
	/// nutrients saved are the food list's, scaled to the serving entered.
	/// </summary>
	public class DailyFoodsAETests
	{
		private static readonly DateTime cDay = new DateTime(2024, 5, 6);

		// The day and weight chosen on Select the Day, and the food typed in the dialog.
		private static void mDay(Form w)
		{
			TestSupport.Find<ComboBox>(w, "tday").Text = cDay.ToShortDateString();
			TestSupport.Find<TextBox>(w, "tweight").Text = "180";
			TestSupport.Click(w, "bdone");
		}

		private static void mFood(Form w, string fg, string fn)
		{
			TestSupport.Find<ComboBox>(w, "tfoodgroup").Text = fg;
			TestSupport.Find<ComboBox>(w, "tfoodname").Text = fn;
		}

		// The rows a screen loads, read from its grid.
		private static DataView mRows(Form f)
		{
			return (DataView)TestSupport.Find<DataGrid>(f, "tfooddg").DataSource;
		}

		// Daily Foods: Select, Add (answered by the modals), Done, then the rows saved for the day.
		private static DataView mDaily(Modals m)
		{
			using (mDailyFoodsDG f = new mDailyFoodsDG())
			{
				f.pDetSum = 1;
				f.Show();
				TestSupport.Click(f, "bselect");
				TestSupport.Click(f, "badd");
				TestSupport.Click(f, "bdone");
			}
			m.Dispose();
			using (mDailyFoodsDG g = new mDailyFoodsDG())
			{
				g.pDetSum = 1;
				g.Show();
				return mRows(g);
			}
		}

		[Fact]
		public void DailyAddSavesTheMealAndTheNutrientsOfTheServingEaten()
		{
			TestSupport.LoginGuest();
			// Two bananas at dinner; picking the banana brings its listed type, Each.
			DataView dv = mDaily(new Modals(w => {
				if (w is mDailyFoodsSelect) mDay(w);
				if (!(w is mDailyFoodsAE)) return;
				ComboBox meal = TestSupport.Find<ComboBox>(w, "tmeal");
				meal.SelectedIndex = meal.FindStringExact("Dinner");
				mFood(w, "Fruits - USDA", "Banana");
				TestSupport.Find<TextBox>(w, "tservsize").Text = "2";
				TestSupport.Click(w, "bok");
				if (w.Visible) TestSupport.Click(w, "bcancel");
			}));

			Assert.Single(dv);
			DataRowView r = dv[0];
			Assert.Equal(cDay, (DateTime)r["Day"]);
			Assert.Equal("Dinner", r["Meal"]);
			Assert.Equal(3, Convert.ToInt32(r["MealOrder"]));
			Assert.Equal(2.0, (double)r["ServingSize"]);
			Assert.Equal("Each", r["ServingType"]);
			// Banana, 1 Each: 105, 0.4, 0.1, 0.1, 0.0, 0, 1, 27.0, 3.1, 14.4, 1.3.
			string[] col = { "Calories", "TotalFat", "SaturatedFat", "PolyUnsaturatedFat", "MonoUnsaturatedFat",
				"Cholesterol", "Sodium", "Carbohydrates", "Fiber", "Sugar", "Protein" };
			double[] val = { 210, 0.8, 0.2, 0.2, 0, 0, 2, 54, 6.2, 28.8, 2.6 };
			for (int i = 0; i < col.Length; i++)
				Assert.Equal(val[i], (double)r[col[i]], 9);
		}

		[Fact]
		public void DailyAddWithNoSizeOrNoConversionSavesNothing()
		{
			TestSupport.LoginGuest();
			Modals m = new Modals(w => {
				if (w is mDailyFoodsSelect) mDay(w);
				if (!(w is mDailyFoodsAE)) return;
				TestSupport.Find<ComboBox>(w, "tmeal").SelectedIndex = 0;
				mFood(w, "Fruits - USDA", "Apple");
				TestSupport.Find<TextBox>(w, "tservsize").Text = "";
				TestSupport.Click(w, "bok");
				// An apple is listed as 1 Each, which has no volume to convert a cup to.
				TestSupport.Find<TextBox>(w, "tservsize").Text = "1";
				TestSupport.Find<ComboBox>(w, "tservtype").Text = "Cup";
				TestSupport.Click(w, "bok");
				if (w.Visible) TestSupport.Click(w, "bcancel");
			});
			DataView dv = mDaily(m);

			Assert.Equal(new string[] { "Select the Day", "Add a Daily Food",
				"Please enter a serving size greater than 0.",
				"This serving type cannot be converted to the food's listed serving.  Please re-enter." }, m.Seen.ToArray());
			Assert.Empty(dv);
		}

		[Fact]
		public void RecipeIngredientInAnotherServingTypeIsConverted()
		{
			TestSupport.LoginGuest();
			// A new recipe chosen on Select a Recipe, then 4 Tbsp of milk, which is listed by the cup.
			Modals m = new Modals(w => {
				if (w is mRecipeFoodsSelect)
				{
					TestSupport.Find<ComboBox>(w, "trecipename").Text = "Cocoa";
					TestSupport.Click(w, "bdone");
				}
				if (!(w is mDailyFoodsAE)) return;
				mFood(w, "Dairy and Eggs - USDA", "Milk reduced fat");
				TestSupport.Find<TextBox>(w, "tservsize").Text = "4";
				TestSupport.Find<ComboBox>(w, "tservtype").Text = "Tbsp";
				TestSupport.Click(w, "bok");
				if (w.Visible) TestSupport.Click(w, "bcancel");
			});
			using (mRecipeFoodsDG f = new mRecipeFoodsDG())
			{
				f.Show();
				TestSupport.Click(f, "bselect");
				TestSupport.Click(f, "badd");
				TestSupport.Click(f, "bdone");
			}
			m.Dispose();

			Assert.Equal(new string[] { "Select a Recipe", "Add a Recipe Food" }, m.Seen.ToArray());
			using (mRecipeFoodsDG g = new mRecipeFoodsDG())
			{
				g.Show();
				DataView dv = mRows(g);
				Assert.Single(dv);
				Assert.Equal("Cocoa", dv[0]["RecipeName"]);
				Assert.Equal("Tbsp", dv[0]["ServingType"]);
				// 4 Tbsp = 12 tsp, a quarter of the listed 48 tsp cup: 122 calories, 115 mg sodium.
				Assert.Equal(30.5, (double)dv[0]["Calories"], 9);
				Assert.Equal(28.75, (double)dv[0]["Sodium"], 9);
			}
		}
	}
}
