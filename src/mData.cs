using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FoodDB
{
	/// <summary>
	/// Shared data of the program: constants, the about and user fields, messages, input checks
	/// and every database lookup the forms make.
	/// </summary>
	public sealed class mData
	{
		private mData() {}

		public enum mError { Error = 0, Warning = 1, Information = 2 }
		public enum mDialogResult { None = 0, OK = 1, Cancel = 2, Abort = 3, Retry = 4, Ignore = 5, Yes = 6, No = 7 }
		public enum mAddEdt { Add = 1, Edit = 2 }

		/// <summary>
		/// The database FoodDB.mdb beside FoodDB.exe.
		/// </summary>
		public static string cCN = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
			+ System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FoodDB.mdb");

		public const string cAdmin = "admin";
		public const string cGuest = "guest";
		public const string cDemo = "DEMO";
		public const int cUsers = 1;

		public const string ctDay = "tDay";
		public const string ctFoods = "tFoods";
		public const string ctHelp = "tHelp";
		public const string ctLoggedIn = "tLoggedIn";
		public const string ctRecipe = "tRecipe";
		public const string ctUser = "tUser";
		public const string cqDailySummary = "qDailySummary";
		public const string cqDailySummary2 = "qDailySummary2";
		public const string cqMonthlySummary = "qMonthlySummary";

		public const string csAdmin = "Admin";
		public const string csUser = "User";
		public const string csGuest = "Guest";

		// The food group of the foods that recipes are saved as.
		public const string cRecipes = "Recipes";

		// Tables only mData reads and writes.
		private const string ctAbout = "tAbout";
		private const string ctFoodGroup = "tFoodGroup";
		private const string ctServingType = "tServingType";
		private const string ctRecipeName = "tRecipeName";

		// About data (tAbout)
		public static string dbName = "";
		public static string dbRev = "";
		public static string dbCR = "";
		public static string dbSnum = "";
		public static string dbUnlock = "";
		public static int dbUsers = 0;

		// Logged-in user (tUser)
		public static string dbUserId = "";
		public static string dbUserNam = "";
		public static string dbUserPwd = "";
		public static string dbUserSec = "";

		// The user's saved choices (tUser)
		public static string dbCurrDay = "";
		public static double dbCurrWt = 0;
		public static string dbFirstDay = "";
		public static double dbFirstWt = 0;
		public static string dbCurrMT = "";
		public static string dbCurrFG = "";
		public static string dbCurrFN = "";
		public static double dbCurrSS = 0;
		public static string dbCurrST = "";
		public static string dbCurrRN = "";
		public static string dbRecipeSS = "0";
		public static string dbRecipeST = "";
		public static string dbFoodGroup = "";
		public static string dbFoodName = "";

		#region Messages
		/// <summary>
		/// Shows a message with an OK button; type is an mError value and picks the icon.
		/// </summary>
		public static int mErrorMsg(int type, string msg, string caption)
		{
			return (int)MessageBox.Show(msg, caption, MessageBoxButtons.OK, mIcon(type));
		}

		/// <summary>
		/// Asks a Yes/No question.
		/// </summary>
		public static DialogResult mErrorMsg2(int type, string msg, string caption)
		{
			return MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Asks a Yes/No/Cancel question.
		/// </summary>
		public static DialogResult mErrorMsg3(int type, string msg, string caption)
		{
			return MessageBox.Show(msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		private static MessageBoxIcon mIcon(int type)
		{
			if (type == (int)mError.Warning)
				return MessageBoxIcon.Warning;
			if (type == (int)mError.Information)
				return MessageBoxIcon.Information;
			return MessageBoxIcon.Error;
		}
		#endregion

		#region Input checks
		/// <summary>
		/// True when DateTime.Parse accepts the text.
		/// </summary>
		public static bool mIsDate(string s)
		{
			try {
				DateTime.Parse(s);
				return true;
			}
			catch {
				return false;
			}
		}

		/// <summary>
		/// Digits with an optional decimal part, e.g. "172" or "172.5".
		/// </summary>
		public static bool mIsDecimalNumber(string s)
		{
			return Regex.IsMatch(s, @"^\d*\.?\d+$");
		}

		/// <summary>
		/// A user id: a letter, then letters or digits (as mLogin accepts).
		/// </summary>
		public static bool mIsWord(string s)
		{
			return Regex.IsMatch(s, @"^[A-Za-z][A-Za-z0-9]*$");
		}

		/// <summary>
		/// A user name: words separated by spaces, dots, apostrophes or hyphens.
		/// </summary>
		public static bool mIsWordList(string s)
		{
			return Regex.IsMatch(s, @"^[A-Za-z]+([ .'-]+[A-Za-z]+)*\.?$");
		}

		/// <summary>
		/// A password: letters and digits only (as mLogin accepts).
		/// </summary>
		public static bool mIsPassword(string s)
		{
			return Regex.IsMatch(s, @"^[A-Za-z0-9]+$");
		}
		#endregion

		#region Login, session and about data
		/// <summary>
		/// Returns 1 when exactly one user has this id and password, and then fills dbUserNam,
		/// dbUserId, dbUserPwd and dbUserSec from the stored row (text compares ignore case).
		/// </summary>
		public static int mGetUserPwd(string userid, string password)
		{
			OleDbDataAdapter da = mSel("SELECT [name], [userid], [password], [security] FROM [" + ctUser
				+ "] WHERE (([userid]=?) AND ([password]=?))");
			da.SelectCommand.Parameters.Add("userid", OleDbType.Char).Value = userid;
			da.SelectCommand.Parameters.Add("password", OleDbType.Char).Value = password;
			DataTable dt = mTable(da);
			if (dt.Rows.Count != 1)
				return 0;
			DataRow r = dt.Rows[0];
			dbUserNam = mStr(r, "name");
			dbUserId = mStr(r, "userid");
			dbUserPwd = mStr(r, "password");
			dbUserSec = mStr(r, "security");
			return 1;
		}

		/// <summary>
		/// Adds the user to tLoggedIn and returns 0; -1 when already logged in; -2 when dbUsers
		/// users other than admin and guest are logged in (admin and guest are not limited).
		/// </summary>
		public static int mLoggedIn(string userid)
		{
			OleDbCommand cmd = mCmd("SELECT COUNT(*) FROM [" + ctLoggedIn + "] WHERE ([userid]=?)");
			cmd.Parameters.Add("userid", OleDbType.Char).Value = userid;
			if (mCount(cmd) > 0)
				return -1;
			if (String.Compare(userid, cAdmin, true) != 0 && String.Compare(userid, cGuest, true) != 0) {
				cmd = mCmd("SELECT COUNT(*) FROM [" + ctLoggedIn + "] WHERE (([userid]<>?) AND ([userid]<>?))");
				cmd.Parameters.Add("admin", OleDbType.Char).Value = cAdmin;
				cmd.Parameters.Add("guest", OleDbType.Char).Value = cGuest;
				if (mCount(cmd) >= dbUsers)
					return -2;
			}
			cmd = mCmd("INSERT INTO [" + ctLoggedIn + "] ([userid]) VALUES (?)");
			cmd.Parameters.Add("userid", OleDbType.Char).Value = userid;
			mExec(cmd);
			return 0;
		}

		/// <summary>
		/// Removes the user from tLoggedIn.
		/// </summary>
		public static void mLoggedOut(string userid)
		{
			OleDbCommand cmd = mCmd("DELETE FROM [" + ctLoggedIn + "] WHERE ([userid]=?)");
			cmd.Parameters.Add("userid", OleDbType.Char).Value = userid;
			mExec(cmd);
		}

		/// <summary>
		/// Counts the users with this id; the logged-in user's fields are left alone.
		/// </summary>
		public static int mGetUser(string userid)
		{
			OleDbCommand cmd = mCmd("SELECT COUNT(*) FROM [" + ctUser + "] WHERE ([userid]=?)");
			cmd.Parameters.Add("userid", OleDbType.Char).Value = userid;
			return mCount(cmd);
		}

		/// <summary>
		/// Loads the about row: name, revision, copyright and licence.
		/// </summary>
		public static void mGetAbout()
		{
			DataTable dt = mTable(mSel("SELECT [Name], [Rev], [CR], [Snum], [Unlock], [Users] FROM [" + ctAbout + "]"));
			DataRow r = dt.Rows.Count > 0 ? dt.Rows[0] : null;
			dbName = mStr(r, "Name");
			dbRev = mStr(r, "Rev");
			dbCR = mStr(r, "CR");
			dbSnum = mStr(r, "Snum");
			dbUnlock = mStr(r, "Unlock");
			dbUsers = (int)mDbl(r, "Users");
		}

		/// <summary>
		/// Sets and saves the licence.
		/// </summary>
		public static void mSetAbout(string snum, string unlock, int users)
		{
			dbSnum = snum;
			dbUnlock = unlock;
			dbUsers = users;
			OleDbCommand cmd = mCmd("UPDATE [" + ctAbout + "] SET [Snum]=?, [Unlock]=?, [Users]=?");
			cmd.Parameters.Add("Snum", OleDbType.Char).Value = snum;
			cmd.Parameters.Add("Unlock", OleDbType.Char).Value = unlock;
			cmd.Parameters.Add("Users", OleDbType.Integer).Value = users;
			mExec(cmd);
		}

		/// <summary>
		/// The security levels a user can have.
		/// </summary>
		public static string[] mGetSecurity()
		{
			return new string[] { csAdmin, csUser, csGuest };
		}
		#endregion

		#region The user's saved choices (tUser)
		/// <summary>
		/// Loads the food list filter.
		/// </summary>
		public static void mGetUserFgFn()
		{
			DataRow r = mUserRow("[FoodGroup], [FoodName]");
			dbFoodGroup = mStr(r, "FoodGroup");
			dbFoodName = mStr(r, "FoodName");
		}

		/// <summary>
		/// Saves the food list filter.
		/// </summary>
		public static void mSetUserFgFn()
		{
			OleDbCommand cmd = mCmd("UPDATE [" + ctUser + "] SET [FoodGroup]=?, [FoodName]=? WHERE ([userid]=?)");
			cmd.Parameters.Add("FoodGroup", OleDbType.Char).Value = dbFoodGroup;
			cmd.Parameters.Add("FoodName", OleDbType.Char).Value = dbFoodName;
			cmd.Parameters.Add("userid", OleDbType.Char).Value = dbUserId;
			mExec(cmd);
		}

		/// <summary>
		/// Loads the current day and weight; with none saved, today and 0.
		/// </summary>
		public static void mGetUserCdCw()
		{
			DataRow r = mUserRow("[CurrDay], [CurrWt]");
			dbCurrDay = mDay(r, "CurrDay");
			if (dbCurrDay.Length == 0)
				dbCurrDay = DateTime.Today.ToShortDateString();
			dbCurrWt = mDbl(r, "CurrWt");
		}

		/// <summary>
		/// Saves the current day and weight.
		/// </summary>
		public static void mSetUserCdCw()
		{
			OleDbCommand cmd = mCmd("UPDATE [" + ctUser + "] SET [CurrDay]=?, [CurrWt]=? WHERE ([userid]=?)");
			cmd.Parameters.Add("CurrDay", OleDbType.Date).Value = DateTime.Parse(dbCurrDay);
			cmd.Parameters.Add("CurrWt", OleDbType.Double).Value = dbCurrWt;
			cmd.Parameters.Add("userid", OleDbType.Char).Value = dbUserId;
			mExec(cmd);
		}

		/// <summary>
		/// Loads the user's first recorded day and its weight; with no days recorded, the current
		/// day and weight.
		/// </summary>
		public static void mGetUserFdFw()
		{
			OleDbDataAdapter da = mSel("SELECT [Day], [Weight] FROM [" + ctDay + "] WHERE ([UserId]=?) ORDER BY [Day]");
			da.SelectCommand.Parameters.Add("UserId", OleDbType.Char).Value = dbUserId;
			DataTable dt = mTable(da);
			if (dt.Rows.Count > 0) {
				dbFirstDay = mDay(dt.Rows[0], "Day");
				dbFirstWt = mDbl(dt.Rows[0], "Weight");
			} else {
				dbFirstDay = dbCurrDay.Length > 0 ? dbCurrDay : DateTime.Today.ToShortDateString();
				dbFirstWt = dbCurrWt;
			}
		}

		/// <summary>
		/// Loads the last meal, food group, food name, serving size and serving type.
		/// </summary>
		public static void mGetUserCmCgCnCsCt()
		{
			DataRow r = mUserRow("[CurrMT], [CurrFG], [CurrFN], [CurrSS], [CurrST]");
			dbCurrMT = mStr(r, "CurrMT");
			dbCurrFG = mStr(r, "CurrFG");
			dbCurrFN = mStr(r, "CurrFN");
			dbCurrSS = mDbl(r, "CurrSS");
			dbCurrST = mStr(r, "CurrST");
		}

		/// <summary>
		/// Saves the last meal, food group, food name, serving size and serving type.
		/// </summary>
		public static void mSetUserCmCgCnCsCt()
		{
			OleDbCommand cmd = mCmd("UPDATE [" + ctUser + "] SET [CurrMT]=?, [CurrFG]=?, [CurrFN]=?, [CurrSS]=?, [CurrST]=? WHERE ([userid]=?)");
			cmd.Parameters.Add("CurrMT", OleDbType.Char).Value = dbCurrMT;
			cmd.Parameters.Add("CurrFG", OleDbType.Char).Value = dbCurrFG;
			cmd.Parameters.Add("CurrFN", OleDbType.Char).Value = dbCurrFN;
			cmd.Parameters.Add("CurrSS", OleDbType.Double).Value = dbCurrSS;
			cmd.Parameters.Add("CurrST", OleDbType.Char).Value = dbCurrST;
			cmd.Parameters.Add("userid", OleDbType.Char).Value = dbUserId;
			mExec(cmd);
		}

		/// <summary>
		/// Loads the current recipe name.
		/// </summary>
		public static void mGetUserRn()
		{
			dbCurrRN = mStr(mUserRow("[CurrRN]"), "CurrRN");
		}

		/// <summary>
		/// Saves the current recipe name.
		/// </summary>
		public static void mSetUserRn()
		{
			OleDbCommand cmd = mCmd("UPDATE [" + ctUser + "] SET [CurrRN]=? WHERE ([userid]=?)");
			cmd.Parameters.Add("CurrRN", OleDbType.Char).Value = dbCurrRN;
			cmd.Parameters.Add("userid", OleDbType.Char).Value = dbUserId;
			mExec(cmd);
		}
		#endregion

		#region Daily foods (tDay)
		/// <summary>
		/// The user's recorded days, newest first, as short dates.
		/// </summary>
		public static string[] mGetDates()
		{
			OleDbDataAdapter da = mSel("SELECT DISTINCT [Day] FROM [" + ctDay + "] WHERE ([UserId]=?) ORDER BY [Day] DESC");
			da.SelectCommand.Parameters.Add("UserId", OleDbType.Char).Value = dbUserId;
			DataTable dt = mTable(da);
			string[] a = new string[dt.Rows.Count];
			for (int i = 0; i < a.Length; i++)
				a[i] = mDay(dt.Rows[i], "Day");
			return a;
		}

		/// <summary>
		/// The user's weight on that day, or "" when the day has no rows.
		/// </summary>
		public static string mGetWeight(string day)
		{
			OleDbDataAdapter da = mSel("SELECT [Weight] FROM [" + ctDay + "] WHERE (([UserId]=?) AND ([Day]=?))");
			da.SelectCommand.Parameters.Add("UserId", OleDbType.Char).Value = dbUserId;
			da.SelectCommand.Parameters.Add("Day", OleDbType.Date).Value = DateTime.Parse(day);
			DataTable dt = mTable(da);
			if (dt.Rows.Count == 0)
				return "";
			return mDbl(dt.Rows[0], "Weight").ToString();
		}

		/// <summary>
		/// The meals in the order of the day; MealOrder is the 1-based position.
		/// </summary>
		public static string[] mGetMealType()
		{
			return new string[] { "Breakfast", "Lunch", "Dinner", "Snack" };
		}

		/// <summary>
		/// The highest DayID over all users, 0 when none.
		/// </summary>
		public static long mLastDayID()
		{
			return (long)mDbl(mTable(mSel("SELECT MAX([DayID]) AS [ID] FROM [" + ctDay + "]")).Rows[0], "ID");
		}

		/// <summary>
		/// The number of the user's daily food rows as text, "" when none.
		/// </summary>
		public static string mCheckDays(string userid)
		{
			return mCountText(ctDay, userid);
		}

		/// <summary>
		/// Deletes the user's daily food rows.
		/// </summary>
		public static void mDeleteDays(string userid)
		{
			mDeleteUserRows(ctDay, userid);
		}
		#endregion

		#region Food list (tFoods, tFoodGroup, tServingType)
		/// <summary>
		/// All food groups, sorted.
		/// </summary>
		public static string[] mGetFoodGroup()
		{
			return mList(mSel("SELECT [FoodGroup] FROM [" + ctFoodGroup + "] ORDER BY [FoodGroup]"));
		}

		/// <summary>
		/// The food names of a group, sorted.
		/// </summary>
		public static string[] mGetFoodName(string foodGroup)
		{
			OleDbDataAdapter da = mSel("SELECT DISTINCT [FoodName] FROM [" + ctFoods + "] WHERE ([FoodGroup]=?) ORDER BY [FoodName]");
			da.SelectCommand.Parameters.Add("FoodGroup", OleDbType.Char).Value = foodGroup;
			return mList(da);
		}

		/// <summary>
		/// The stored spelling of the food group, "" when absent.
		/// </summary>
		public static string mCheckFoodGroup(string foodGroup)
		{
			OleDbDataAdapter da = mSel("SELECT [FoodGroup] FROM [" + ctFoodGroup + "] WHERE ([FoodGroup]=?)");
			da.SelectCommand.Parameters.Add("FoodGroup", OleDbType.Char).Value = foodGroup;
			return mFirst(da);
		}

		/// <summary>
		/// The stored spelling of the food, "" when the group holds no such food.
		/// </summary>
		public static string mCheckFoodName(string foodGroup, string foodName)
		{
			OleDbDataAdapter da = mSel("SELECT [FoodName] FROM [" + ctFoods + "] WHERE (([FoodGroup]=?) AND ([FoodName]=?))");
			da.SelectCommand.Parameters.Add("FoodGroup", OleDbType.Char).Value = foodGroup;
			da.SelectCommand.Parameters.Add("FoodName", OleDbType.Char).Value = foodName;
			return mFirst(da);
		}

		/// <summary>
		/// Adds the food group when absent.
		/// </summary>
		public static void mAddFoodGroup(string foodGroup)
		{
			if (mCheckFoodGroup(foodGroup).Length > 0)
				return;
			OleDbCommand cmd = mCmd("INSERT INTO [" + ctFoodGroup + "] ([FoodGroup]) VALUES (?)");
			cmd.Parameters.Add("FoodGroup", OleDbType.Char).Value = foodGroup;
			mExec(cmd);
		}

		/// <summary>
		/// Deletes the food group name.
		/// </summary>
		public static void mDeleteFoodGroup(string foodGroup)
		{
			OleDbCommand cmd = mCmd("DELETE FROM [" + ctFoodGroup + "] WHERE ([FoodGroup]=?)");
			cmd.Parameters.Add("FoodGroup", OleDbType.Char).Value = foodGroup;
			mExec(cmd);
		}

		/// <summary>
		/// Deletes the user's foods.
		/// </summary>
		public static void mDeleteFoods(string userid)
		{
			mDeleteUserRows(ctFoods, userid);
		}

		/// <summary>
		/// All serving types, sorted.
		/// </summary>
		public static string[] mGetServingType()
		{
			return mList(mSel("SELECT [ServingType] FROM [" + ctServingType + "] ORDER BY [ServingType]"));
		}

		/// <summary>
		/// Teaspoons per unit of the serving type; 0 when it has no volume or is unknown.
		/// </summary>
		public static double mGetServingFactor(string servingType)
		{
			OleDbDataAdapter da = mSel("SELECT [Factor] FROM [" + ctServingType + "] WHERE ([ServingType]=?)");
			da.SelectCommand.Parameters.Add("ServingType", OleDbType.Char).Value = servingType;
			DataTable dt = mTable(da);
			return dt.Rows.Count > 0 ? mDbl(dt.Rows[0], "Factor") : 0;
		}

		/// <summary>
		/// Adds the serving type, without a volume, when absent.
		/// </summary>
		public static void mAddServingType(string servingType)
		{
			OleDbCommand cmd = mCmd("SELECT COUNT(*) FROM [" + ctServingType + "] WHERE ([ServingType]=?)");
			cmd.Parameters.Add("ServingType", OleDbType.Char).Value = servingType;
			if (mCount(cmd) > 0)
				return;
			cmd = mCmd("INSERT INTO [" + ctServingType + "] ([ServingType], [Factor]) VALUES (?, ?)");
			cmd.Parameters.Add("ServingType", OleDbType.Char).Value = servingType;
			cmd.Parameters.Add("Factor", OleDbType.Double).Value = 0.0;
			mExec(cmd);
		}
		#endregion

		#region Recipes (tRecipe, tRecipeName)
		/// <summary>
		/// All recipe names of all users, sorted.
		/// </summary>
		public static string[] mGetRecipeName()
		{
			return mList(mSel("SELECT [RecipeName] FROM [" + ctRecipeName + "] ORDER BY [RecipeName]"));
		}

		/// <summary>
		/// The stored spelling of the recipe name, "" when absent.
		/// </summary>
		public static string mCheckRecipeName(string recipeName)
		{
			OleDbDataAdapter da = mSel("SELECT [RecipeName] FROM [" + ctRecipeName + "] WHERE ([RecipeName]=?)");
			da.SelectCommand.Parameters.Add("RecipeName", OleDbType.Char).Value = recipeName;
			return mFirst(da);
		}

		/// <summary>
		/// Adds the recipe name, owned by the current user, when absent.
		/// </summary>
		public static void mAddRecipeName(string recipeName)
		{
			if (mCheckRecipeName(recipeName).Length > 0)
				return;
			OleDbCommand cmd = mCmd("INSERT INTO [" + ctRecipeName + "] ([RecipeName], [UserId]) VALUES (?, ?)");
			cmd.Parameters.Add("RecipeName", OleDbType.Char).Value = recipeName;
			cmd.Parameters.Add("UserId", OleDbType.Char).Value = dbUserId;
			mExec(cmd);
		}

		/// <summary>
		/// Deletes the recipe name and returns the rows deleted; -1 and nothing deleted when the
		/// name or any of its items belongs to another user.
		/// </summary>
		public static int mDeleteRecipeName(string recipeName)
		{
			if (mOthers(ctRecipeName, recipeName) + mOthers(ctRecipe, recipeName) > 0)
				return -1;
			OleDbCommand cmd = mCmd("DELETE FROM [" + ctRecipeName + "] WHERE ([RecipeName]=?)");
			cmd.Parameters.Add("RecipeName", OleDbType.Char).Value = recipeName;
			return mExec(cmd);
		}

		/// <summary>
		/// Deletes the recipe's items and returns the rows deleted; -1 and nothing deleted when
		/// any item belongs to another user.
		/// </summary>
		public static int mDeleteRecipe(string recipeName)
		{
			if (mOthers(ctRecipe, recipeName) > 0)
				return -1;
			OleDbCommand cmd = mCmd("DELETE FROM [" + ctRecipe + "] WHERE ([RecipeName]=?)");
			cmd.Parameters.Add("RecipeName", OleDbType.Char).Value = recipeName;
			return mExec(cmd);
		}

		/// <summary>
		/// Deletes the user's recipe items.
		/// </summary>
		public static void mDeleteRecipes(string userid)
		{
			mDeleteUserRows(ctRecipe, userid);
		}

		/// <summary>
		/// Deletes the user's recipe names.
		/// </summary>
		public static void mDeleteRecipeNames(string userid)
		{
			mDeleteUserRows(ctRecipeName, userid);
		}

		/// <summary>
		/// The number of the user's recipe items as text, "" when none.
		/// </summary>
		public static string mCheckRecipes(string userid)
		{
			return mCountText(ctRecipe, userid);
		}

		/// <summary>
		/// The highest RecipeID over all users, 0 when none.
		/// </summary>
		public static long mLastRecipeID()
		{
			return (long)mDbl(mTable(mSel("SELECT MAX([RecipeID]) AS [ID] FROM [" + ctRecipe + "]")).Rows[0], "ID");
		}

		/// <summary>
		/// Loads the recipe's serving size (as text) and type from its row in the Recipes food
		/// group; "0" and "" when it has none.
		/// </summary>
		public static void mGetRecipeInfo(string recipeName)
		{
			OleDbDataAdapter da = mSel("SELECT [ServingSize], [ServingType] FROM [" + ctFoods + "] WHERE (([FoodGroup]=?) AND ([FoodName]=?))");
			da.SelectCommand.Parameters.Add("FoodGroup", OleDbType.Char).Value = cRecipes;
			da.SelectCommand.Parameters.Add("FoodName", OleDbType.Char).Value = recipeName;
			DataTable dt = mTable(da);
			DataRow r = dt.Rows.Count > 0 ? dt.Rows[0] : null;
			dbRecipeSS = mDbl(r, "ServingSize").ToString();
			dbRecipeST = mStr(r, "ServingType");
		}

		/// <summary>
		/// The measures a chart can show: 1 for the daily and monthly summaries, 2 for a recipe.
		/// </summary>
		public static string[] mGetChartType(int kind)
		{
			if (kind == 1)
				return new string[] { "Weight", "Calories", "TotalFat", "SaturatedFat", "PolyUnsaturatedFat",
					"MonoUnsaturatedFat", "Cholesterol", "Sodium", "Carbohydrates", "Fiber", "Sugar", "Protein" };
			return new string[] { "Calories", "TotalFat", "SaturatedFat", "PolyUnsaturatedFat",
				"MonoUnsaturatedFat", "Cholesterol", "Sodium", "Carbohydrates", "Fiber", "Sugar", "Protein" };
		}
		#endregion

		#region Database helpers
		private static OleDbCommand mCmd(string sql)
		{
			return new OleDbCommand(sql, new OleDbConnection(cCN));
		}

		// Runs the command and closes its connection.
		private static int mExec(OleDbCommand cmd)
		{
			try {
				cmd.Connection.Open();
				return cmd.ExecuteNonQuery();
			}
			finally {
				cmd.Connection.Close();
				cmd.Connection.Dispose();
			}
		}

		private static int mCount(OleDbCommand cmd)
		{
			try {
				cmd.Connection.Open();
				return Convert.ToInt32(cmd.ExecuteScalar());
			}
			finally {
				cmd.Connection.Close();
				cmd.Connection.Dispose();
			}
		}

		private static OleDbDataAdapter mSel(string sql)
		{
			return new OleDbDataAdapter(sql, new OleDbConnection(cCN));
		}

		// Fills a table from the query and closes its connection.
		private static DataTable mTable(OleDbDataAdapter da)
		{
			DataTable dt = new DataTable();
			try {
				da.Fill(dt);
			}
			finally {
				da.SelectCommand.Connection.Dispose();
				da.Dispose();
			}
			return dt;
		}

		// The first column of every row, as text.
		private static string[] mList(OleDbDataAdapter da)
		{
			DataTable dt = mTable(da);
			string[] a = new string[dt.Rows.Count];
			for (int i = 0; i < a.Length; i++)
				a[i] = dt.Rows[i][0].ToString();
			return a;
		}

		// The first column of the first row as text, "" when there is none.
		private static string mFirst(OleDbDataAdapter da)
		{
			string[] a = mList(da);
			return a.Length > 0 ? a[0] : "";
		}

		// The logged-in user's tUser row with the given columns, or null.
		private static DataRow mUserRow(string columns)
		{
			OleDbDataAdapter da = mSel("SELECT " + columns + " FROM [" + ctUser + "] WHERE ([userid]=?)");
			da.SelectCommand.Parameters.Add("userid", OleDbType.Char).Value = dbUserId;
			DataTable dt = mTable(da);
			return dt.Rows.Count > 0 ? dt.Rows[0] : null;
		}

		// Rows of a recipe (in tRecipe or tRecipeName) that belong to other users.
		private static int mOthers(string table, string recipeName)
		{
			OleDbCommand cmd = mCmd("SELECT COUNT(*) FROM [" + table + "] WHERE (([RecipeName]=?) AND ([UserId]<>?))");
			cmd.Parameters.Add("RecipeName", OleDbType.Char).Value = recipeName;
			cmd.Parameters.Add("UserId", OleDbType.Char).Value = dbUserId;
			return mCount(cmd);
		}

		private static string mCountText(string table, string userid)
		{
			OleDbCommand cmd = mCmd("SELECT COUNT(*) FROM [" + table + "] WHERE ([UserId]=?)");
			cmd.Parameters.Add("UserId", OleDbType.Char).Value = userid;
			int n = mCount(cmd);
			return n > 0 ? n.ToString() : "";
		}

		private static void mDeleteUserRows(string table, string userid)
		{
			OleDbCommand cmd = mCmd("DELETE FROM [" + table + "] WHERE ([UserId]=?)");
			cmd.Parameters.Add("UserId", OleDbType.Char).Value = userid;
			mExec(cmd);
		}

		// Text of a column; "" for a missing row or a null value.
		private static string mStr(DataRow r, string column)
		{
			if (r == null || r.IsNull(column))
				return "";
			return r[column].ToString();
		}

		// Number of a column; 0 for a missing row or a null value.
		private static double mDbl(DataRow r, string column)
		{
			if (r == null || r.IsNull(column))
				return 0;
			return Convert.ToDouble(r[column]);
		}

		// Date of a column as short-date text; "" for a missing row or a null value.
		private static string mDay(DataRow r, string column)
		{
			if (r == null || r.IsNull(column))
				return "";
			return Convert.ToDateTime(r[column]).ToShortDateString();
		}
		#endregion
	}
}
