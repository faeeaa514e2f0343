/*
 * Plays a list of animatables as one unit with a single start and end notification. Start flattens
 * nested sets through SortAnimatables, which copies plain animations and buckets preset animations
 * by target element and absolute start time, merging compatible presets that start together.
 * OptimizeAnimatables then turns each element's buckets into chains, where a link starts from its
 * predecessor's uncancelled end. Every copy gets wrapped callbacks that feed
 * ProcessAnimationStartCallback and ProcessAnimationEndCallback, which track completion in
 * animationEndStateDictionary. Only chain heads and plain animations are started directly, and a
 * cancelled copy cancels the others.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Logging;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <summary>
    /// Inherits List so callers fill it with Add. Start runs copies or merged replacements of the
    /// listed animatables, so their own delays and callbacks are not rewritten by a run.
    /// </summary>
    public class AnimationSet : List<IAnimatable>, IAnimationSet
	{
        /// <summary>
        /// Recomputed from the children on every read, so it follows later Add or Remove calls.
        /// </summary>
        public int Duration
        {
            get
            {
                return ComputeTotalDuration();
            }
        }

        public int StartDelay { get; set; }
        /// <summary>
        /// Read only when Start runs; assigning it during a run affects the next run.
        /// </summary>
        public Action<bool> OnAnimationEndAction { get; set; }
        public Action OnAnimationStartAction { get; set; }

        /** @brief Key : IAnimation currently running , Value : True if IAnimation has finished or was cancelled, false otherwise */
        readonly IDictionary<IAnimation, bool> animationEndStateDictionary = new Dictionary<IAnimation, bool>();

        /// <summary>
        /// Per-run snapshots of the public callbacks, nulled after they fire so each fires at most
        /// once per run.
        /// </summary>
        Action<bool> runningOnAnimationEndAction;
		Action runningOnAnimationStartAction;

        public void Cancel()
        {
            // Keys are copied first because cancelling an animation can run its end callback,
            // which writes to the dictionary and re-enters Cancel through
            // ProcessAnimationEndCallback.
            IList<IAnimation> currentAnimations = new List<IAnimation>(animationEndStateDictionary.Keys);

            foreach (IAnimation animation in currentAnimations)
            {
                // Copies already marked ended are not cancelled again, so their end callbacks are
                // not repeated.
                if(!animationEndStateDictionary[animation])
                {
                    animation.Cancel();
                }
            }
            // Everything is marked ended afterwards, so IsRunning returns false even if a
            // cancelled copy never reported back.
            foreach (IAnimation animation in currentAnimations)
            {
                animationEndStateDictionary[animation] = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// True while any copy of the current run is unfinished; with an empty dictionary (before
        /// the first Start or after Dispose) it returns false.
        /// </summary>
        public bool IsRunning()
		{
            foreach (bool animationIsFinished in animationEndStateDictionary.Values)
            {
                if(!animationIsFinished)
                {
                    return true;
                }
            }
            return false;
		}

        public void Start()
        {
            // Stops and forgets the previous run. Late callbacks from its copies are then ignored
            // by ProcessAnimationEndCallback's ContainsKey check.
            Cancel();
            animationEndStateDictionary.Clear();

            // Snapshots the set's callbacks so they can be nulled after firing without clearing
            // the public properties.
            runningOnAnimationStartAction = OnAnimationStartAction;
            runningOnAnimationEndAction = OnAnimationEndAction;

            IList<IAnimation> standardAnimations;
            IList<IPresetAnimation> chainedAnimations;
            OptimizeAnimatables(this, out standardAnimations, out chainedAnimations);

            // Chained links are registered too, even though they start later, so IsRunning stays
            // true in the gap between one link ending and the next one finishing.
            List<IAnimation> animationsToStart = new List<IAnimation>();
            animationsToStart.AddRange(standardAnimations);
            animationsToStart.AddRange(chainedAnimations);
            foreach (IAnimation animation in animationsToStart)
            {
                // The copy's existing callback runs first, then the set's bookkeeping. For a chain
                // link the existing end callback starts the next link, so when link A ends
                // normally, link B is already running while A is marked ended and B's entry is
                // still false, and the set does not report its end.
                Action currentOnAnimationStartAction = animation.OnAnimationStartAction;
                animation.OnAnimationStartAction = () =>
                {
                    currentOnAnimationStartAction?.Invoke();
                    ProcessAnimationStartCallback();
                };

                Action<bool> currentOnAnimationEndAction = animation.OnAnimationEndAction;
                animation.OnAnimationEndAction = (bool wasCanceled) =>
                {
                    currentOnAnimationEndAction?.Invoke(wasCanceled);
                    ProcessAnimationEndCallback(animation, wasCanceled);
                };

                // Every copy is marked unfinished before any is started, so a copy that ends at
                // once cannot make the whole set look finished early.
                animationEndStateDictionary.Add(animation, false);
            }

            // Chained copies are not started here; each one starts from its predecessor's end
            // callback.
            foreach (IAnimation animation in standardAnimations)
            {
                animation.Start();
            }
        }

        /// <summary>
        /// Cancels the run, disposes the run's copies, drops all callbacks, then disposes the
        /// listed children and empties the list.
        /// </summary>
        protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
                Cancel();
                ClearAnimationEndStateDictionary();

				runningOnAnimationStartAction = null;
				runningOnAnimationEndAction = null;

				OnAnimationStartAction = null;
				OnAnimationEndAction = null;

				ClearAnimatable();
			}
		}

		#region AnimationSet explicit interface implementation

		/// <summary>
		/// The setter is ignored because the set's duration is always derived from its children.
		/// </summary>
		int IAnimatable.Duration
		{
			get { return Duration; }
			set { }
		}

		#endregion

        #region Animatable merging

        private void ApplyAlphaAnimationToMultiAnimation(IAlphaAnimation alphaAnimation, IMultiAnimation multiAnimation)
		{
            multiAnimation.ToAlpha = alphaAnimation.ToAlpha;
		}

		/// <summary>
		/// Runs after the transform is copied. In a merge, duration and interpolator already match
		/// (see ArePresetAnimationsCompatible), while the delay and callbacks from the second call
		/// replace those from the first.
		/// </summary>
		private void ApplyCommonAnimationToMultiAnimation(IAnimation animation, IMultiAnimation multiAnimation)
		{
            multiAnimation.StartDelay = animation.StartDelay;
            multiAnimation.Duration = animation.Duration;
            multiAnimation.Interpolator = animation.Interpolator;
            multiAnimation.OnAnimationStartAction = animation.OnAnimationStartAction;
            multiAnimation.OnAnimationEndAction = animation.OnAnimationEndAction;
		}


		private void ApplyPresetAnimationTranformToMultiAnimation(IPresetAnimation presetAnimation, IMultiAnimation multiAnimation)
		{
            // IMultiAnimation is checked first: it is accepted wherever IAlphaAnimation and the
            // other single-transform interfaces are expected, so the later checks would match it
            // as alpha only. Its Is*Used flags instead copy every transform it really uses. A
            // preset matching none of these types copies nothing.
            IMultiAnimation multiAnim = presetAnimation as IMultiAnimation;
            if (multiAnim != null)
            {
                if (multiAnim.IsAlphaUsed)
                {
                    ApplyAlphaAnimationToMultiAnimation(multiAnim, multiAnimation);
                }
                if (multiAnim.IsTranslateUsed)
                {
                    ApplyTranslateAnimationToMultiAnimation(multiAnim, multiAnimation);
                }
                if (multiAnim.IsScaleUsed)
                {
                    ApplyScaleAnimationToMultiAnimation(multiAnim, multiAnimation);
                }
                if (multiAnim.IsRotateUsed)
                {
                    ApplyRotateAnimationToMultiAnimation(multiAnim, multiAnimation);
                }
                ApplyCommonAnimationToMultiAnimation(multiAnim, multiAnimation);
                return;
            }

            IAlphaAnimation alphaAnimation = presetAnimation as IAlphaAnimation;
            if (alphaAnimation != null)
            {
                ApplyAlphaAnimationToMultiAnimation(alphaAnimation, multiAnimation);
                ApplyCommonAnimationToMultiAnimation(alphaAnimation, multiAnimation);
                return;
            }

            ITranslateAnimation translateAnimation = presetAnimation as ITranslateAnimation;
            if (translateAnimation != null)
            {
                ApplyTranslateAnimationToMultiAnimation(translateAnimation, multiAnimation);
                ApplyCommonAnimationToMultiAnimation(translateAnimation, multiAnimation);
                return;
            }

            IScaleAnimation scaleAnimation = presetAnimation as IScaleAnimation;
            if (scaleAnimation != null)
            {
                ApplyScaleAnimationToMultiAnimation(scaleAnimation, multiAnimation);
                ApplyCommonAnimationToMultiAnimation(scaleAnimation, multiAnimation);
                return;
            }

            IRotateAnimation rotateAnimation = presetAnimation as IRotateAnimation;
            if (rotateAnimation != null)
            {
                ApplyRotateAnimationToMultiAnimation(rotateAnimation, multiAnimation);
                ApplyCommonAnimationToMultiAnimation(rotateAnimation, multiAnimation);
                return;
			}
		}

		private void ApplyRotateAnimationToMultiAnimation(IRotateAnimation rotateAnimation, IMultiAnimation multiAnimation)
		{
			// Maps each strategy to the MultiAnimation call with the matching values; any other
			// strategy throws NotImplementedException. The scale and translate methods below
			// follow the same pattern.
			switch(rotateAnimation.RotateStrategy)
			{
				case RotateStrategy.By:
					multiAnimation.RotateBy(rotateAnimation.ByRotationDelta);
					break;
				case RotateStrategy.To:
					multiAnimation.RotateTo(rotateAnimation.ToRotationDelta);
					break;
				case RotateStrategy.FromTo:
					multiAnimation.RotateFromTo(rotateAnimation.FromRotationDelta, rotateAnimation.ToRotationDelta);
					break;
				default:
					throw new NotImplementedException("Rotate Strategy" + rotateAnimation.RotateStrategy + " is not implemented in AnimationSet.ApplyRotateAnimationToMultiAnimation");
			}
		}

		private void ApplyScaleAnimationToMultiAnimation(IScaleAnimation scaleAnimation, IMultiAnimation multiAnimation)
		{
			switch (scaleAnimation.ScaleStrategy)
			{
				case ScaleStrategy.By:
					multiAnimation.ScaleBy(scaleAnimation.ByScaleX, scaleAnimation.ByScaleY);
					break;
				case ScaleStrategy.To:
					multiAnimation.ScaleTo(scaleAnimation.ToScaleX, scaleAnimation.ToScaleY);
					break;
				case ScaleStrategy.FromTo:
					multiAnimation.ScaleFromTo(scaleAnimation.FromScaleX, scaleAnimation.ToScaleX, scaleAnimation.FromScaleY, scaleAnimation.ToScaleY);
					break;
				default:
					throw new NotImplementedException("Scale Strategy" + scaleAnimation.ScaleStrategy + " is not implemented in AnimationSet.ApplyScaleAnimationToMultiAnimation");
			}
		}

		private void ApplyTranslateAnimationToMultiAnimation(ITranslateAnimation translateAnimation, IMultiAnimation multiAnimation)
		{
			switch(translateAnimation.TranslateStrategy)
			{
				case TranslateStrategy.By:
					multiAnimation.TranslateBy(translateAnimation.ByXDelta, translateAnimation.ByYDelta);
					break;
				case TranslateStrategy.To:
					multiAnimation.TranslateTo(translateAnimation.ToXDelta, translateAnimation.ToYDelta);
					break;
				case TranslateStrategy.FromTo:
                    multiAnimation.TranslateFromTo(translateAnimation.FromXDelta, translateAnimation.ToXDelta, translateAnimation.FromYDelta, translateAnimation.ToYDelta);
					break;
                // Positions are given as ratios relative to reference views rather than as
                // absolute deltas.
                case TranslateStrategy.RelativeFromRelativeTo:
                    multiAnimation.TranslateFromToRelativeView(translateAnimation.FromXView, translateAnimation.FromXDeltaRatio, translateAnimation.ToXView, translateAnimation.ToXDeltaRatio, translateAnimation.FromYView, translateAnimation.FromYDeltaRatio, translateAnimation.ToYView, translateAnimation.ToYDeltaRatio);
                    break;
				default:
					throw new NotImplementedException("Translate strategy " + translateAnimation.TranslateStrategy + " is not implemented in AnimationSet.ApplyPresetAnimationTranformToMultiAnimation");
			}
		}

		private bool ArePresetAnimationsCompatible(IPresetAnimation presetAnim1, IPresetAnimation presetAnim2)
		{
            // Two presets can be merged only if they target the same element with the same
            // duration and interpolator and share no transform. For example, an alpha and a
            // translate of 200 ms with equal easing merge, while two translates never do.
            TransformsInfo transformInfo1 = GetTransformsUsed(presetAnim1);
            TransformsInfo transformInfo2 = GetTransformsUsed(presetAnim2);

			return presetAnim1.UIElement == presetAnim2.UIElement
                && presetAnim1.Duration == presetAnim2.Duration
                && presetAnim1.Interpolator == presetAnim2.Interpolator
                //Look if the 2 PresetAnimations are not using the same Transform
                && !(transformInfo1.IsUsingAlpha && transformInfo2.IsUsingAlpha)
                && !(transformInfo1.IsUsingTranslate && transformInfo2.IsUsingTranslate)
                && !(transformInfo1.IsUsingScale && transformInfo2.IsUsingScale)
                && !(transformInfo1.IsUsingRotate && transformInfo2.IsUsingRotate);
		}

		private void ClearAnimatable()
		{   
            // Disposes the listed children themselves, not the run's copies, which
            // ClearAnimationEndStateDictionary disposes.
            foreach (IAnimatable animatable in this)
            {
                animatable.Dispose();
            }
            Clear();
        }

        private void ClearAnimationEndStateDictionary()
        {
            foreach (IAnimation currentAnimation in animationEndStateDictionary.Keys)
            {
                currentAnimation.Dispose();
            }
            animationEndStateDictionary.Clear();
        }

        /**
         * @brief When used with a list of chained animations, Duration is the highest
         * sum of StartDelay and Duration among these animations.
         **/
        private int ComputeTotalDuration()
		{
            // Example: children with (StartDelay 100, Duration 200) and (StartDelay 0, Duration
            // 250) give max(300, 250) = 300. An empty set gives 0. Nested sets contribute their
            // own computed Duration plus their StartDelay.
            int maxDuration = 0;
            foreach (var animable in this)
            {
                int endTime = animable.StartDelay + animable.Duration;
                if (endTime > maxDuration)
                {
                    maxDuration = endTime;
                }
            }
            return maxDuration;
		}

        /**
         * @brief Create a shallow copy of each presetAnimation, each copy being
         * started when the previous one ends. duration is set to the
         * sum of the chained presetAnimations' Durations.
         */
        IList<IPresetAnimation> CreateChainedPresetAnimation(IList<IPresetAnimation> presetAnimations, out int duration)
        {
            // The list must hold at least one preset, since index 0 is read unguarded. Example: [X
            // delay 50 duration 100, Y duration 200] gives duration 300. X's copy keeps delay 50
            // until the caller overwrites it, and Y's copy starts when X ends uncancelled.
            var chainedAnimations = new List<IPresetAnimation>();
            chainedAnimations.Add((IPresetAnimation)presetAnimations[0].GetShallowCopy());
            duration = chainedAnimations[0].Duration;

            IPresetAnimation lastCreatedChainedAnim = chainedAnimations[0];
            for (int i = 1; i < presetAnimations.Count; i++)
            {
                var nextPresetAnimation = (IPresetAnimation)presetAnimations[i].GetShallowCopy();
                // Later links get no delay of their own, so each starts as soon as its predecessor
                // ends.
                nextPresetAnimation.StartDelay = 0;
                duration += nextPresetAnimation.Duration;
                // The predecessor's existing end callback is kept and runs before the next link is
                // started; a cancelled end stops the chain there.
                Action<bool> currentOnAnimationEndAction = lastCreatedChainedAnim.OnAnimationEndAction;
                lastCreatedChainedAnim.OnAnimationEndAction = (bool wasCanceled) =>
                {
                    currentOnAnimationEndAction?.Invoke(wasCanceled);
                    if (!wasCanceled)
                    {
                        nextPresetAnimation.Start();
                    }
                };

                lastCreatedChainedAnim = nextPresetAnimation;
                chainedAnimations.Add(nextPresetAnimation);
            }
            return chainedAnimations;
        }

		/// <summary>
		/// For a MultiAnimation the transforms come from its flags. For any other preset they come
		/// from the interfaces it implements, so a type implementing several reports several
		/// transforms.
		/// </summary>
		private TransformsInfo GetTransformsUsed(IPresetAnimation presetAnimation)
		{
            IMultiAnimation multiAnimation = presetAnimation as IMultiAnimation;

            TransformsInfo transformInfo = new TransformsInfo();
            if (multiAnimation != null)
            {
                transformInfo.IsUsingAlpha = multiAnimation.IsAlphaUsed;
                transformInfo.IsUsingTranslate = multiAnimation.IsTranslateUsed;
                transformInfo.IsUsingScale = multiAnimation.IsScaleUsed;
                transformInfo.IsUsingRotate = multiAnimation.IsRotateUsed;
            }
            else
            {
                transformInfo.IsUsingAlpha = presetAnimation is IAlphaAnimation;
                transformInfo.IsUsingTranslate = presetAnimation is ITranslateAnimation;
                transformInfo.IsUsingScale = presetAnimation is IScaleAnimation;
                transformInfo.IsUsingRotate = presetAnimation is IRotateAnimation;
            }

            return transformInfo;
		}

		private IMultiAnimation MergePresetAnimations(IPresetAnimation firstPresetAnimation, IPresetAnimation secondPresetAnimation)
		{
            // A new MultiAnimation is built on the first preset's element, so neither input is
            // modified; the transforms from both presets are applied to it in order.
            var multiAnimation = new MultiAnimation(firstPresetAnimation.UIElement);
            ApplyPresetAnimationTranformToMultiAnimation(firstPresetAnimation, multiAnimation);
            ApplyPresetAnimationTranformToMultiAnimation(secondPresetAnimation, multiAnimation);
            return multiAnimation;
		}

        /**
         * @brief Optimize the list of animatable in the AnimationSet before playing it.
         * 
         * @param animatableList [IN] the list of animatable to optimize.
         * @param standardAnimations [OUT] the list of animations to start directly.
         * @param chainedAnimations [OUT] the list of preset animations started when a previous animation ends.
         */
        void OptimizeAnimatables(IList<IAnimatable> animatableList, out IList<IAnimation> standardAnimations, out IList<IPresetAnimation> chainedAnimations)
        {
            // standardAnimations receives the plain animation copies from SortAnimatables plus the
            // head of each element's first chain; chainedAnimations receives every other link.
            standardAnimations = new List<IAnimation>();
            chainedAnimations = new List<IPresetAnimation>();

            // The KEY is the targeted UIElement
            // The Value is shortDictionnary which KEY is the start time and the VALUE is the list of preset animations starting at that time
            var unifiedAnimations = new Dictionary<IUIElement, SortedDictionary<int, IList<IPresetAnimation>>>();
            // Starts at offset 0 so the bucket keys are times measured from this root set.
            SortAnimatables(animatableList, 0, standardAnimations, unifiedAnimations);

            // Elements are handled independently; only presets on the same element are chained
            // together.
            foreach (var shortDictionnary in unifiedAnimations.Values)
            {
                IPresetAnimation lastAddedAnimation = null;
                int previousAnimationEndTime = 0;
                // SortedDictionary enumerates keys in ascending order, so the buckets come in
                // start-time order.
                foreach (var timeAnimationPair in shortDictionnary)
                {
                    int currentAnimationStartTime = timeAnimationPair.Key;
                    IList<IPresetAnimation> presetAnimationList = timeAnimationPair.Value;
                    if (lastAddedAnimation == null)
                    {
                        // The first bucket's head is started directly with its absolute start time
                        // as its delay.
                        int duration = 0;
                        var chainedPresetAnimations = CreateChainedPresetAnimation(presetAnimationList, out duration);
                        previousAnimationEndTime = currentAnimationStartTime + duration;
                        lastAddedAnimation = chainedPresetAnimations[chainedPresetAnimations.Count - 1];
                        chainedPresetAnimations[0].StartDelay = currentAnimationStartTime;
                        standardAnimations.Add(chainedPresetAnimations[0]);

                        for (int i = 1; i < chainedPresetAnimations.Count; i++)
                        {
                            chainedAnimations.Add(chainedPresetAnimations[i]);
                        }

                    }
                    else if (currentAnimationStartTime >= previousAnimationEndTime)
                    {
                        // A later bucket is chained only if it starts at or after the end of the
                        // previous chain. Example: a bucket at 0 lasting 100, then a bucket at 300
                        // lasting 50, gives previousAnimationEndTime 100, so the second head gets
                        // delay 200 and the new end time is 350.
                        int childStartDelay = currentAnimationStartTime - previousAnimationEndTime;
                        int duration = 0;
                        var chainedPresetAnimations = CreateChainedPresetAnimation(presetAnimationList, out duration);
                        previousAnimationEndTime = currentAnimationStartTime + duration;
                        chainedPresetAnimations[0].StartDelay = childStartDelay;
                        // The new head starts from the previous chain's last link's uncancelled
                        // end and then waits out its own delay, keeping that link's earlier
                        // callback.
                        Action<bool> currentOnAnimationEndAction = lastAddedAnimation.OnAnimationEndAction;
                        lastAddedAnimation.OnAnimationEndAction = (bool wasCanceled) =>
                        {
                            currentOnAnimationEndAction?.Invoke(wasCanceled);
                            if (!wasCanceled)
                            {
                                chainedPresetAnimations[0].Start();
                            }
                        };

                        lastAddedAnimation = chainedPresetAnimations[chainedPresetAnimations.Count - 1];

                        // Unlike the first bucket, the head is also added to the chained list,
                        // because it is started by a callback rather than directly.
                        for (int i = 0; i < chainedPresetAnimations.Count; i++)
                        {
                            chainedAnimations.Add(chainedPresetAnimations[i]);
                        }
                    }
                }
            }
        }

        void ProcessAnimationEndCallback(IAnimation animation, bool wasCanceled)
        {
            // The guard ignores callbacks from copies of an earlier run that were removed by
            // Start.
            if (animationEndStateDictionary.ContainsKey(animation))
            {
                // Update the dictionary used to manage the completion of child animations
                animationEndStateDictionary[animation] = true;
            }
            // One cancelled copy ends the whole set. Cancel marks every copy ended, so the check
            // below then reports the set's end with wasCanceled true.
            if (wasCanceled)
            {
                // Cancel all running animations if one was terminated prematurely
                Cancel();
            }
            // Example with two copies: the first ending normally leaves the second false, so
            // nothing fires; the second ending fires the set's end with false. Nulling the
            // callback keeps re-entrant calls from Cancel from firing it again.
            if (!IsRunning())
            {
                // The animation set has entierly completed
                runningOnAnimationEndAction?.Invoke(wasCanceled);
                runningOnAnimationEndAction = null;
            }
        }

        void ProcessAnimationStartCallback()
        {
            // The first child to start fires the set's start callback; nulling it stops later
            // child starts from firing it again.
            runningOnAnimationStartAction?.Invoke();
            runningOnAnimationStartAction = null;
        }

		/**
		 * @brief Iterate through the animation set recursively (while traversing nested sets) 
		 * sort the animations into two lists :
		 * 
		 * - Standard animations : all standard animations maintain their StartDelay inside their animation set container.
		 * 
		 * - Preset animations : preset animations are first sorted by UI element targeted and then by start time.
		 * The StartDelay is then modified to take into account all nested animation sets. Preset animation are guaranted 
		 * to have a unique StartDelay per UI element targeted.
		 **/
        void SortAnimatables(IList<IAnimatable> animatableList, int startTimeOffset, IList<IAnimation> nonPresetAnimations, IDictionary<IUIElement, SortedDictionary<int, IList<IPresetAnimation>>> presetAnimationsDictionary)
        {
            // Presets of this level are collected first and bucketed after the loop, so presets
            // from nested sets reach a shared bucket before this level's presets.
            var presetAnimations = new List<IPresetAnimation>();

            foreach (IAnimatable animatable in animatableList)
            {
                // Null entries are skipped.
                if (animatable != null)
                {
                    IAnimationSet animationSet = animatable as IAnimationSet;
                    if (animationSet != null)
                    {
                        // Nested sets add their own StartDelay to the offset. Example: a preset
                        // with delay 50 inside a set with delay 100 inside the root gets key 150.
                        SortAnimatables(animationSet, startTimeOffset + animationSet.StartDelay, nonPresetAnimations, presetAnimationsDictionary);
                    }
                    else
                    {
                        IPresetAnimation presetAnimation = animatable as IPresetAnimation;
                        if (presetAnimation != null)
                        {
                            presetAnimations.Add(presetAnimation);
                        }
                        else
                        {
                            IAnimation animation = animatable as IAnimation;
                            if (animation != null)
                            {
                                // Plain animations are copied, so Start wraps the callbacks of the
                                // copy and not of the listed object.
                                nonPresetAnimations.Add(animation.GetShallowCopy());
                            }
                            else
                            {
                                // Any animatable that is neither a set, a preset nor an IAnimation
                                // throws.
                                throw new NotImplementedException(animatable.GetType() + " type of animatable hasn't been implemented in AnimationSet.SortAnimatables method");
                            }
                        }
                    }
                }
            }

            foreach (IPresetAnimation presetAnimation in presetAnimations)
            {
                SortedDictionary<int, IList<IPresetAnimation>> presetAnimationsPerTime;
                if (!presetAnimationsDictionary.TryGetValue(presetAnimation.UIElement, out presetAnimationsPerTime))
                {
                    presetAnimationsPerTime = new SortedDictionary<int, IList<IPresetAnimation>>();
                    presetAnimationsDictionary.Add(presetAnimation.UIElement, presetAnimationsPerTime);
                }

                // Absolute start time from the root set; it is the key for the element's bucket.
                int presetAnimationStartTimeFromRootSet = startTimeOffset + presetAnimation.StartDelay;

                if (presetAnimationsPerTime.ContainsKey(presetAnimationStartTimeFromRootSet))
                {
                    var presetAnimationList = presetAnimationsPerTime[presetAnimationStartTimeFromRootSet];
                    int firstSimiliarPresetIndex = -1;
                    // Finds the first preset with a positive duration in the bucket; zero-duration
                    // presets are never merged or replaced.
                    for (int i = 0; i < presetAnimationList.Count; i++)
                    {
                        if (presetAnimationList[i].Duration > 0)
                        {
                            firstSimiliarPresetIndex = i;
                            break;
                        }
                    }

                    // A zero-duration newcomer, or a bucket with no positive-duration preset,
                    // falls through to a plain append, so the bucket plays as a chain in list
                    // order.
                    if (firstSimiliarPresetIndex != -1
                        && presetAnimation.Duration != 0)
                    {
                        // If the similar preset animations are compatible,
                        // merge them into a low level tranform animation (MultiAnimation)
                        if (ArePresetAnimationsCompatible(presetAnimationList[firstSimiliarPresetIndex], presetAnimation))
                        {
                            // The merged MultiAnimation takes the old preset's index, keeping its
                            // place in the chain order. Example: an alpha already at key 150 plus
                            // a compatible translate at 150 become one MultiAnimation doing both.
                            var mergedPresetAnimations = MergePresetAnimations(presetAnimationList[firstSimiliarPresetIndex], presetAnimation);
                            presetAnimationsPerTime[presetAnimationStartTimeFromRootSet].RemoveAt(firstSimiliarPresetIndex);
                            presetAnimationsPerTime[presetAnimationStartTimeFromRootSet].Insert(firstSimiliarPresetIndex, mergedPresetAnimations);
                        }
                        else
                        {
                            // On incompatibility the earlier preset is removed and the newcomer is
                            // appended at the end of the list rather than at the old index, and a
                            // warning is logged.
                            var droppedAnimation = presetAnimationsPerTime[presetAnimationStartTimeFromRootSet][firstSimiliarPresetIndex];
                            //Drop the first animation to play the animation that often corresponds to the latest user action.
                            presetAnimationsPerTime[presetAnimationStartTimeFromRootSet].RemoveAt(firstSimiliarPresetIndex);
                            presetAnimationsPerTime[presetAnimationStartTimeFromRootSet].Add(presetAnimation);
                            Logs.Warning("An animation (" + droppedAnimation.GetType() + ") was dropped because it's a UI transform is running at the same time as another incompatible UI transform. " +
                                    "Reasons for incompatibility can be : 1- The two UI transforms are running at the same time but don't have the same duration. " +
                                    "2- The 2 UI transforms don't have the same interpolator. " +
                                    "3- The two UI transforms are of the same type ex: 2 translations", "cyrodor_ui_animations");
                        }
                    }
                    else
                    {
                        presetAnimationsPerTime[presetAnimationStartTimeFromRootSet].Add(presetAnimation);
                    }
                }
                else
                {
                    // The first preset at this time for this element opens a new bucket.
                    var presetAnimationList = new List<IPresetAnimation> { presetAnimation };
                    presetAnimationsPerTime.Add(presetAnimationStartTimeFromRootSet, presetAnimationList);
                }
            }
        }

        /** @brief Used to describe UI 'Transform' used by a PresetAnimation */
        private struct TransformsInfo
        {
            public bool IsUsingAlpha { get; set; }
            public bool IsUsingRotate { get; set; }
            public bool IsUsingScale { get; set; }
            public bool IsUsingTranslate { get; set; }
        }

        #endregion
    }
}
