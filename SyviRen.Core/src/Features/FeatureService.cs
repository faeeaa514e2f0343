/*
 * Answers whether a feature is enabled by combining the account's feature list with an optional
 * override list set through ForceFeatures. FeaturesChanged fires both when the overrides are
 * replaced and when the account reports a change to its Features property, so listeners can query
 * HasFeature again.
 */
using SyviRen.Core.Accounts;
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SyviRen.Core.Features
{
    public class FeatureService : IFeatureService
    {
        public event Action FeaturesChanged = () => { };

        public FeatureService(IAccount account)
        {
            this.account = account ?? throw new ArgumentNullException(nameof(account));
            this.account.PropertyChanged += AccountOnPropertyChanged;
        }

        /// <summary>
        /// Looked up from the ServiceLocator on every access rather than cached.
        /// </summary>
        public static IFeatureService Service
        {
            get
            {
                return ServiceLocator.GetService<IFeatureService>();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Replaces the whole override list and keeps the caller's list instance. Passing null or
        /// an empty list makes HasFeature rely on the account alone.
        /// </summary>
        public void ForceFeatures(List<ForceFeature> features)
        {
            forceFeatures = features;
            FeaturesChanged();
        }

        public bool HasFeature(Communication.Galaxie.Feature feature)
        {
            // Only the first override entry for the feature counts. ForceON and ForceOFF override
            // the account, while Default or any other state falls back to account.Features.
            if (forceFeatures != null && forceFeatures.Count > 0)
            {
                foreach (ForceFeature f in forceFeatures)
                {
                    if (f.Feature == feature)
                    {
                        switch (f.FeatureState)
                        {
                            case FeatureState.ForceON:
                                return true;
                            case FeatureState.ForceOFF:
                                return false;
                            case FeatureState.Default:
                                return account.Features.Contains(feature);
                        }
                        break;
                    }
                }
            }

            return account.Features.Contains(feature);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        private void AccountOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other account property changes are ignored.
            if (e.PropertyName.Equals(nameof(account.Features)))
            {
                FeaturesChanged();
            }
        }

        private readonly IAccount account;
        private List<ForceFeature> forceFeatures;
    }
}
