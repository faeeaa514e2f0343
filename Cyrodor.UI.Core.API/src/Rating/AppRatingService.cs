using System;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.Resources;

namespace Cyrodor.UI.Core.API.Rating {
	/// <summary>
	/// Default platform-independent implementation of the IAppRatingService. Only expecting specific errors to be thrown for system exceptions,
	/// not for things like user cancels. There are also some error-checking methods you can use to test with this, detailed in the readme or the method descriptions.
	/// </summary>
	public class AppRatingService : IAppRatingService {
		/// <summary>
		/// Preference keys persist across app runs; renaming any of them resets the stored counters
		/// and the "don't ask again" choice for existing users.
		/// </summary>
		private const string DONT_ASK_AGAIN_PREFERENCE = "AppRatingService_DontAskAgain";
		private const string FIRST_LAUNCH_DATE_PREFERENCE = "AppRatingService_FirstLaunchDate";
		private const string INITIAL_FIRST_LAUNCH_PREFERENCE = "AppRatingService_InitialFirstLaunchDate";
		private const string NUMBER_ATTEMPTS_PREFERENCE = "AppRatingService_NumberAttempts";
		private const string NUMBER_LAUNCHES_PREFERENCE = "AppRatingService_NumberOfLaunches";
		/// <summary>
		/// The misspelled key name is what is stored on devices, so it must stay as written to keep
		/// existing point totals.
		/// </summary>
		private const string NUMBER_POINTS_PREFRENCE = "AppRatingService_NumberOfPoints";

		private readonly IDialogPresenter dialogPresenter;
		private readonly ISystemTimeProvider systemTimeProvider;
		private readonly IUIThreadQueue uiThreadQueue;
		private readonly IUserPreference userPreference;
		private readonly IAppRatingImplementer appRatingImplementer;
		
		/// <summary>
		/// Field values mirror the stored preferences; they are loaded in Initialize and written
		/// back through an editor on each change.
		/// </summary>
		private bool dontAskAgain;
		private DateTime firstLaunchDate;
		private DateTime initialFirstLaunch;
		private bool isCancelled;
		private SystemDialogBuilder lastDialog;
		private int numberOfAttempts;
		private int numberOfLaunches;
		private int numberOfPoints;
		private bool popupOpen;
		private AppRatingSettings settings;
		public StyledDialogStyle DialogStyle { get; set; } = StyledDialogBuilder.DefaultStyle;

		/// <summary>
		/// Replaceable so tests or subclasses can intercept dialog construction; every display path
		/// shows the dialog through this delegate.
		/// </summary>
		public Func<SystemDialogBuilder, IDialog> BuildFunction = Build;
		private readonly object lockObj = new object();

		/// <summary>
		/// Default constructor for the AppRatingService. All of the dependencies that need to be passed in can be found
		/// within the recommended setup for iOS RFUI App(Setup.Helpers.RunOniOS.cs), Android RFUI App(Setup.Helpers.RunOnAndroid.cs),
		/// and Windows library applications, specifically using the Dependency Support library.
		/// </summary>
		/// <param name="appRatingImplementer">The platform implementation that launches the store review.</param>
		/// <param name="systemTimeProvider">The time provider for the app to set and pull the first launched time.</param>
		/// <param name="uiThreadQueue">The UI Thread scheduler for posting the AppReview dialog.</param>
		/// <param name="userPreference">The user preference to store all local app data.</param>
		/// <param name="dialogPresenter">The system for presenting the system dialog.</param>
		public AppRatingService(
			IAppRatingImplementer appRatingImplementer,
			ISystemTimeProvider systemTimeProvider,
			IUIThreadQueue uiThreadQueue,
			IUserPreference userPreference,
			IDialogPresenter dialogPresenter) {
			this.appRatingImplementer =
				appRatingImplementer ?? throw new ArgumentNullException(nameof(appRatingImplementer));
			this.systemTimeProvider = systemTimeProvider ?? throw new ArgumentNullException(nameof(systemTimeProvider));
			this.uiThreadQueue = uiThreadQueue ?? throw new ArgumentNullException(nameof(uiThreadQueue));
			this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
			this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
		}

