/*
 * Turns platform touch events into touch notifications and fling velocities. Subclasses attach to
 * a native view and pass each raw event to DoTouch. That method tags the event with the move delta
 * since the previous sample and records positions and stopwatch times in a five-slot ring buffer.
 * On touch-up inside the view, the samples are averaged into a clamped velocity and raised through
 * OnFling. Enabled and SetView decide when the subclass registers or unregisters its native
 * handlers.
 */
using System;
using System.Diagnostics;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using Point = Cyrodor.UI.Core.API.Structure.Point;

namespace Cyrodor.UI.Core.API.Component
{
	public abstract class GestureRecognizerBase : IGestureRecognizer
	{
		protected GestureRecognizerBase()
		{
		}

		private const int FLING_SAMPLE_NUMBER = 5;
		private const int MAXIMUM_FLING_VELOCITY = 150;
		private const int MINIMUM_FLING_TICKS_VALUE = 1000;
		private const int MINIMUM_FLING_VELOCITY = 10;
		private const int VELOCITY_MULTIPLIER = 200000;
		/// <summary>
		/// Counts samples since the last reset; slot = index % 5. A reset sets it to 0, so the
		/// first sample after touch-down lands in slot 1.
		/// </summary>
		private int currentFlingIndex;
		private bool enabled = true;
		private Point[] points = new Point[FLING_SAMPLE_NUMBER];
		private Stopwatch stopwatch = new Stopwatch();
		private TimeSpan[] times = new TimeSpan[FLING_SAMPLE_NUMBER];

		/// <summary>
		/// Both events start with an empty handler so they can be invoked without a null check
		/// until DisposeTouchEvents clears them.
		/// </summary>
		public event Action<float, float> OnFling = (b, c) => { };
		public event Action<TouchEventArg> OnTouch = b => { };

		public bool Enabled
		{
			get => enabled; set
			{
				// Only a real change re-registers or unregisters, so setting the same value twice
				// does not attach the native handlers twice.
				if (value != enabled)
				{
					enabled = value;
					if (enabled)
					{
						RegisterTouchEvents();
					}
					else
					{
						UnregisterTouchEvents();
					}
				}
			}
		}

		public void Dispose()
		{
			DisposeTouchEvents();
			DisposeFlingSamples();
			OnDispose();
		}

		public void SetView(IUIElement element)
		{
			// Handlers are detached from the old view before the new one is set, and the samples
			// are reset so that no ring data carries over between views.
			UnregisterTouchEvents();
			SetNativeView(element);
			ResetFlingSamples();
			if (Enabled)
			{
				RegisterTouchEvents();
			}
		}

		protected void DisposeTouchEvents()
		{
			OnFling = null;
			OnTouch = null;
		}

		protected void DoFling(Point point)
		{
			// Needs currentFlingIndex of at least 4, i.e. touch-down plus at least three moves
			// since the last reset, before the sample added here.
			if (currentFlingIndex + 1 >= FLING_SAMPLE_NUMBER)
			{
				AddFlingSample(point);
				float averageXSpeed = 0f;
				float averageYSpeed = 0f;
				int sampleValid = FLING_SAMPLE_NUMBER;
				for (int i = 0; i < FLING_SAMPLE_NUMBER; i++)
				{
					// Each pass pairs two adjacent ring slots (older, noOlder) and adds their
					// position difference divided by their tick difference, scaled by 200000.
					int older = (currentFlingIndex - 1 + i) % FLING_SAMPLE_NUMBER;
					int noOlder = (currentFlingIndex + i) % FLING_SAMPLE_NUMBER;
					// Samples taken within the first 1000 ticks of the stopwatch are treated as
					// invalid, and any pair using one is dropped from the average.
					if (times[noOlder].Ticks > MINIMUM_FLING_TICKS_VALUE
						&& times[older].Ticks > MINIMUM_FLING_TICKS_VALUE)
					{
						averageXSpeed += (points[noOlder].X - points[older].X)
							/ (times[noOlder].Ticks - times[older].Ticks) * VELOCITY_MULTIPLIER;
						averageYSpeed += (points[noOlder].Y - points[older].Y)
							/ (times[noOlder].Ticks - times[older].Ticks) * VELOCITY_MULTIPLIER;
					}
					else
					{
						sampleValid--;
					}
				}
				// The average is over the valid pairs only; fewer than two valid pairs produces no
				// fling.
				if (sampleValid >= 2)
				{
					averageXSpeed = LimitVelocity(averageXSpeed / sampleValid);
					averageYSpeed = LimitVelocity(averageYSpeed / sampleValid);
					// Example: averages of 120 and -200 clamp to 120 and -150, and the sum of
					// magnitudes 270 exceeds 10, so OnFling(120, -150) is raised.
					if (Math.Abs(averageXSpeed) + Math.Abs(averageYSpeed) > MINIMUM_FLING_VELOCITY)
					{
						OnFling(averageXSpeed, averageYSpeed);
					}
				}
			}
		}

