using System;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// The trend line's least squares, and the chart as Daily Foods opens it from its Graph button.
	/// </summary>
	public class ChartTests
	{
		[Fact]
		public void LeastSquaresGivesTheValuesOfALineAndOfAParabola()
		{
			int[] x = { 1, 2, 3, 4, 5 };
			double[] line = new double[5], parabola = new double[5];
			for (int i = 0; i < 5; i++) {
				line[i] = 2 * x[i] + 1;
				parabola[i] = x[i] * x[i] - 4 * x[i] + 6;
			}
			Assert.Equal(7, mLeastSquare.mLeastSq(1, x, line, 3), 9);
			Assert.Equal(21, mLeastSquare.mLeastSq(1, x, line, 10), 9);
			Assert.Equal(3, mLeastSquare.mLeastSq(2, x, parabola, 3), 9);
			Assert.Equal(66, mLeastSquare.mLeastSq(2, x, parabola, 10), 9);
			Assert.Equal("", mLeastSquare.cErrMsg);
		}

		[Fact]
		public void LeastSquaresCopesWithFewPointsAndASingularMatrix()
		{
			// More order than the points allow is capped: three points of a parabola fix it.
			Assert.Equal(66, mLeastSquare.mLeastSq(6, new int[] { 1, 2, 3 }, new double[] { 3, 2, 3 }, 10), 9);
			// One recorded day: its value is the trend.
			Assert.Equal(9, mLeastSquare.mLeastSq(1, new int[] { 4 }, new double[] { 9 }, 7), 9);
			// All x alike: the mean, with a message that the next good fit clears.
			Assert.Equal(3, mLeastSquare.mLeastSq(1, new int[] { 2, 2, 2 }, new double[] { 1, 2, 6 }, 5), 9);
			Assert.NotEqual("", mLeastSquare.cErrMsg);
			Assert.Equal(7, mLeastSquare.mLeastSq(1, new int[] { 1, 2 }, new double[] { 3, 5 }, 3), 9);
			Assert.Equal("", mLeastSquare.cErrMsg);
		}

		// One food eaten by guest on that day, written through the database stand-in (its OleDb
		// names clash with System.Data's here, so it is reached through the DbConnection base).
		private static void mRecord(DateTime day, double weight, double calories)
		{
			Type t = typeof(mData).Assembly.GetType("System.Data.OleDb.OleDbConnection");
			using (DbConnection cn = (DbConnection)Activator.CreateInstance(t, mData.cCN)) {
				DbCommand cmd = cn.CreateCommand();
				cmd.CommandText = "INSERT INTO [tDay] ([DayID], [UserId], [Day], [Weight], [Meal], [MealOrder], [Calories]) VALUES (?, ?, ?, ?, ?, ?, ?)";
				foreach (object v in new object[] { mData.mLastDayID() + 1, mData.cGuest, day, weight, "Lunch", 2, calories }) {
					DbParameter p = cmd.CreateParameter();
					p.Value = v;
					cmd.Parameters.Add(p);
				}
				cn.Open();
				cmd.ExecuteNonQuery();
			}
		}

		// The chart's points: series 1 bars (label and value), series 2 the trend line.
		private static string mPoints(AxSimpleChart3.AxAxisChart3 c)
		{
			string s = c.Caption + ":";
			for (int k = 1; k <= c.DataSeries.Count; k++) {
				SimpleChart3.SeriesData d = c.DataSeries[k].SeriesData;
				s += " " + c.DataSeries[k].Name + "[";
				for (int i = 1; i <= d.Count; i++)
					s += (k == 1 ? d.Label(i) + "=" : "") + d.Value(i).ToString("0.###") + (i < d.Count ? " " : "");
				s += "]";
			}
			return s;
		}

		[Fact]
		public void DailyFoodsGraphShowsABarPerDayWithItsTotalAndATrendLine()
		{
			TestSupport.LoginGuest();
			mRecord(new DateTime(2024, 3, 1), 180, 500);
			mRecord(new DateTime(2024, 3, 1), 180, 700);
			mRecord(new DateTime(2024, 3, 2), 179, 1500);
			mRecord(new DateTime(2024, 3, 4), 177.5, 900);
			mRecord(new DateTime(2024, 3, 4), 177.5, 1200);
			string weight = null, calories = null;
			using (Modals m = new Modals(w => {
				if (w != mFoodDB.chart) return;
				AxSimpleChart3.AxAxisChart3 c = TestSupport.Find<AxSimpleChart3.AxAxisChart3>(w, "axAxisChart");
				weight = mPoints(c);
				// The user picks Calories in the chart-type list.
				ComboBox type = TestSupport.Find<ComboBox>(w, "tcharttype");
				type.SelectedIndex = type.FindStringExact("Calories");
				typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(type, new object[] { EventArgs.Empty });
				calories = mPoints(c);
				TestSupport.Click(w, "bdone");
			}))
			using (mDailyFoodsDG f = new mDailyFoodsDG()) {
				f.pDetSum = 1;
				f.Show();
				TestSupport.Click(f, "bchart");
				Assert.Equal(new[] { "Daily Weight Chart for Guest" }, m.Seen);
			}
			// The trend is the least-squares line through the days' positions 1, 2, 3.
			Assert.Equal("Daily Weight: DailyWeight[2024/03/01=180 2024/03/02=179 2024/03/04=177.5] Trendline[180.083 178.833 177.583]", weight);
			Assert.Equal("Daily Calories: DailyCalories[2024/03/01=1200 2024/03/02=1500 2024/03/04=2100] Trendline[1150 1600 2050]", calories);
		}
	}
}
