#region Using directives
using System;
using System.Collections.Generic;
using SyviRen.Core.Logging;
using Cyrodor.UI.Core.API.Controller;

#endregion


namespace SyviRen.Core.Navigation {
	/// <summary>
	/// An Event for the analytics, that logs the time spent on page and maybe the destination
	/// </summary>
	public class NavigationEvent {
		/// <summary>
		///     Gets or sets the destination page's pageId
		/// </summary>
		public string DestinationPageId { get; set; }

		/// <summary>
		///     Gets or sets the current page's pageId
		/// </summary>
		public string PageId { get; set; }

		/// <summary>
		/// The time spent on this page
		/// </summary>
		public TimeSpan TotalUptime { get; set; }

		/// <summary>
		/// Additionnals options for the event
		/// </summary>
		public List<ILogEventItem> NavigationEventOption { get; set; } = null;
	}
}
