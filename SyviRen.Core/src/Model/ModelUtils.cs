/*
 * Helpers for comparing nullable floats and for highlight ranges given as comma-separated
 * "start:end" pairs. One helper wraps each range in tags; the other cuts a range out of a name.
 */
using System;
using System.Globalization;
using Cyrodor.UI.Core.API.Logging;

namespace SyviRen.Core.Model
{
    using LogManager = Cyrodor.UI.Core.API.Logging.Logs;

	public static class ModelUtils
	{
		public static bool ApproximativeEqual (float? a, float? b, float epsilon = 0.0001f)
		{
			// Lifted comparison: two nulls count as equal and return true, one null returns false,
			// and NaN never passes the epsilon test. Example: 1.00005 and 1.0 differ by 0.00005,
			// which is below 0.0001, so the result is true.
			if (a != b)
			{
				if (a != null && b != null)
				{
					return (Math.Abs((float)a - (float)b) < epsilon);
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		public static string BuildHighlightedName (string name, string coordinates, string openingTag, string closingTag)
		{
			string toReturn = name;

			if (!string.IsNullOrEmpty(coordinates))
			{
				string[] items = coordinates.Split(',');

				// With pairs in ascending order, going from last to first and inserting each
				// closing tag before its opening tag keeps every insertion from shifting an offset
				// still to be used. Example: "Hello world" with "0:5" gives the opening tag,
				// "Hello", the closing tag, then " world".
				for (int i = items.Length - 1; i >= 0; i--)
				{
					string[] splited = items[i].Split(':');
					try
					{
						toReturn = toReturn.Insert(Convert.ToInt32(splited[1], CultureInfo.InvariantCulture), closingTag);
						toReturn = toReturn.Insert(Convert.ToInt32(splited[0], CultureInfo.InvariantCulture), openingTag);
					}
					catch (ArgumentOutOfRangeException ex)
					{
						LogManager.Error("ModelUtils.BuildHighlightedName: " + ex.Message, "sk_ui");
						toReturn = name;
					}
				}
			}

			return toReturn;
		}

		public static string ExtractHighlightedName (string name, string coordinates)
		{
			string toReturn = name;

			if (!string.IsNullOrEmpty(coordinates))
			{
				string[] items = coordinates.Split(',');

				for (int i = items.Length - 1; i >= 0; i--)
				{
					string[] splited = items[i].Split(':');
					try
					{
						int start = Convert.ToInt32(splited[0]);
						int end = Convert.ToInt32(splited[1]);
						// Each pair cuts from the original name, so its offsets always apply
						// to the full string.
						toReturn = name.Substring(start, end - start);
					}
					catch (ArgumentOutOfRangeException ex)
					{
						LogManager.Error("ModelUtils.ExtractHighlightedName: " + ex.Message, "sk_ui");
						toReturn = string.Empty;
					}
				}
			}

			return toReturn;
		}
	}
}
