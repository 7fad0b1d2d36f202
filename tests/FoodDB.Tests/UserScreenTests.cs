/*
 * Each test logs in as guest on a fresh database copy and drives a screen by clicking its buttons,
 * while a Modals watcher answers each dialog that opens and records its title or message for the
 * asserts afterward.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// The Users and Logged-In Users screens, opened as the logged-in guest.
	/// </summary>
	public class UserScreenTests
	{
		[Fact]
		public void AddedUserIsSavedAndTheDemoLimitRefusesAnother()
		{
			TestSupport.LoginGuest();
			Modals m = new Modals(w => {
				if (!(w is mUserAE)) return;
				TestSupport.Find<TextBox>(w, "tname").Text = "Bob Brown";
				TestSupport.Find<TextBox>(w, "tuserid").Text = "bobby";
				TestSupport.Find<TextBox>(w, "tpassword").Text = "bobby1";
				TestSupport.Find<TextBox>(w, "tconfirm").Text = "bobby1";
				TestSupport.Click(w, "bok");
				// Cancels if OK left the dialog open, so the Add click that opened it can return.
				if (w.Visible) TestSupport.Click(w, "bcancel");
			});
			using (mUserDG f = new mUserDG()) {
				f.Show();
				TestSupport.Click(f, "badd");
				TestSupport.Click(f, "badd");
				TestSupport.Click(f, "bdone");
			}
			m.Dispose();
			// The second Add shows only the limit message, not the Add dialog.
			Assert.Equal(new string[] { "Add a User", "Too many users already created.\rLimited to 1, plus 'admin' and 'guest'." }, m.Seen.ToArray());
			Assert.Equal(1, mData.mGetUser("bobby"));
		}

		[Fact]
		public void DeletedSessionLeavesTheLoggedInList()
		{
			TestSupport.LoginGuest();
			// The guest's session is listed and deleted; shown again, the list is empty.
			foreach (string[] listed in new string[][] { new string[] { mData.cGuest }, new string[0] })
				using (mLoggedInDG f = new mLoggedInDG()) {
					f.Show();
					DataView dv = (DataView)TestSupport.Find<DataGrid>(f, "tlogdg").DataSource;
					Assert.Equal(listed, dv.Cast<DataRowView>().Select(r => r["userid"].ToString()));
					TestSupport.Click(f, "bdelete");
					TestSupport.Click(f, "bdone");
				}
		}
	}
}