		/// <inheritdoc />
		public bool DontAskAgain {
			get {
				// A null settings field is the "not initialized" marker, and Dispose sets it back
				// to null, so this also throws after disposal.
				if (settings == null) {
					throw new InvalidOperationException(
						"Cannot query the DontAskAgain property before the Initialize/OnInitialized methods have been called.");
				}

				return dontAskAgain;
			}
		}

		/// <inheritdoc />
		public virtual AppRatingCallbackInfo GetAppRatingInfo() {
			// Before the first AppLaunched call this is still DateTime.MinValue, so the elapsed
			// time is measured from year 1 and is very large.
			TimeSpan elapsed = systemTimeProvider.Now() - initialFirstLaunch;

			AppRatingCallbackInfo callbackInfo = new AppRatingCallbackInfo {
				NumberOfLaunches = numberOfLaunches,
				NumberOfPoints = numberOfPoints,
				ElapsedSinceFirstLaunch = elapsed,
				NumberOfAttempts = numberOfAttempts
			};
			return callbackInfo;
		}

		/// <inheritdoc />
		public virtual void Initialize(AppRatingSettings appRatingSettings) {
			if (appRatingSettings == null) {
				throw new ArgumentNullException(nameof(appRatingSettings));
			}

			// Without this check, choosing the feedback path in the detailed prompt would invoke a
			// null RequestFeedbackAction.
			if (appRatingSettings.PromptForFeedback && appRatingSettings.RequestFeedbackAction == null) {
				throw new ArgumentException(
					"AppRatingSettings.RequestFeedbackAction must be set if AppRatingSettings.PromptForFeedback is set to true.");
			}

			// Zero is allowed and means the time condition is met right away.
			if (appRatingSettings.MinimumTimeDelay < TimeSpan.Zero) {
				throw new ArgumentOutOfRangeException(nameof(appRatingSettings),
					"AppRatingSettings.MinimumNumberOfDays must be positive or equal to TimeSpan.Zero.");
			}

			if (appRatingSettings.MinimumNumberOfLaunches < 0) {
				throw new ArgumentOutOfRangeException(nameof(appRatingSettings),
					"AppRatingSettings.MinimumNumberOfLaunches must be greater or equal to 0.");
			}

			if (appRatingSettings.MinimumNumberOfPoints < 0) {
				throw new ArgumentOutOfRangeException(nameof(appRatingSettings),
					"AppRatingSettings.MinimumNumberOfPoints must be greater or equal to 0.");
			}

			// Settings are stored before OnInitialized so an override can already read
			// AppRatingSettings; the preference values are loaded only after it returns, so an
			// override sees the counters still at their previous or default values.
			settings = appRatingSettings;
			OnInitialized(appRatingSettings);

			// Default these to min values for date, numerics the local values will be 0
			firstLaunchDate = userPreference.GetDate(FIRST_LAUNCH_DATE_PREFERENCE, DateTime.MinValue);
			// Unlike firstLaunchDate, this value is never moved by AskMeLater, so elapsed-time
			// reports always measure from the real first launch.
			initialFirstLaunch = userPreference.GetDate(INITIAL_FIRST_LAUNCH_PREFERENCE, DateTime.MinValue);
			numberOfLaunches = userPreference.GetInt(NUMBER_LAUNCHES_PREFERENCE, 0);
			numberOfPoints = userPreference.GetInt(NUMBER_POINTS_PREFRENCE, 0);
			dontAskAgain = userPreference.GetBool(DONT_ASK_AGAIN_PREFERENCE, false);

			// After initial build, should be at least 1.
			numberOfAttempts = userPreference.GetInt(NUMBER_ATTEMPTS_PREFERENCE, 1);
		}