		protected void DoTouch(TouchEventType type, Point point, bool isInsideView)
		{
			var eventArg = new TouchEventArg { Type = type, Position = point, IsInsideView = isInsideView };
			switch (type)
			{
				case TouchEventType.TouchDown:
					// The stopwatch is started here and stopped and zeroed by ResetFlingSamples,
					// so sample times are measured from touch-down.
					stopwatch.Start();
					AddFlingSample(point);
					break;

				case TouchEventType.TouchMoved:
					// The delta is computed before the new sample is stored, so it is measured
					// from the previous sample.
					eventArg.Delta = ComputeMoveDelta(point);
					AddFlingSample(point);
					break;

				case TouchEventType.TouchUp:
					if (eventArg.IsInsideView)
					{
						DoFling(point);
					}
					// Samples are reset after every touch-up, whether or not a fling was raised.
					ResetFlingSamples();
					break;

				case TouchEventType.TouchCancelled:
					ResetFlingSamples();
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
			OnTouch(eventArg);
		}

		protected abstract void OnDispose();

		protected abstract void RegisterTouchEvents();

		protected abstract void SetNativeView(IUIElement element);

		protected abstract void UnregisterTouchEvents();

		/// <summary>
		/// Clamps to the range -150..150, keeping the sign; for example, -400 becomes -150.
		/// </summary>
		private static float LimitVelocity(float velocity)
		{
			if (Math.Abs(velocity) > MAXIMUM_FLING_VELOCITY)
			{
				return velocity > 0 ? MAXIMUM_FLING_VELOCITY : -MAXIMUM_FLING_VELOCITY;
			}
			return velocity;
		}

		private void AddFlingSample(Point point)
		{
			currentFlingIndex++;
			int maxNumberToDisplay = currentFlingIndex % FLING_SAMPLE_NUMBER;
			points[maxNumberToDisplay] = point;
			times[maxNumberToDisplay] = stopwatch.Elapsed;
		}

		private Point ComputeMoveDelta(Point point)
		{
			// Reads the most recent stored sample; after a reset with no new sample, this is
			// whatever slot 0 still holds.
			Point previous = points[currentFlingIndex % FLING_SAMPLE_NUMBER];
			return new Point(point.X - previous.X, point.Y - previous.Y);
		}

		private void DisposeFlingSamples()
		{
			points = null;
			times = null;
			// Set to -1 together with nulling the arrays and the stopwatch; no sample can be
			// recorded after this.
			currentFlingIndex = -1;
			stopwatch = null;
		}

		private void ResetFlingSamples()
		{
			currentFlingIndex = 0;
			stopwatch.Reset();
		}
	}

	public class TouchEventArg
	{
		public Point Delta { get; set; }

		public bool IsInsideView { get; set; }

		public Point Position { get; set; }

		public TouchEventType Type { get; set; }
	}
}
