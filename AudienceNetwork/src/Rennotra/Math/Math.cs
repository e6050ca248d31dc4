using System.Globalization;

namespace Rennotra.Math
{
	public static class Math
	{
		private static readonly string[] suffixes = { "K", "M", "B", "T", "Qa", "Qi", "Sx", "Sp", "Oc", "No", "Dc" };

		public static bool IntToBool(int value)
		{
			return value != 0;
		}

		public static int BoolToInt(bool value)
		{
			return value ? 1 : 0;
		}

		/// <summary>
		/// The value is rounded first (keepDecimals: unrounded, two decimals at most below 1000), so
		/// 999.6 gives "1K". Below 1000 the number itself. From 1000 on, the value in thousands,
		/// millions... cut (not rounded) to sigDigits significant digits, so it never shows more than
		/// it is: 1250 with 2 digits gives "1.2K", 123456 gives "123K". The suffix is wrapped in
		/// &lt;size=suffixSize&gt; unless suffixSize is below 0.
		/// </summary>
		public static string GetNumberWithSuffix(double value, int sigDigits, bool keepDecimals, float suffixSize, bool spaceBeforeSuffix)
		{
			if (!keepDecimals)
			{
				value = System.Math.Round(value);
			}
			if (System.Math.Abs(value) < 1000d)
			{
				return value.ToString("0.##", CultureInfo.InvariantCulture);
			}
			int index = -1;
			while (System.Math.Abs(value) >= 1000d && index < suffixes.Length - 1)
			{
				value /= 1000d;
				index++;
			}
			int integerDigits = (int)System.Math.Floor(System.Math.Log10(System.Math.Abs(value))) + 1;
			int decimals = System.Math.Max(0, sigDigits - integerDigits);
			double scale = System.Math.Pow(10d, decimals);
			// The small epsilon keeps 2.3 from being cut to 2.2 by binary rounding.
			double shown = System.Math.Truncate(value * scale + System.Math.Sign(value) * 1e-9) / scale;
			string suffix = suffixes[index];
			if (suffixSize >= 0f)
			{
				suffix = "<size=" + (int)suffixSize + ">" + suffix + "</size>";
			}
			return shown.ToString("0.##########", CultureInfo.InvariantCulture) + (spaceBeforeSuffix ? " " : string.Empty) + suffix;
		}

		/// <summary>
		/// 1st, 2nd, 3rd, 4th... with 11th, 12th, 13th, then 21st, 22nd, 23rd.
		/// </summary>
		public static string GetLastIntegerSuffix(int value)
		{
			int lastTwo = System.Math.Abs(value) % 100;
			if (lastTwo >= 11 && lastTwo <= 13)
			{
				return "th";
			}
			switch (lastTwo % 10)
			{
				case 1:
					return "st";
				case 2:
					return "nd";
				case 3:
					return "rd";
				default:
					return "th";
			}
		}

		public static bool IsEven(int value)
		{
			return value % 2 == 0;
		}
	}
}
