/*
 * Describes one segment: its label, its description text, whether it can be tapped, and a callback
 * run when it is selected.
 */
using System;

namespace SyviRen.Core.Component {
    public class SegmentedControlItem {
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Defaults to true; a disabled segment cannot be clicked and never shows the active text
        /// colour.
        /// </summary>
        public bool Enabled { get; set; } = true;
        public Action OnSelectedAction { get; set; }
    }
}
