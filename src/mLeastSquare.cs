namespace FoodDB {
	public class mLeastSquare {
		public static string cErrMsg;
		public static double cErrVal;
		public static double cErrVal2;

		// mLeastSquare ---------------------------------------------------------*
		// Constructor: clears error message.
		// ----------------------------------------------------------------------*
		public mLeastSquare() {
			cErrMsg = "";
			// END mLeastSquare -------------------------------------------------*
			}

		// mDet -----------------------------------------------------------------*
		// Returns determinant of a square matrix by cofactor expansion
		// along the first row. Sets cErrMsg on invalid dimensions.
		// ----------------------------------------------------------------------*
		public static double mDet(double[,] arg) {
			// A zero result is also what every error path returns, so callers must check cErrMsg
			// to tell the two apart. mDet never clears cErrMsg, so a message from an earlier
			// failed call stays after a later successful one.
			double det = 0d;
			double term;
			// GetUpperBound gives the last index, not the length, so rows is one less than the
			// size. A 3x3 matrix gives rows = 2.
			int rows = arg.GetUpperBound(0);
			int cols = arg.GetUpperBound(1);
			if (rows != cols) {
				cErrMsg = "Determinant dimensions must be equal";
				return det;
				}
			if (rows < 1) {
				cErrMsg = "Determinant must have at least 2 rows and columns";
				return det;
				}
			// An upper bound of 1 means a 2x2 matrix, which ends the recursion. For {{1,2},{3,4}}
			// this gives 1*4 - 2*3 = -2.
			if (rows == 1) {
				det = arg[0, 0] * arg[1, 1] - arg[0, 1] * arg[1, 0];
				}
			else {
				// One minor buffer is reused for every column. Each pass fills all of it before
				// the recursive call, so nothing from the previous column survives.
				double[,] minor = new double[rows, rows];
				for (int col = 0; col <= rows; col++) {
					// Cofactor signs alternate along the first row: +, -, +, and so on.
					if (col % 2 == 0) {
						term = arg[0, col];
						}
					else {
						term = -arg[0, col];
						}
					for (int row = 1; row <= rows; row++) {
						int minorCol = 0;
						for (int srcCol = 0; srcCol <= rows; srcCol++) {
							if (srcCol != col) {
								minor[row - 1, minorCol] = arg[row, srcCol];
								minorCol++;
								}
							}
						}
					// Each level recurses once per column, so the cost grows with the factorial of
					// the size.
					det += term * mDet(minor);
					}
				}
			return det;
			// END mDet ---------------------------------------------------------*
			}
		} // mLeastSquare
	} // FoodDB
