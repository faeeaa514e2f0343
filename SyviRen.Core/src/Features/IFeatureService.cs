/*
 * Declares feature checks. HasFeature answers per Feature, ForceFeatures overrides features from a
 * list, and FeaturesChanged signals a change. FeatureState lists the default and the two forced
 * states.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;

namespace SyviRen.Core.Features
{
    public enum FeatureState
    {
        Default,
        ForceON,
        ForceOFF
    }

    public interface IFeatureService
    {
        event Action FeaturesChanged;

        void ForceFeatures(List<ForceFeature> features);

        bool HasFeature(Feature feature);
    }
}
