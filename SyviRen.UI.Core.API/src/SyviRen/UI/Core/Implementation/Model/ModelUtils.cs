namespace SyviRen.UI.Core.Implementation.Model
{
    using System;
    using System.Globalization;
    using Cyrodor.UI.Core.API.Logging;

    /// <summary>
    /// Class containing all the utility methods for the elements.
    /// </summary>
    public static class ModelUtils
    {
        private const string LogId = "sk_ui";

        /// <summary>
        /// Check if the two floats are approximately the same.
        /// </summary>
        /// <param name="a">first float.</param>
        /// <param name="b">second float.</param>
        /// <param name="epsilon">[optional] precision.</param>
        /// <returns>true if the 2 floats are the same.</returns>
        public static bool ApproximativeEqual(float? a, float? b, float epsilon = 0.0001f)
        {
            // Lifted equality treats two nulls as equal, and also equal infinities, which
            // subtraction would turn into NaN.
            if (a == b)
            {
                // Shortcut, handles infinities
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            // If it's not an infinity, we want to calculate the difference as planned.
            return Math.Abs(a.Value - b.Value) < epsilon;
        }

        /// <summary>
        /// Build a string that includes [possibly multiple] parts marked as highlighted. (For example myString*here* is *highlighted*)
        /// </summary>
        /// <param name="name">The string value of the name.</param>
        /// <param name="coordinates">
        ///     The String containing the coordinates of the highlighted substrings, as comma separated start:end pairs.
        /// </param>
        /// <param name="openingTag">The opening tag.</param>
        /// <param name="closingTag">The closing tag.</param>
        /// <returns>A string with all highlighted substring marked by xml paramenters.</returns>
        public static string BuildHighlightedName(string name, string coordinates, string openingTag,
            string closingTag)
        {
            string result = name;

            if (!string.IsNullOrEmpty(coordinates))
            {
                // If we have a highlight result but the word is no longer equal to what is highlighted,
                // then return the name we passed.
                // Splitting the highlighted offsets.
                string[] splitCoordinates = coordinates.Split(',');

                // Start at the back of the name because otherwise, the highlight tags would change the offsets.
                for (int i = splitCoordinates.Length - 1; i >= 0; i--)
                {
                    // Splitting the highlighted offsets.
                    string[] coordinate = splitCoordinates[i].Split(':');

                    try
                    {
                        // The end tag is inserted before the start tag so the start offset is
                        // still valid. For example "abcd" with "1:3", "[" and "]" gives "a[bc]d".
                        // Pairs are processed right to left, so pairs must be in ascending order
                        // and must not overlap.
                        result = result.Insert(Convert.ToInt32(coordinate[1], CultureInfo.InvariantCulture), closingTag);
                        result = result.Insert(Convert.ToInt32(coordinate[0], CultureInfo.InvariantCulture), openingTag);
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        // An out-of-range offset drops all highlighting back to the plain name.
                        // Later pairs may still be applied afterwards, and malformed numbers or a
                        // pair with no colon raise exceptions that are not caught here.
                        Logs.Error($"ModelUtils.BuildHighlightedName: {e.Message}", LogId);
                        result = name;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Extracts the substring that is highlighted for a given string using given coordinates string.
        /// </summary>
        /// <param name="name">The string value of the name.</param>
        /// <param name="coordinates">
        ///     The String containing the coordinates of the highlighted substrings, as comma separated start:end pairs.
        /// </param>
        /// <returns>The substring that is highlighted, or an empty String if highlight is failing.</returns>
        public static string ExtractHighlightedName(string name, string coordinates)
        {
            string result = name;

            if (!string.IsNullOrEmpty(coordinates))
            {
                // Splitting the highlighted offsets.
                string[] splitCoordinates = coordinates.Split(',');

                // Start at the back of the coordinates.
                for (int i = splitCoordinates.Length - 1; i >= 0; i--)
                {
                    // Splitting the highlighted offsets.
                    string[] coordinate = splitCoordinates[i].Split(':');

                    try
                    {
                        // These conversions use the current culture, unlike BuildHighlightedName,
                        // which uses the invariant culture.
                        var start = Convert.ToInt32(coordinate[0]);
                        var end = Convert.ToInt32(coordinate[1]);
                        // End is exclusive, so "abcd" with "1:3" gives "bc". Each pair slices the
                        // original name, so its offsets always apply to the full string.
                        result = name.Substring(start, end - start);
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        Logs.Error($"ModelUtils.ExtractHighlightedName: {e.Message}", LogId);
                        // Out-of-range offsets yield an empty string, as the return description
                        // states.
                        result = "";
                    }
                }
            }

            return result;
        }
    }
}
