using System;
using System.Collections.Generic;
using global::Android.Content.Res;

namespace Cyrodor.UI.Android.API.Extension
{
    /// <summary>
    /// Builds a ColorStateList one state set at a time; setting a colour for a state set already
    /// given replaces it. State sets are matched in the order they were first given.
    /// </summary>
    public class ColorStateListWrapper : IDisposable
    {
        private readonly List<int[]> states = new List<int[]>();
        private readonly List<int> colors = new List<int>();
        private ColorStateList colorStateList;

        public ColorStateList ColorStateList => colorStateList ?? (colorStateList = new ColorStateList(states.ToArray(), colors.ToArray()));

        public void SetColorForState(int color, int[] stateSet)
        {
            stateSet = stateSet ?? new int[0];
            var index = states.FindIndex(s => s.Length == stateSet.Length && System.Linq.Enumerable.SequenceEqual(s, stateSet));
            if (index >= 0)
            {
                colors[index] = color;
            }
            else
            {
                states.Add(stateSet);
                colors.Add(color);
            }
            colorStateList?.Dispose();
            colorStateList = null;
        }

        public void Dispose()
        {
            colorStateList?.Dispose();
            colorStateList = null;
            states.Clear();
            colors.Clear();
        }
    }
}
