/*
 * Builds override groups from live objects, layers previously saved choices on top, and writes
 * edited groups to user preferences. GetDataOverride turns each entry of DataToBeOverriden into a
 * DataOverride and merges the stored JSON into it. SaveOverrideData first rebuilds that current
 * state to detect whether anything effective changed. It then writes the full set under one fixed
 * key and each group's enabled values under the group's own name. Later GetDataOverride calls
 * merge whatever SaveOverrideData stored under the fixed key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace SyviRen.Core.Override
{
    public class OverrideManager
    {
        private const string UserPreferenceKeyOverrdeDataDictionary = "Override_Data_Dictionary";

        private readonly IUserPreference userPreference;
        private readonly InstanceHolder instanceHolder = new InstanceHolder();

        public OverrideManager(IUserPreference userPreference)
        {
            this.userPreference = instanceHolder.Hold(userPreference);
        }

        /// <summary>
        /// Maps group name to source object and must be set before GetDataOverride. A null value
        /// yields an empty result.
        /// </summary>
        public ImmutableDictionary<string, object> DataToBeOverriden { get; set; }

        /// <summary>
        /// Builds new DataOverride objects on every call, so callers can edit them without touching
        /// the source objects or earlier results.
        /// </summary>
        public ImmutableDictionary<string, DataOverride> GetDataOverride()
        {
            var dataDictionaryBuilder = ImmutableDictionary.CreateBuilder<string, DataOverride>();
            if (DataToBeOverriden != null)
            {
                foreach (KeyValuePair<string, object> pair in DataToBeOverriden)
                {
                    DataOverride dataToBeOverride = DataOverride.From(pair.Value, pair.Key);
                    dataDictionaryBuilder.Add(dataToBeOverride.GroupName, dataToBeOverride);
                }
            }

            return ApplySavedOverride(dataDictionaryBuilder.ToImmutable());
        }

        private ImmutableDictionary<string, DataOverride> ApplySavedOverride(ImmutableDictionary<string, DataOverride> dataDictionary)
        {
            // Reads the whole saved set written by SaveOverrideData. If nothing was saved or the
            // text can't be read as groups, the null check or the catch leaves the live values as
            // they are.
            string json = userPreference.GetString(UserPreferenceKeyOverrdeDataDictionary, null);
            try
            {
                Dictionary<string, DataOverride> overrides = JsonConvert.DeserializeObject<Dictionary<string, DataOverride>>(json);
                if (overrides != null)
                {
                    foreach (KeyValuePair<string, DataOverride> model in dataDictionary)
                    {
                        if (overrides.TryGetValue(model.Key, out DataOverride modelOverride))
                        {
                            foreach (PropertyOverrideData modelProp in model.Value.Properties.Values)
                            {
                                // Only groups and properties present in both the live data and the
                                // saved data are merged. Saved entries with no live counterpart
                                // are dropped.
                                if (modelOverride.Properties.TryGetValue(modelProp.PropertyName, out PropertyOverrideData updatedProp))
                                {
                                    modelProp.Enabled = updatedProp.Enabled;
                                    // A saved non-empty value wins. An empty or null saved value
                                    // is taken only by an enabled string property, as "". For
                                    // example, a live Title of "abc" saved enabled with "" becomes
                                    // "", while a number property saved empty keeps its live text.
                                    if (string.IsNullOrEmpty(updatedProp.PropertyValue) == false)
                                    {
                                        modelProp.PropertyValue = updatedProp.PropertyValue;
                                    }
                                    else if (modelProp.IsString && modelProp.Enabled)
                                    {
                                        modelProp.PropertyValue = updatedProp.PropertyValue ?? "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Ignore
            }
            return dataDictionary;
        }

        public bool SaveOverrideData(IDictionary<string, DataOverride> dataDictionary)
        {
            // Compares against what is in effect before this save (live values plus stored
            // choices), so the result tells whether the new set changes anything.
            ImmutableDictionary<string, DataOverride> currentData = GetDataOverride();
            bool isDataDifferent = CheckIfDataIsDifferent(currentData, dataDictionary);

            string dictionaryString = JsonConvert.SerializeObject(dataDictionary);
            IUserPreferenceEditor editor = userPreference.Edit();
            editor.SetString(UserPreferenceKeyOverrdeDataDictionary, dictionaryString);
            // Each group is also stored under its GroupName as compact JSON of its enabled
            // properties, beside the full set under the fixed key. The single ApplyChanges call
            // commits both.
            foreach (DataOverride data in dataDictionary.Values)
            {
                string dataJsonString = JsonForOverrideGroup(data);

                //Add this data group to the preference editor
                editor.SetString(data.GroupName, dataJsonString);
            }

            editor.ApplyChanges();
            return isDataDifferent;
        }

        private static bool CheckIfDataIsDifferent(IDictionary<string, DataOverride> oldDictionary, IDictionary<string, DataOverride> newDictionary)
        {
            // Two nulls count as equal; one null counts as different.
            if (oldDictionary == null || newDictionary == null)
            {
                return oldDictionary != newDictionary;
            }

            //See if the current collection of override and the new collection of override have the same names
            if (!oldDictionary.Keys.OrderBy(name => name).SequenceEqual(newDictionary.Keys.OrderBy(name => name)))
            {
                return true;
            }

            // Once the key sets match, each new group is looked up by its GroupName. A group whose
            // name isn't an old key, or whose enabled data differs, makes the sets different.
            foreach (DataOverride dict in newDictionary.Values)
            {
                if (oldDictionary.TryGetValue(dict.GroupName, out DataOverride oldDataOverride))
                {
                    if (CheckIfEnabledDataIsDifferent(dict, oldDataOverride))
                    {
                        return true;
                    }
                    continue;
                }
                return true;
            }
            return false;
        }

        private static bool CheckIfEnabledDataIsDifferent(DataOverride oldOverride, DataOverride newOverride)
        {
            if (oldOverride == null || newOverride == null)
            {
                return oldOverride != newOverride;
            }

            //See if the current collection of override and the new collection of override have the same property names
            if (!oldOverride.Properties.Keys.OrderBy((name) => name).SequenceEqual(newOverride.Properties.Keys.OrderBy((name) => name)))
            {
                return true;
            }

            //Check if any of the data values have changed
            foreach (PropertyOverrideData newData in newOverride.Properties.Values)
            {
                PropertyOverrideData oldData = oldOverride.Properties.Values.FirstOrDefault((p) => newData.PropertyName == p.PropertyName);
                if (oldData != null)
                {
                    // Only enabled values are compared. A disabled property whose text went from
                    // "5" to "7" counts as unchanged, while toggling Enabled counts as a change.
                    if (oldData.Enabled != newData.Enabled || (newData.Enabled && newData.PropertyValue != oldData.PropertyValue))
                    {
                        return true;
                    }
                    continue;
                }
                if (newData.Enabled) { return true; }
            }
            return false;
        }

        private static ImmutableDictionary<string, DataOverride> DeepCopy(IReadOnlyDictionary<string, DataOverride> dictionaryToCopy)
        {
            ImmutableDictionary<string, DataOverride>.Builder builder = ImmutableDictionary.CreateBuilder<string, DataOverride>();
            foreach (DataOverride data in dictionaryToCopy.Values)
            {
                builder.Add(data.GroupName, data.CreateDeepCopy());
            }
            return builder.ToImmutable();
        }

        private static string JsonForOverrideGroup(DataOverride data)
        {
            JObject jObject = new JObject();
            foreach (PropertyOverrideData propOverride in data.Properties.Values)
            {
                // Disabled properties are left out entirely, so the stored group holds only active
                // overrides.
                if (!propOverride.Enabled) { continue; }

                // Strings are written as JSON strings. Other values are parsed as integers and
                // skipped when empty, so enabled Width "12" and Title "abc" give
                // {"Width":12,"Title":"abc"}.
                if (propOverride.IsString)
                {
                    jObject.Add(propOverride.PropertyName, propOverride.PropertyValue);
                }
                else
                {
                    string value = propOverride.PropertyValue;
                    if (!string.IsNullOrEmpty(value))
                    {
                        jObject.Add(propOverride.PropertyName, int.Parse(value));
                    }
                }
            }
            return jObject.ToString(Formatting.None);
        }
    }
}
