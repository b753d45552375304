/*
 * Computes digits of pi with a spigot algorithm and prints them to the console, or to a file when
 * a second argument is given. ComputePi emits one digit per pass, but holds back a predigit and
 * any run of nines until a later digit shows whether they round up.
 */
using System;
using System.IO;
using System.Text;

namespace pi
{
	class Pi
	{
		private static string ComputePi(int numdigits) {
			StringBuilder sb = new StringBuilder();
			sb.Length = numdigits + 1; // 1 for the rounded up digit!!

			// Ten cells per three digits, plus one, keep enough precision for numdigits digits.
			int n = 10 * numdigits / 3 + 1;
			int[] a = new int[n];
			int j;
			for (j = 0; j < a.Length; j++)
				a[j] = 2;

			int pos = 0;
			int nines = 0;
			int predigit = 0;

			for (int d = 0; d < numdigits; d++) {
				int carry = 0;
				int i = 2 * a.Length - 1;
				int k = a.Length;
				while ((--k) >= 0) {
					// Each cell is a mixed-radix digit with weight k+1 over 2k+1; multiplying by
					// ten and carrying leftward releases the next decimal digit.
					int x = 10 * a[k] + carry * (k + 1);
					a[k] = x % i;
					carry = x / i; i -= 2;
				}
				a[0] = carry % 10;
				carry /= 10;

				// A 9 might still become 0 if a later carry of 10 arrives, so it is only counted.
				if (carry == 9)
					nines++;
				else if (carry == 10) {
					// A carry of 10 raises the held predigit by one and turns every held nine into
					// zero.
					sb[pos] = (char)(predigit + 1 + '0');
					for (int s = 1; s <= nines; s++)
						sb[pos + s] = '0';
					pos += nines + 1;
					nines = predigit = 0;
				}
				else {
					sb[pos] = (char)(predigit + '0');
					predigit = carry;

					// handle any nines after predigit
					for (int s = 1; s <= nines; s++)
						sb[pos + s] = '9';
					pos += nines + 1;
					nines = 0;
				}
			}
			// handle unknown predigit and the nines held after it
			sb[pos] = (char)(predigit + '0');
			for (int s = 1; s <= nines; s++)
				sb[pos + s] = '9';

			return sb.ToString();
		}

		[STAThread]
		static void Main(string[] args) {
			if (args.Length == 0) {
				Console.WriteLine("usage: pi #DIGITS [FILE]");
				return;
			}

			int d = int.Parse(args[0]);

			if (args.Length > 1) {
				using (StreamWriter sw = new StreamWriter(args[1])) {
					sw.WriteLine(ComputePi(d));
				}
			} else {
				Console.WriteLine(ComputePi(d));
			}
		}
	}
}
