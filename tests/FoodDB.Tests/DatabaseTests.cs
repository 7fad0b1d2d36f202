using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// The database as the screens use it: rows saved through a grid's adapter come back on the
	/// next load, the summary views sum and average the days, and a help topic reads back.
	/// </summary>
	public class DatabaseTests
	{
		private static readonly DateTime cDay = new DateTime(2024, 3, 30);

		// The current day and weight, chosen on the Select the Day screen.
		private static void mSelectDay(DateTime day, string weight)
		{
			using (mDailyFoodsSelect sel = new mDailyFoodsSelect())
			{
				sel.Show();
				TestSupport.Find<ComboBox>(sel, "tday").Text = day.ToShortDateString();
				TestSupport.Find<TextBox>(sel, "tweight").Text = weight;
				TestSupport.Click(sel, "bdone");
			}
		}

		// A Daily Foods window on the given view (1 foods of the day, 2 daily, 3 monthly summary).
		private static mDailyFoodsDG mOpen(int detsum)
		{
			mDailyFoodsDG f = new mDailyFoodsDG();
			f.pDetSum = detsum;
			f.Show();
			return f;
		}

		private static DataView mRows(mDailyFoodsDG f)
		{
			return (DataView)TestSupport.Find<DataGrid>(f, "tfooddg").DataSource;
		}

		// Clicks the button; a Daily Food dialog it opens gets a Lunch apple of that size, then OK.
		// Returns the windows that opened (a message box on a failed save among them).
		private static List<string> mClick(Form f, string button, string size)
		{
			using (Modals m = new Modals(w => {
				if (!(w is mDailyFoodsAE)) return;
				ComboBox meal = TestSupport.Find<ComboBox>(w, "tmeal");
				meal.SelectedIndex = meal.FindStringExact("Lunch");
				TestSupport.Find<ComboBox>(w, "tfoodgroup").Text = "Fruits - USDA";
				TestSupport.Find<ComboBox>(w, "tfoodname").Text = "Apple";
				TestSupport.Find<ComboBox>(w, "tservtype").Text = "Each";
				TestSupport.Find<TextBox>(w, "tservsize").Text = size;
				TestSupport.Click(w, "bok");
			})) {
				TestSupport.Click(f, button);
				return m.Seen;
			}
		}

		[Fact]
		public void DailyFoodsAddEditDeleteAreSavedAndReloaded()
		{
			TestSupport.LoginGuest();
			mSelectDay(cDay, "180");
			using (mDailyFoodsDG f = mOpen(1)) {
				mClick(f, "badd", "2");
				TestSupport.Click(f, "bduplicate");
				Assert.Equal(2, mRows(f).Count);
				Assert.Empty(mClick(f, "bdone", null));
			}
			using (mDailyFoodsDG f = mOpen(1)) {
				Assert.Equal(2, mRows(f).Count);
				mClick(f, "bedit", "3");
				TestSupport.Find<DataGrid>(f, "tfooddg").CurrentCell = new DataGridCell(1, 0);
				TestSupport.Click(f, "bdelete");
				Assert.Empty(mClick(f, "bdone", null));
			}
			using (mDailyFoodsDG f = mOpen(1)) {
				DataView dv = mRows(f);
				Assert.Single(dv);
				Assert.Equal(cDay, (DateTime)dv[0]["Day"]);
				Assert.Equal(3.0, (double)dv[0]["ServingSize"]);
				Assert.Equal(285.0, (double)dv[0]["Calories"]);
				TestSupport.Click(f, "bdone");
			}
		}

		// Apples of the given sizes eaten on that day at that weight, entered on the Daily Foods screen.
		private static void mEat(DateTime day, string weight, params string[] sizes)
		{
			mSelectDay(day, weight);
			using (mDailyFoodsDG f = mOpen(1)) {
				foreach (string size in sizes)
					mClick(f, "badd", size);
				Assert.Empty(mClick(f, "bdone", null));
			}
		}

		[Fact]
		public void SummaryViewsSumTheDaysAndAverageTheMonths()
		{
			TestSupport.LoginGuest();
			// An apple: 95 calories, 2 mg sodium.
			mEat(cDay, "180", "2", "2");
			mEat(cDay.AddDays(1), "181", "6");
			mEat(cDay.AddDays(3), "179", "1", "1");
			using (mDailyFoodsDG f = mOpen(2)) {
				DataView dv = mRows(f);
				Assert.Equal(3, dv.Count);
				Assert.Equal(cDay.AddDays(3), (DateTime)dv[0]["Day"]);
				Assert.Equal(190.0, (double)dv[0]["Calories"]);
				Assert.Equal(179.0, (double)dv[0]["Weight"]);
				Assert.Equal(570.0, (double)dv[1]["Calories"]);
				Assert.Equal(380.0, (double)dv[2]["Calories"]);
				Assert.Equal(8.0, (double)dv[2]["Sodium"]);
				TestSupport.Click(f, "bdone");
			}
			using (mDailyFoodsDG f = mOpen(3)) {
				DataView dv = mRows(f);
				Assert.Equal(2, dv.Count);
				Assert.Equal("2024/04", dv[0]["Month"].ToString());
				Assert.Equal("2024/03", dv[1]["Month"].ToString());
				Assert.Equal(180.5, (double)dv[1]["Weight"]);
				Assert.Equal(475.0, (double)dv[1]["Calories"]);
				Assert.Equal(10.0, (double)dv[1]["Sodium"]);
				TestSupport.Click(f, "bdone");
			}
			using (mSimpleChart c = new mSimpleChart()) {
				c.pDM = 1;
				c.Show();
				SimpleChart3.SeriesData s = TestSupport.Find<AxSimpleChart3.AxAxisChart3>(c, "axAxisChart").DataSeries[1].SeriesData;
				Assert.Equal(3, s.Count);
				Assert.Equal("2024/03/30", s.Label(1));
				Assert.Equal("2024/04/02", s.Label(3));
				Assert.Equal(181.0, s.Value(2));
			}
		}

		[Fact]
		public void HelpTopicReadsBack()
		{
			TestSupport.LoginGuest();
			mHelp h = mFoodDB.help;
			h.pHelpId = 12;
			h.Hide();
			h.Show();
			// Brought to the front, as the window manager does on Show.
			typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(h, new object[] { EventArgs.Empty });
			Assert.Equal("Recipe Foods", TestSupport.Find<Label>(h, "ltitle").Text);
			Assert.StartsWith("This window lists the foods of the current recipe", TestSupport.Find<RichTextBox>(h, "rtext").Text);
			h.Hide();
		}
	}
}