		/// <inheritdoc />
		public void AddPoints(int points) {
			if (settings == null) {
				throw new InvalidOperationException(
					"Initialize method must be calld before calling any other methods of this object.");
			}

			// Once the user has opted out, points are neither counted nor stored.
			if (DontAskAgain) {
				return;
			}

			// Add to the value
			numberOfPoints += points;
		
			IUserPreferenceEditor edit = userPreference.Edit();
			edit.SetInt(NUMBER_POINTS_PREFRENCE, numberOfPoints);
		
			// The workflow is checked only when the new total was saved, so a failed write never
			// shows a prompt.
			if (edit.ApplyChanges() && settings.LaunchWorkflowOnAddPoints) {
				LaunchAppReviewIfNeeded(settings.PointsDisplayDelay);
			}
		}

		/// <inheritdoc />
		public void AppLaunched() {
			if (settings == null) {
				throw new InvalidOperationException(
					"Initialize method must be calld before calling any other methods of this object.");
			}

			// After an opt-out, launches are no longer counted.
			if (DontAskAgain) {
				return;
			}

			OnAppLaunched();

			IUserPreferenceEditor edit = userPreference.Edit();

			// MinValue marks "never launched", so both dates are set together only on the first
			// counted launch.
			if (firstLaunchDate == DateTime.MinValue) {
				firstLaunchDate = systemTimeProvider.Now();
				initialFirstLaunch = firstLaunchDate;
				edit.SetDate(FIRST_LAUNCH_DATE_PREFERENCE, firstLaunchDate);
				edit.SetDate(INITIAL_FIRST_LAUNCH_PREFERENCE, initialFirstLaunch);
			}

			// The increment happens before the save, so the in-memory count rises even when
			// ApplyChanges fails.
			edit.SetInt(NUMBER_LAUNCHES_PREFERENCE, ++numberOfLaunches);

			if (edit.ApplyChanges()) {
				LaunchAppReviewIfNeeded(settings.AppLaunchDisplayDelay);
			}
		}

		/// <inheritdoc />
		public void Cancel() {
			lock (lockObj) {
				// lastDialog is built again and handed to Dismiss only while a prompt is open;
				// isCancelled is set under the lock so pending queued displays see it.
				if (popupOpen) {
					dialogPresenter.Dismiss(lastDialog.Build());
				}

				// Stays set until the next successful condition check in LaunchAppReviewIfNeeded
				// clears it.
				isCancelled = true;
			}
		}

		/// <inheritdoc />
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <inheritdoc />
		public void StartReviewWorkflow() {
			if (settings == null) {
				throw new InvalidOperationException(
					"Initialize method must be calld before calling any other methods of this object.");
			}

			if (DontAskAgain) {
				return;
			}

			// Uses the points delay, not the launch delay, when started by hand.
			LaunchAppReviewIfNeeded(settings.PointsDisplayDelay);
		}

		/// <summary>
		/// The AppRatingSettings if it has been set at least once before.
		/// Not valid until after at least one Initialize() call, or the OnInitialized() call has completed.
		/// </summary>
		protected AppRatingSettings AppRatingSettings {
			get {
				if (settings == null) {
					throw new InvalidOperationException(
						"Cannot access AppRatingSettings before the OnInitialized() call.");
				}

				return settings;
			}
		}

