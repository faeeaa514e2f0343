/*
 * Data holders for forcing a feature: ForceFeature pairs a feature with a state that starts at
 * Default, and ForceFeatureInfo adds the server value, a description and a change callback.
 */
using System;
using Communication.Galaxie;

namespace SyviRen.Core.Features
{
    public class ForceFeature
    {
        public Communication.Galaxie.Feature Feature { get; set; }
        public FeatureState FeatureState { get; set; } = FeatureState.Default;
    }

    public class ForceFeatureInfo
    {
        public ForceFeature ForceFeature { get; set; }

        public bool ServerValue { get; set; }

        public string FeatureDescription { get; set; }

        public Action<FeatureState> OnChangeAction { get; set; }
    }
}
