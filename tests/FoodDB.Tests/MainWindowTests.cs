using System.Windows.Forms;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// The start as Main runs it (licence, then login) and the main window: its buttons open the
	/// screens, and closing it logs the user out.
	/// </summary>
	public class MainWindowTests
	{
		// A fresh database with the shipped, empty licence, read as Main reads it.
		private static void mStart()
		{
			TestSupport.FreshDb();
			mFoodDB.mCreateDialogs();
			mData.mGetAbout();
		}

		[Fact]
		public void DemoStartsTheMainWindowForGuest()
		{
			mStart();
			bool go;
			// 'demo' at the serial dialog, then OK at the login as it is filled in; a dialog
			// that stays open after its message is cancelled, so a fault ends the start.
			using (Modals m = new Modals(w => {
				if (w is mSnum)
					TestSupport.Find<TextBox>(w, "tsnum").Text = "demo";
				if (w is mSnum || w is mLogin) {
					TestSupport.Click(w, "bok");
					if (w.Visible) TestSupport.Click(w, "bcancel");
				}
			}))
				go = mFoodDB.mLicenceLogin();
			Assert.True(go);
			Assert.Equal(mData.cDemo, mData.dbSnum);
			Assert.Equal(mData.cDemo, mData.dbUnlock);
			Assert.Equal(mData.cGuest, mData.dbUserId);
			Assert.DoesNotContain(null, new Form[] { mFoodDB.help, mFoodDB.chart, mFoodDB.dailyfoodsae, mFoodDB.dailyfoodsselect,
				mFoodDB.foodlistae, mFoodDB.foodlistselect, mFoodDB.recipefoodsselect, mFoodDB.userae });

			using (mFoodDB main = new mFoodDB())
			{
				main.Show();
				Assert.False(TestSupport.Find<Button>(main, "busers").Enabled);
				Assert.False(TestSupport.Find<Button>(main, "bloggedin").Enabled);
				// Each of the three buttons opens the Daily Foods screen on its own view, and the main
				// window takes the next click after each.
				string[,] views = { { "bdaily", "Daily Foods" }, { "bsummary", "Daily Summary" }, { "bmonthly", "Monthly Summary" } };
				for (int i = 0; i < 3; i++)
				{
					using (Modals m = new Modals(w => {
						if (w is mDailyFoodsDG) TestSupport.Click(w, "bdone");
					}))
					{
						TestSupport.Click(main, views[i, 0]);
						Assert.Single(m.Seen);
						Assert.StartsWith(views[i, 1] + " for Guest", m.Seen[0]);
					}
				}
				main.Close();
			}
		}

		[Fact]
		public void GuestLogsInAgainAfterTheMainWindowCloses()
		{
			TestSupport.LoginGuest();
			using (mFoodDB main = new mFoodDB())
			{
				main.Show();
				main.Close();
			}
			using (Modals m = new Modals(null))
			using (mLogin login = new mLogin())
			{
				login.pUID = mData.cGuest;
				login.pPWD = mData.cGuest;
				login.Show();
				TestSupport.Click(login, "bok");
				Assert.Empty(m.Seen);
				Assert.Equal(1, login.pRTN);
			}
		}

		[Fact]
		public void AboutShowsTheDemoLicence()
		{
			TestSupport.LoginGuest();
			string[] shown = null;
			using (Modals m = new Modals(w => {
				if (!(w is mAbout)) return;
				shown = new string[] { TestSupport.Find<Label>(w, "lsnum").Text, TestSupport.Find<Label>(w, "lusers").Text, TestSupport.Find<Label>(w, "lunlock").Text };
				TestSupport.Click(w, "bdone");
			}))
			using (mFoodDB main = new mFoodDB())
			{
				main.Show();
				TestSupport.Click(main, "babout");
				main.Close();
			}
			Assert.Equal(new string[] { "DEMO", "1", "locked" }, shown);
		}

		// Mono enables the windows a dialog disabled only when it closes; the shared dialogs hide.
		[Fact]
		public void AScreenTakesClicksAgainAfterASharedDialogHides()
		{
			TestSupport.LoginGuest();
			using (Modals m = new Modals(w => {
				if (w is mDailyFoodsSelect) TestSupport.Click(w, "bcancel");
			}))
			using (mDailyFoodsDG daily = new mDailyFoodsDG())
			{
				daily.pDetSum = 1;
				daily.Show();
				TestSupport.Click(daily, "bselect");
				Assert.Single(m.Seen);
				Assert.True(TestSupport.Find<Button>(daily, "bdone").Enabled);
				TestSupport.Click(daily, "bdone");
			}
		}

		[Fact]
		public void CancelAtTheSerialDialogEndsTheStart()
		{
			mStart();
			using (Modals m = new Modals(w => {
				if (w is mSnum || w is mLogin) TestSupport.Click(w, "bcancel");
			}))
			{
				Assert.False(mFoodDB.mLicenceLogin());
				Assert.Single(m.Seen);
			}
		}
	}
}
