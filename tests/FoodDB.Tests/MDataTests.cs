/*
 * Tests of mData's static methods, read through the return codes and the static db fields they
 * leave behind, such as dbUserId and dbCurrDay. Most tests start with TestSupport.LoginGuest,
 * which returns the database path, and then call mData's methods directly. Sql inserts rows owned
 * by admin, so the recipe test can check that one user's deletes leave another user's rows alone.
 * The validator theory calls only the pure checks and needs no login.
 */
using System;
using System.Diagnostics;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// mData's rules as the forms rely on them, each test on its own database copy after the
	/// guest login.
	/// </summary>
	public class MDataTests
	{
		// Writes rows of another user straight into the database copy.
		private static void Sql(string db, string sql)
		{
			// The database path and the SQL text go to sqlite3 as two quoted arguments, and
			// sqlite3 runs every statement in that text against the file.
			ProcessStartInfo si = new ProcessStartInfo("sqlite3", "\"" + db + "\" \"" + sql + "\"");
			si.UseShellExecute = false;
			using (Process p = Process.Start(si))
			{
				// ExitCode can only be read after the process has exited, and a nonzero code fails
				// the test before any assertion relies on the inserted rows.
				p.WaitForExit();
				Assert.Equal(0, p.ExitCode);
			}
		}

		[Fact]
		public void LoginCheckMatchesPasswordAndIgnoresIdCase()
		{
			TestSupport.LoginGuest();

			// mGetUserPwd gives 1 for a match and 0 for a mismatch, and it matches the id
			// regardless of case; the guest's password equals cGuest.
			Assert.Equal(0, mData.mGetUserPwd(mData.cGuest, "wrong"));
			Assert.Equal(1, mData.mGetUserPwd("GUEST", mData.cGuest));
			// The fields hold the stored row, not the typed text.
			Assert.Equal("guest", mData.dbUserId);
			Assert.Equal(mData.csGuest, mData.dbUserSec);
			// The existence check leaves the logged-in user alone.
			Assert.Equal(1, mData.mGetUser(mData.cAdmin));
			Assert.Equal(0, mData.mGetUser("nobody"));
			Assert.Equal("guest", mData.dbUserId);
		}

		[Fact]
		public void LoggedInRefusesSecondLoginAndLimitsOtherUsers()
		{
			TestSupport.LoginGuest();

			// -1 means the user is already logged in, whatever the case of the id; -2 means the
			// user limit is full; admin is not counted toward it.
			Assert.Equal(-1, mData.mLoggedIn(mData.cGuest));
			Assert.Equal(-1, mData.mLoggedIn("Guest"));
			// dbUsers is 1: one user besides admin and guest.
			Assert.Equal(0, mData.mLoggedIn("userone"));
			Assert.Equal(-2, mData.mLoggedIn("usertwo"));
			Assert.Equal(0, mData.mLoggedIn(mData.cAdmin));
			// Logging out takes the id in any case and frees the slot, so usertwo is then let in.
			mData.mLoggedOut("USERONE");
			Assert.Equal(0, mData.mLoggedIn("usertwo"));
			mData.mLoggedOut(mData.cGuest);
			Assert.Equal(0, mData.mLoggedIn(mData.cGuest));
		}

		[Fact]
		public void NothingSavedYetGivesParseableValues()
		{
			TestSupport.LoginGuest();

			// With nothing saved, the current and first days fall back to today and the weights
			// and sizes to 0, so the forms can parse them without checking.
			mData.mGetUserCdCw();
			Assert.Equal(DateTime.Today, DateTime.Parse(mData.dbCurrDay));
			Assert.Equal(0.0, mData.dbCurrWt);
			mData.mGetUserFdFw();
			Assert.Equal(DateTime.Today, DateTime.Parse(mData.dbFirstDay));
			mData.mGetRecipeInfo("");
			Assert.Equal(0.0, double.Parse(mData.dbRecipeSS));
			Assert.Equal("", mData.dbRecipeST);
			mData.mGetUserRn();
			Assert.Equal("", mData.dbCurrRN);
		}

		[Fact]
		public void SavedChoicesAreReadBackFromTheDatabase()
		{
			TestSupport.LoginGuest();
			DateTime day = new DateTime(2024, 3, 5);

			mData.dbFoodGroup = "Fruits - USDA";
			mData.dbFoodName = "Apple";
			mData.mSetUserFgFn();
			mData.dbCurrDay = day.ToShortDateString();
			mData.dbCurrWt = 180.5;
			mData.mSetUserCdCw();
			mData.dbCurrMT = "Lunch";
			mData.dbCurrFG = "Fruits - USDA";
			mData.dbCurrFN = "Banana";
			mData.dbCurrSS = 1.5;
			mData.dbCurrST = "Cup";
			mData.mSetUserCmCgCnCsCt();
			mData.dbCurrRN = "Stew";
			mData.mSetUserRn();

			// The fields are blanked before the reads, so the asserted values can only have come
			// from the database.
			mData.dbFoodGroup = mData.dbFoodName = mData.dbCurrDay = mData.dbCurrMT = "";
			mData.dbCurrFG = mData.dbCurrFN = mData.dbCurrST = mData.dbCurrRN = "";
			mData.dbCurrWt = mData.dbCurrSS = 0;
			mData.mGetUserFgFn();
			mData.mGetUserCdCw();
			mData.mGetUserCmCgCnCsCt();
			mData.mGetUserRn();

			Assert.Equal("Fruits - USDA", mData.dbFoodGroup);
			Assert.Equal("Apple", mData.dbFoodName);
			Assert.Equal(day, DateTime.Parse(mData.dbCurrDay));
			Assert.Equal(180.5, mData.dbCurrWt);
			Assert.Equal("Lunch", mData.dbCurrMT);
			Assert.Equal("Banana", mData.dbCurrFN);
			Assert.Equal(1.5, mData.dbCurrSS);
			Assert.Equal("Cup", mData.dbCurrST);
			Assert.Equal("Stew", mData.dbCurrRN);
		}

		[Fact]
		public void RecipeOfAnotherUserIsNotDeleted()
		{
			string db = TestSupport.LoginGuest();
			Sql(db, "INSERT INTO tRecipeName (RecipeName, UserId) VALUES ('Stew', 'admin');"
				+ " INSERT INTO tRecipe (RecipeID, UserId, RecipeName, FoodGroup, FoodName) VALUES (1, 'admin', 'Stew', 'Fruits - USDA', 'Apple');");

			// Both delete methods return a negative number here because the only Stew belongs to
			// admin. mCheckRecipeName returns the stored spelling for any case, and mCheckRecipes
			// returns admin's recipe count as a string.
			Assert.True(mData.mDeleteRecipeName("Stew") < 0);
			Assert.True(mData.mDeleteRecipe("Stew") < 0);
			Assert.Equal("Stew", mData.mCheckRecipeName("stew"));
			Assert.Equal("1", mData.mCheckRecipes(mData.cAdmin));

			// The user's own recipe goes; adding it twice keeps one name.
			mData.mAddRecipeName("Pie");
			// The second add differs only in case, so the list keeps a single Pie, and admin's
			// Stew is listed as well.
			mData.mAddRecipeName("pie");
			Assert.Equal(new string[] { "Pie", "Stew" }, mData.mGetRecipeName());
			Assert.True(mData.mDeleteRecipeName("Pie") >= 0);
			Assert.True(mData.mDeleteRecipe("Pie") >= 0);
			Assert.Equal("", mData.mCheckRecipeName("Pie"));
		}

		[Fact]
		public void ServingFactorsAndMealOrder()
		{
			TestSupport.LoginGuest();

			// Factors are in teaspoons: a Cup is 48 and a tbsp is 3 in any case. Each and unknown
			// types give 0, which means there is no volume to convert.
			Assert.Equal(48.0, mData.mGetServingFactor("Cup"));
			Assert.Equal(3.0, mData.mGetServingFactor("tbsp"));
			Assert.Equal(0.0, mData.mGetServingFactor("Each"));
			Assert.Equal(0.0, mData.mGetServingFactor("Bucket"));
			Assert.Equal(new string[] { "Breakfast", "Lunch", "Dinner", "Snack" }, mData.mGetMealType());
		}

		[Theory]
		[InlineData("date", "2024-03-05", "a day")]
		[InlineData("number", "172.5", "17a")]
		[InlineData("word", "guest2", "2guest")]
		[InlineData("words", "Ann Lee", "Ann2")]
		[InlineData("password", "abc123", "abc 123")]
		public void ValidatorsAcceptGoodAndRejectBad(string kind, string good, string bad)
		{
			Assert.True(Check(kind, good));
			Assert.False(Check(kind, bad));
		}

		/// <summary>
		/// Any kind not matched by name falls through to mIsPassword.
		/// </summary>
		private static bool Check(string kind, string s)
		{
			switch (kind)
			{
				case "date": return mData.mIsDate(s);
				case "number": return mData.mIsDecimalNumber(s);
				case "word": return mData.mIsWord(s);
				case "words": return mData.mIsWordList(s);
				default: return mData.mIsPassword(s);
			}
		}
	}
}
