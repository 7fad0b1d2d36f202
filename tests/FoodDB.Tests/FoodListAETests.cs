using System;
using System.Windows.Forms;
using Xunit;

namespace FoodDB.Tests
{
	/// <summary>
	/// The Add/Edit a Food dialog. Adding and editing foods is refused to guest, so the dialog is
	/// driven on its own, set up as the food list sets it up; on the screen guest gets the refusal.
	/// </summary>
	public class FoodListAETests
	{
		// The food list's Add set-up (mFoodListDG.mAdd).
		private static mFoodListAE mSetAdd()
		{
			mFoodListAE d = mFoodDB.foodlistae;
			d.pAE = 1;
			d.pCOL = 0;
			d.pFoodGroup = mData.mCheckFoodGroup(mData.dbFoodGroup);
			d.pFoodName = mData.mCheckFoodName(mData.dbFoodGroup, mData.dbFoodName);
			d.pServingSize = 0;
			d.pServingType = "";
			d.pCalories = d.pTotalFat = d.pSaturatedFat = d.pPolyUnsaturatedFat = d.pMonoUnsaturatedFat = 0;
			d.pCholesterol = d.pSodium = d.pCarbohydrates = d.pFiber = d.pSugar = d.pProtien = 0;
			return d;
		}

		// Shows the dialog, types group, name, size and type, clicks OK, and cancels if it stays open.
		private static Modals mShow(mFoodListAE d, string fg, string fn, string ss, string st)
		{
			Modals m = new Modals(w => {
				if (!(w is mFoodListAE)) return;
				TestSupport.Find<ComboBox>(w, "tfoodgroup").Text = fg;
				TestSupport.Find<TextBox>(w, "tfoodname").Text = fn;
				TestSupport.Find<TextBox>(w, "tservsize").Text = ss;
				TestSupport.Find<ComboBox>(w, "tservtype").Text = st;
				TestSupport.Find<TextBox>(w, "tcalories").Text = "173";
				TestSupport.Find<TextBox>(w, "tprotein").Text = "5.2";
				TestSupport.Click(w, "bok");
				if (w.Visible) TestSupport.Click(w, "bcancel");
			});
			d.ShowDialog();
			m.Dispose();
			return m;
		}

		[Fact]
		public void AddReturnsTheFoodAndListsItsNewGroup()
		{
			TestSupport.LoginGuest();
			mFoodListAE d = mSetAdd();
			Modals m = mShow(d, "Snacks", "Trail Mix", "0.25", "Cup");

			Assert.Equal(new string[] { "Add a Food" }, m.Seen.ToArray());
			Assert.Equal(1, d.pRTN);
			Assert.Equal("Snacks", d.pFoodGroup);
			Assert.Equal("Trail Mix", d.pFoodName);
			Assert.Equal(0.25, d.pServingSize);
			Assert.Equal("Cup", d.pServingType);
			Assert.Equal(173, d.pCalories);
			Assert.Equal(5.2, d.pProtien);
			Assert.Equal(0, d.pSugar);
			Assert.Contains("Snacks", mData.mGetFoodGroup());
		}

		[Fact]
		public void ExistingFoodRefusedOnAddButAnEditMayKeepItsOwnName()
		{
			TestSupport.LoginGuest();
			mFoodListAE d = mSetAdd();
			string fn = d.pFoodName;
			Modals m = mShow(d, "Fruits - USDA", "apple", "1", "Each");

			Assert.Contains("This food already exists in this food group.  Please re-enter.", m.Seen);
			Assert.NotEqual(1, d.pRTN);
			Assert.Equal(fn, d.pFoodName);

			// The food list's Edit set-up for the seeded apple, its name retyped in lower case.
			d.pAE = 2;
			d.pCOL = 2;
			d.pFoodGroup = "Fruits - USDA";
			d.pFoodName = "Apple";
			m = mShow(d, "Fruits - USDA", "apple", "1", "Each");

			Assert.Equal(new string[] { "Edit a Food" }, m.Seen.ToArray());
			Assert.Equal(1, d.pRTN);
			Assert.Equal("apple", d.pFoodName);
		}

		[Fact]
		public void GuestAddInTheFoodListIsRefused()
		{
			TestSupport.LoginGuest();
			using (mFoodListDG f = new mFoodListDG())
			{
				f.Show();
				using (Modals m = new Modals(null))
				{
					TestSupport.Click(f, "badd");
					Assert.Equal(new string[] { "A user with 'Guest' security cannot Add a food" }, m.Seen.ToArray());
				}
			}
		}
	}
}
