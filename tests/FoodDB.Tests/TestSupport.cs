using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FoodDB.Tests
{
	/// <summary>
	/// Set-up shared by the tests: each test works on its own copy of the shipped database,
	/// starts in demo mode as the program does and logs in as guest through mLogin.
	/// </summary>
	public static class TestSupport
	{
		/// <summary>Copies the shipped FoodDB.mdb and points mData.cCN at the copy.</summary>
		public static string FreshDb()
		{
			string copy = Path.Combine(Path.GetTempPath(), "FoodDB-" + Guid.NewGuid().ToString("N") + ".mdb");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FoodDB.mdb"), copy);
			mData.cCN = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + copy;
			return copy;
		}

		/// <summary>A fresh database, demo mode as the start sets it on 'demo', then guest/guest through mLogin.</summary>
		public static string LoginGuest()
		{
			string db = FreshDb();
			mFoodDB.mCreateDialogs();
			mData.mGetAbout();
			mData.dbSnum = mData.dbUnlock = mData.cDemo;
			mData.dbUsers = mData.cUsers;
			using (mLogin login = new mLogin())
			{
				login.pUID = mData.cGuest;
				login.pPWD = mData.cGuest;
				login.Show();
				Click(login, "bok");
				Assert.Equal(1, login.pRTN);
			}
			return db;
		}

		/// <summary>The control of that name anywhere on the form.</summary>
		public static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		public static void Click(Control form, string name)
		{
			Find<Button>(form, name).PerformClick();
		}

		/// <summary>The text of a message box, else the window's title.</summary>
		public static string Text(Form f)
		{
			FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return fi != null ? (string)fi.GetValue(f) : f.Text;
		}
	}

	/// <summary>
	/// Answers the modal windows that open while it lives: each new one (the top-most) is recorded
	/// in Seen and handed to the answer, which runs from the message loop, so it may fill the
	/// window and click its buttons. A message box is closed with OK unless the answer sets a result.
	/// </summary>
	public sealed class Modals : IDisposable
	{
		public readonly List<string> Seen = new List<string>();
		private readonly Timer timer = new Timer();
		private readonly HashSet<Form> handled = new HashSet<Form>();

		public Modals(Action<Form> answer)
		{
			timer.Interval = 100;
			timer.Tick += delegate
			{
				Form top = null;
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!f.Visible) handled.Remove(f);
					else if (f.Modal) top = f;
				}
				if (top == null || handled.Contains(top)) return;
				handled.Add(top);
				Seen.Add(TestSupport.Text(top));
				Form target = top;
				target.BeginInvoke((MethodInvoker)delegate
				{
					if (answer != null) answer(target);
					if (!target.Visible) handled.Remove(target);
					if (target.GetType().Name == "MessageBoxForm" && target.Visible)
						target.DialogResult = DialogResult.OK;
				});
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