		/// <summary>
		/// Default setup to dispose of this service.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				// Clearing settings puts the service back into the "not initialized" state for
				// every guarded method.
				lastDialog = null;
				settings = null;
			}
		}

		/// <summary>
		/// Callback that is invoked everytime an AppLaunch happens.
		/// Override this method to run logic that gets run in conjunction to the AppLaunch call.
		/// </summary>
		protected virtual void OnAppLaunched() { }

		/// <summary>
		/// Callback for when platform implementations need to check something before they execute their logic.
		/// Override this method to incorporate logic into conversation/review counting.
		/// Return true to tell the implementation to run popup workflow, false to cancel.
		/// </summary>
		protected virtual bool OnCheckIfAllConditionsMatch() {
			return true;
		}

		/// <summary>
		/// Called once the Initialize(settings) is set.
		/// Override this method to allow platform specific implementations additional setup logic when Initialize is called.
		/// </summary>
		protected virtual void OnInitialized(AppRatingSettings appRatingSettings) { }

		/// <summary>
		/// Checks all of the preconditions besides time, and passes it back up to be checked by the AppLaunchDispatcher.
		/// </summary>
		/// <returns>True if all conditions are met : false if an issue was found.</returns>
		protected bool CheckIfAllConditionsMatch() {
			// Does not check settings itself; callers must have checked it already, since the
			// settings minimums are read below.
			if (DontAskAgain || !appRatingImplementer.IsEnabled) {
				return false;
			}

			bool checkEveryDay = OnCheckIfAllConditionsMatch();

			// Added for the other library for this repo/Unit test friendliness
			TimeSpan diff = systemTimeProvider.Now() - firstLaunchDate;
			// Example: first launch 1 March, delay 2 days, now 3 March 10:00 gives 2 days 10
			// hours, which passes.
			diff = firstLaunchDate == DateTime.MinValue ? TimeSpan.Zero : diff;

			// All four conditions must hold; the hook result is combined here, not used to
			// short-circuit.
			return checkEveryDay &&
				   diff >= settings.MinimumTimeDelay &&
				   numberOfLaunches >= settings.MinimumNumberOfLaunches &&
				   (numberOfPoints >= settings.MinimumNumberOfPoints);
		}

		/// <summary>
		/// Called to set AppReview workflow, which will run once specified certain checks are met.
		/// </summary>
		/// <param name="delay">The duration time to display the popup</param>
		protected void LaunchAppReviewIfNeeded(TimeSpan delay) {
			// The check and the reset of isCancelled happen under one lock so a concurrent Cancel
			// cannot fall between them.
			lock (lockObj) {
				if (CheckIfAllConditionsMatch()) {
					// We are launching the workflow, in event of a call to cancel we will default to playing in the popup.
					isCancelled = false;

					// A zero delay posts immediately; any other value is turned into whole
					// milliseconds, for example 2.5 s gives 2500.
					if (delay == TimeSpan.Zero) {
						uiThreadQueue.Post(StartAppReviewWorkflow);
					}
					else {
						uiThreadQueue.PostDelayed(StartAppReviewWorkflow, (long)(delay.TotalMilliseconds));
					}
				}
			}
		}

		private static IDialog Build(SystemDialogBuilder builder) {
			return builder.Build();
		}

		/// <summary>
		/// User chose the "Ask me Later" route, which resets the first launch date and attempts to be whatever the current day is,
		/// and depending on the AskLaterDelay period, sets the new retry period.
		/// </summary>
		private void AskMeLater() {
			// Assign this to a specifically now time, since it will differ from the systems time
			DateTime nowTime = systemTimeProvider.Now();

			// Bottom path is attempting to have app available to be asked for review on next launch during the local test.
			firstLaunchDate = nowTime + settings.AskLaterDelay - settings.MinimumTimeDelay;

			IUserPreferenceEditor edit = userPreference.Edit();
			edit.SetDate(FIRST_LAUNCH_DATE_PREFERENCE, firstLaunchDate);
			edit.SetInt(NUMBER_ATTEMPTS_PREFERENCE, ++numberOfAttempts);

			// The result is ignored, so the in-memory date and attempt count change even if saving
			// fails.
			edit.ApplyChanges();
		}

		/// <summary>
		/// The additional final step if the user clicks 'no feedback' on the InitialFeedback dialog box
		/// Requests Detailed Feedback from the consumer app.
		/// </summary>
		private void DisplayRequestForDetailedFeedback() {
			AppRatingCallbackInfo callbackInfo;

			lock (lockObj) {
				// If they call cancel, we don't want to make a call anymore
				if (isCancelled) {
					return;
				}

				string detailedFeedbackPrompt = settings.DetailedFeedbackPrompt;

				if (string.IsNullOrWhiteSpace(detailedFeedbackPrompt)) {
					detailedFeedbackPrompt = CyrodorStrings.AppReviewDetailedFeedbackPrompt;
				}

				string yesFeedback = settings.YesFeedback;

				if (string.IsNullOrWhiteSpace(yesFeedback)) {
					yesFeedback = CyrodorStrings.Yes;
				}

				string later = settings.Later;

				if (string.IsNullOrWhiteSpace(later)) {
					later = CyrodorStrings.Later;
				}

				string dontAsk = settings.DontAsk;

				if (string.IsNullOrWhiteSpace(dontAsk)) {
					dontAsk = CyrodorStrings.DontAsk;
				}

				// Move calculation above the UI Thread call.
				// Prevents a race condition with the NumberOfAttempts that occurs with tons of consecutive calls.
				callbackInfo = GetAppRatingInfo();

				// Shared by the Later button and the default cancel action, so dismissing the
				// dialog counts as "ask later".
				void OnLater() {
					lock (lockObj) {
						// popupOpen is cleared even when cancelled, and user callbacks run outside
						// the lock so they can call back into the service without deadlocking.
						popupOpen = false;

						if (isCancelled) {
							return;
						}
					}

					settings.DetailedFeedbackPromptDisplayedCallback?.Invoke(this,
						AppRatingFeedbackStatus.AskLater, callbackInfo);
					AskMeLater();
				}

				// Set before Show so a Cancel that races with showing still dismisses the dialog.
				popupOpen = true;

				lastDialog = settings.CreateDialogBuilder()
					.SetTitle(detailedFeedbackPrompt)
					.SetDefaultCancelAction(OnLater)
					.AddButton(
						new DialogButton(yesFeedback, DialogButtonStyle.Normal, () => {
							lock (lockObj) {
								popupOpen = false;

								if (isCancelled) {
									return;
								}
							}

							settings.DetailedFeedbackPromptDisplayedCallback?.Invoke(this,
								AppRatingFeedbackStatus.LeaveFeedback, callbackInfo);

							// Giving feedback also ends all future prompts through DontAskMeAgain.
							settings
								.RequestFeedbackAction(); // We are assuming the user wanted to give feedback, no need to ask about this again as RateApp implies we want feedback.

							DontAskMeAgain();
						}))
					.AddButton(new DialogButton(later, DialogButtonStyle.Normal, OnLater))
					.AddButton(
						new DialogButton(dontAsk, DialogButtonStyle.Normal, () => {
							lock (lockObj) {
								popupOpen = false;

								if (isCancelled) {
									return;
								}
							}

							settings.DetailedFeedbackPromptDisplayedCallback?.Invoke(this,
								AppRatingFeedbackStatus.DontAskAgain, callbackInfo);

							DontAskMeAgain();
						}));

				dialogPresenter.Show(BuildFunction(lastDialog));
			}
		}

		/// <summary>
		/// Initial display, which is similar to the request for review. Asks user if they have any feedback for the app.
		/// If no, redirect to a final add with the store rating.
		/// If yes, trigger RequestingFeedbackAction, to determine how to route the feedback this could be email, a textpost, depending on consumer app.
		/// </summary>
		private void DisplayRequestForFeedback() {
			AppRatingCallbackInfo callbackInfo;

			lock (lockObj) {
				// If they call cancel, we don't want to make a call anymore
				if (isCancelled) {
					return;
				}

				string initialFeedbackPrompt = settings.InitialFeedbackPrompt;

				if (string.IsNullOrWhiteSpace(initialFeedbackPrompt)) {
					initialFeedbackPrompt = CyrodorStrings.AppReviewInitialFeedbackPrompt;
				}

				string initialFeedbackPositive = settings.InitialFeedbackPositive;

				if (string.IsNullOrWhiteSpace(initialFeedbackPositive)) {
					initialFeedbackPositive = CyrodorStrings.Yes;
				}

				string initialFeedbackNegative = settings.InitialFeedbackNegative;

				if (string.IsNullOrWhiteSpace(initialFeedbackNegative)) {
					initialFeedbackNegative = CyrodorStrings.NotReally;
				}

				// Move calculation above the UI Thread call.
				// Prevents a race condition with the NumberOfAttempts that occurs with tons of consecutive calls.
				callbackInfo = GetAppRatingInfo();

				popupOpen = true;

				lastDialog = settings.CreateDialogBuilder()
					.SetTitle(initialFeedbackPrompt)
					.SetDefaultCancelAction(() => {
						lock (lockObj) {
							popupOpen = false;

							if (isCancelled) {
								return;
							}
						}

						settings.InitialFeedbackPromptDisplayedCallback?.Invoke(this,
							AppRatingInitialFeedbackStatus.AskLater, callbackInfo);

						AskMeLater();
					})
					.AddButton(new DialogButton(initialFeedbackPositive, DialogButtonStyle.Normal, () => {
						lock (lockObj) {
							popupOpen = false;

							if (isCancelled) {
								return;
							}
						}

						settings.InitialFeedbackPromptDisplayedCallback?.Invoke(this,
							AppRatingInitialFeedbackStatus.Satisfied, callbackInfo);

						// A satisfied user moves on to the store review prompt, while an
						// unsatisfied user gets the detailed feedback prompt.
						DisplayRequestForReview();
					}))
					.AddButton(new DialogButton(initialFeedbackNegative, DialogButtonStyle.Normal, () => {
						lock (lockObj) {
							popupOpen = false;

							if (isCancelled) {
								return;
							}
						}

						settings.InitialFeedbackPromptDisplayedCallback?.Invoke(this,
							AppRatingInitialFeedbackStatus.NotSatisfied, callbackInfo);

						DisplayRequestForDetailedFeedback();
					}));

				dialogPresenter.Show(BuildFunction(lastDialog));
			}
		}

		/// <summary>
		/// If prompt for a review app is shown, this will message the AppLaunchImplementer to issue the Store prompt.
		/// It will also ask the user if they want to get asked again.
		/// </summary>
		private void DisplayRequestForReview() {
			AppRatingCallbackInfo callbackInfo;

			lock (lockObj) {
				// If they call cancel, we don't want to make a call anymore
				if (isCancelled) {
					return;
				}

				string requestReviewPrompt = settings.RequestReviewPrompt;

				if (string.IsNullOrWhiteSpace(requestReviewPrompt)) {
					requestReviewPrompt = CyrodorStrings.AppReviewPrompt;
				}

				string yesReview = settings.YesReview;

				if (string.IsNullOrWhiteSpace(yesReview)) {
					yesReview = CyrodorStrings.Yes;
				}

				string later = settings.Later;

				if (string.IsNullOrWhiteSpace(later)) {
					later = CyrodorStrings.Later;
				}

				string dontAsk = settings.DontAsk;

				if (string.IsNullOrWhiteSpace(dontAsk)) {
					dontAsk = CyrodorStrings.DontAsk;
				}

				// Move calculation above the UI Thread call.
				// Prevents a race condition with the NumberOfAttempts that occurs with tons of consecutive calls.
				callbackInfo = GetAppRatingInfo();

				void OnLater() {
					lock (lockObj) {
						popupOpen = false;

						if (isCancelled) {
							return;
						}
					}

					settings.ReviewPromptDisplayedCallback?.Invoke(this, AppRatingReviewStatus.AskLater,
						callbackInfo);

					AskMeLater();
				}

				popupOpen = true;

				lastDialog = settings.CreateDialogBuilder()
					.SetTitle(requestReviewPrompt)
					.SetDefaultCancelAction(OnLater)
					.AddButton(
						new DialogButton(yesReview, DialogButtonStyle.Normal, () => {
							lock (lockObj) {
								popupOpen = false;

								if (isCancelled) {
									return;
								}
							}

							settings.ReviewPromptDisplayedCallback?.Invoke(this,
								AppRatingReviewStatus.LeaveReview, callbackInfo);
							// The store review is requested before the opt-out is saved.
							appRatingImplementer.LaunchAppReview();
							DontAskMeAgain();
						}))
					.AddButton(new DialogButton(later, DialogButtonStyle.Normal, OnLater))
					.AddButton(new DialogButton(dontAsk, DialogButtonStyle.Normal, () => {
						lock (lockObj) {
							popupOpen = false;

							if (isCancelled) {
								return;
							}
						}

						settings.ReviewPromptDisplayedCallback?.Invoke(this,
							AppRatingReviewStatus.DontAskAgain, callbackInfo);

						DontAskMeAgain();
					}));

				dialogPresenter.Show(BuildFunction(lastDialog));
			}
		}

		/// <summary>
		/// Based on the status of the review workflow, always sets the DontAskAgain preference, so ensure this behavior is known.
		/// </summary>
		private void DontAskMeAgain() {
			// Every final choice counts as one more attempt.
			IUserPreferenceEditor edit = userPreference.Edit();
			edit.SetBool(DONT_ASK_AGAIN_PREFERENCE, true);
			edit.SetInt(NUMBER_ATTEMPTS_PREFERENCE, ++numberOfAttempts);

			// The in-memory flag changes only if the save succeeds, so a failed write leaves the
			// prompts active.
			if (edit.ApplyChanges()) {
				dontAskAgain = true;
			}
		}

		void IAppRatingService.SetDontAskAgain(bool dontAskMeAgain) {
			if (settings == null) {
				throw new InvalidOperationException(
					"Initialize method must be calld before calling any other methods of this object.");
			}

			// This can also clear the opt-out; unlike DontAskMeAgain, it leaves the attempt count
			// untouched.
			dontAskAgain = dontAskMeAgain;

			IUserPreferenceEditor edit = userPreference.Edit();
			edit.SetBool(DONT_ASK_AGAIN_PREFERENCE, dontAskAgain);
			edit.ApplyChanges();
		}

		void IAppRatingService.SetFirstLaunch(DateTime firstLaunch) {
			if (settings == null) {
				throw new InvalidOperationException(
					"Initialize method must be calld before calling any other methods of this object.");
			}

			// Changes only the date used for the time condition; the initial first launch used in
			// elapsed reports stays as it was.
			firstLaunchDate = firstLaunch;

			IUserPreferenceEditor edit = userPreference.Edit();
			edit.SetDate(FIRST_LAUNCH_DATE_PREFERENCE, firstLaunch);
			edit.ApplyChanges();
		}

		void IAppRatingService.SetNumberOfLaunch(int numLaunches) {
			if (settings == null) {
				throw new InvalidOperationException(
					"Initialize method must be calld before calling any other methods of this object.");
			}

			numberOfLaunches = numLaunches;

			IUserPreferenceEditor edit = userPreference.Edit();
			edit.SetInt(NUMBER_LAUNCHES_PREFERENCE, numLaunches);
			edit.ApplyChanges();
		}

		void IAppRatingService.SetPoints(int points) {
			if (settings == null) {
				throw new InvalidOperationException(
					"Initialize method must be calld before calling any other methods of this object.");
			}

			numberOfPoints = points;

			IUserPreferenceEditor edit = userPreference.Edit();
			edit.SetInt(NUMBER_POINTS_PREFRENCE, points);
			edit.ApplyChanges();
		}

		/// <summary>
		/// Starts the flow of determining if we want to display the workflow to the user based on settings
		/// of the consumer app or if we want to redirect them to the app store.
		/// </summary>
		private void StartAppReviewWorkflow() {
			// Runs on the UI thread queue, possibly after a delay, and reads settings without a
			// null check, so a Dispose before it runs leaves settings null.
			if (settings.PromptForFeedback) {
				DisplayRequestForFeedback();
			}
			else {
				DisplayRequestForReview();
			}
		}
	}
}
