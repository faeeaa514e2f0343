using System;
using Cyrodor.UI.Core.API.Dialog;

namespace Cyrodor.UI.Core.API.Rating {
	/// <summary>
	/// Settings for the AppReview and AppLaunch API(s). Native implementations should pass all of the specified auto-properties.
	/// </summary>
	public class AppRatingSettings : IDisposable {
		
		/// <summary>
		/// Callback when the user has elected to choose to proceed in the detailed feedback path.
		/// </summary>
		public Action<IAppRatingService, AppRatingFeedbackStatus, AppRatingCallbackInfo>
			DetailedFeedbackPromptDisplayedCallback = null;
	
		/// <summary>
		/// Callback when the user has elected to choose to proceed in the first portion of the feedback path.
		/// </summary>
		public Action<IAppRatingService, AppRatingInitialFeedbackStatus, AppRatingCallbackInfo>
			InitialFeedbackPromptDisplayedCallback = null;
	
		/// <summary>
		/// Callback when the user has elected to choose to proceed in the review path.
		/// </summary>
		public Action<IAppRatingService, AppRatingReviewStatus, AppRatingCallbackInfo> ReviewPromptDisplayedCallback =
			null;
	
		/// <summary>
		/// App launch display time delay
		/// </summary>
		public TimeSpan AppLaunchDisplayDelay { get; set; } = TimeSpan.FromSeconds(5);
	
		/// <summary>
		/// Controls the display time for the point display pop up. Recommended to use a larger time period.
		/// </summary>
		public TimeSpan PointsDisplayDelay { get; set; } = TimeSpan.FromSeconds(2);
	
		/// <summary>
		/// Controls the prompt for feedback or not behavior.<br />
		/// If the value is true, it will prompt the user twice at the beginning.<br />
		/// Once, about if the app is good or not.<br />
		/// A second time, if you ask about if the person has more feedback.<br />
		/// If false and the minimums are meet, it will go directly to the review prompt.
		/// </summary>
		public bool PromptForFeedback { get; set; } = true;

		/// <summary>
		/// Creates the dialog builder that is used within the app, including all of the styling.
		/// </summary>
		public Func<SystemDialogBuilder> CreateDialogBuilder = () => new SystemDialogBuilder();
	
		/// <summary>
		/// Allows you to determine the default state behavior for a time-period in which to ask the user again.
		/// The minimum recommended time is two days. The minimum necessary time is 0.
		/// </summary>
		public AppRatingSettings() {
			// Defaults: at least 2 days since the first launch and 5 launches, no points needed,
			// and 14 days before asking again.
			MinimumTimeDelay = TimeSpan.FromDays(2);
			MinimumNumberOfLaunches = 5;
			MinimumNumberOfPoints = 0;
			AskLaterDelay = TimeSpan.FromDays(14);
			// With this on, every successful AddPoints re-checks the conditions and can show the
			// prompt.
			LaunchWorkflowOnAddPoints = true;
		}
	
		/// <summary>
		/// Time period to retry asking user again.
		/// </summary>
		public TimeSpan AskLaterDelay { get; set; }
	
		/// <summary>
		/// If prompt for feedback is true and the user does NOT wants to give a review,
		/// They are prompted with this question again to see if they are okay with leaving feedback.<br />
		/// "Would you mind telling us what you think?\n#app#"<br />
		/// That would be the format of this, with the replacement of #app# to be the app that the consumer gave us.
		/// </summary>
		public string DetailedFeedbackPrompt { get; set; }
	
		/// <summary>
		/// If prompt for feedback is true, and you answer NO to the Initial Feedback this is the question that's asked.
		/// The set value here is what is displayed on the NO button on the detailed feedback.
		/// </summary>
		public string DontAsk { get; set; }
	
		/// <summary>
		/// If prompt for feedback is true, and you answer NO to the Initial Feedback this is the question that's asked.
		/// The set value here is what is displayed on the NO button on the initial feedback prompt.
		/// </summary>
		public string InitialFeedbackNegative { get; set; } 
		
		
		/// <summary>
		/// If prompt for feedback is true, and you answer NO to the Initial Feedback this is the question that's asked.
		/// The set value here is what is displayed on the YES button on the initial feedback prompt.
		/// </summary>
		public string InitialFeedbackPositive { get; set; } 
	
		/// <summary>
		/// If prompt for feedback is true then the default is<br />
		/// "Are you enjoying #app#?"<br />
		/// That would be the format of this, with the replacement of #app# to be the app that the consumer gave us.
		/// </summary>
		public string InitialFeedbackPrompt { get; set; }
	
		/// <summary>
		/// The ask later button field string
		/// </summary>
		public string Later { get; set; } 
	
		/// <summary>
		/// If the user makes call to iAppRatingService.AddPoints(), check to see if we can show the popup.
		/// </summary>
		public bool LaunchWorkflowOnAddPoints { get; set; }
	
		/// <summary>
		/// The minimum number of launches are met prior to triggering the review prompt.
		/// </summary>
		public int MinimumNumberOfLaunches { get; set; }
	
		/// <summary>
		/// The minimum number of points that are must be met prior to triggering the review prompt.
		/// </summary>
		public int MinimumNumberOfPoints { get; set; }
	
		/// <summary>
		/// Minimum time needed to pass prior to the first recorded launch for the review prompt to trigger.
		/// </summary>
		public TimeSpan MinimumTimeDelay { get; set; }
	
		/// <summary>
		/// An action that runs if a consumer wants to request for feedback (posting etc).
		/// </summary>
		public Action RequestFeedbackAction { get; set; }
	
		/// <summary>
		/// The review prompt. Typical values are: "Would you mind leaving a review?\n#app#"
		/// Where #app# can be a natural text label sent from the consumer app, a constant string, or a placeholder value on the platform implementation.
		/// </summary>
		public string RequestReviewPrompt { get; set; }
	
		/// <summary>
		/// Positive button prompt for detailed feedback on request prompt.
		/// </summary>
		public string YesFeedback { get; set; }
	
		/// <summary>
		/// Displayed button on the prompt for review prompt.
		/// </summary>
		public string YesReview { get; set; }

		/// <inheritdoc />
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Called by the standard Dispose pattern of clean up the object.
		/// </summary>
		/// <param name="disposing">If called from within the Dispose(), false if called from an unmanaged context.</param>
		protected virtual void Dispose(bool disposing) {
			// Only the three callbacks are cleared; RequestFeedbackAction and CreateDialogBuilder
			// stay set, so the service keeps working while it holds these settings.
			if (disposing) {
				InitialFeedbackPromptDisplayedCallback = null;
				DetailedFeedbackPromptDisplayedCallback = null;
				ReviewPromptDisplayedCallback = null;
			}
		}
	}
}
