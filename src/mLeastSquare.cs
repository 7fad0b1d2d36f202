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

		// mLeastSq -------------------------------------------------------------*
		// Returns the value at xAt of the least-squares polynomial of the given
		// order through the points (x, y), solved from the normal equations by
		// Cramer's rule with mDet. Sets cErrMsg when no fit is possible.
		// ----------------------------------------------------------------------*
		public static double mLeastSq(int order, int[] x, double[] y, int xAt) {
			// Static callers never run the constructor, and mDet never clears cErrMsg.
			cErrMsg = "";
			int n = System.Math.Min(x.Length, y.Length);
			if (n == 0) {
				cErrMsg = "Least squares needs at least one point";
				return 0d;
				}
			if (n == 1) {
				return y[0];
				}
			// n points fix a polynomial of order n - 1 at most, and mDet needs at
			// least a 2x2 matrix, so the order is kept between 1 and n - 1.
			int m = System.Math.Max(1, System.Math.Min(order, n - 1));
			// x is centred and scaled to about -1..1 so the power sums of high
			// orders stay small; the fitted value is the same.
			double mean = 0d, scale = 0d, meanY = 0d;
			for (int i = 0; i < n; i++) {
				mean += x[i];
				meanY += y[i];
				}
			mean /= n;
			meanY /= n;
			for (int i = 0; i < n; i++) {
				scale = System.Math.Max(scale, System.Math.Abs(x[i] - mean));
				}
			if (scale == 0d) {
				scale = 1d;
				}
			// Normal equations: a[j, k] = sum of u^(j+k), b[j] = sum of y*u^j.
			double[,] a = new double[m + 1, m + 1];
			double[] b = new double[m + 1];
			for (int i = 0; i < n; i++) {
				double u = (x[i] - mean) / scale;
				double[] pow = new double[2 * m + 1];
				pow[0] = 1d;
				for (int k = 1; k <= 2 * m; k++) {
					pow[k] = pow[k - 1] * u;
					}
				for (int j = 0; j <= m; j++) {
					b[j] += y[i] * pow[j];
					for (int k = 0; k <= m; k++) {
						a[j, k] += pow[j + k];
						}
					}
				}
			double det = mDet(a);
			// All x alike (or fewer distinct x than the order needs) makes the
			// matrix singular; the mean of y is then the best flat answer.
			if (det == 0d || cErrMsg.Length > 0) {
				cErrMsg = "Least squares matrix is singular";
				return meanY;
				}
			// Cramer's rule: coefficient j is det(a with column j replaced by b) / det(a).
			double uAt = (xAt - mean) / scale;
			double result = 0d, uPow = 1d;
			for (int j = 0; j <= m; j++) {
				double[,] aj = (double[,])a.Clone();
				for (int k = 0; k <= m; k++) {
					aj[k, j] = b[k];
					}
				result += mDet(aj) / det * uPow;
				uPow *= uAt;
				}
			return result;
			// END mLeastSq -----------------------------------------------------*
			}
		} // mLeastSquare
	} // FoodDB
