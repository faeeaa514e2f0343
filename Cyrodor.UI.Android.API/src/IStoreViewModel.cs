/*
 * Creates, looks up and removes view models stored under string keys.
 */
using System;
using Cyrodor.UI.Core.API.ViewModel;

namespace Cyrodor.UI.Android.API
{
    public interface IStoreViewModel
    {
        Model CreateViewModel(String key, Type viewModelType);

        Model GetViewModel(String key);

        void RemoveViewModel(String key);
    }
}
