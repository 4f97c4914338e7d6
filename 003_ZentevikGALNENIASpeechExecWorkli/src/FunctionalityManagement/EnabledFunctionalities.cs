/*
 * Keeps registered functions on stacked levels. Each level holds its own dictionary and a link to
 * the level it was created from, and every lookup walks down that chain before checking its own
 * entries. Registration goes through add, which ignores an ID that this level or any level below
 * already knows and raises FunctionalityAdded only for a new entry. Removal only touches this
 * level's own dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// One level of the functionality store. A level sees its own functions and those of the levels
    /// it was created from; a function already registered on a level below, or on this one, keeps its
    /// first registration.
    /// </summary>
    internal class EnabledFunctionalities
    {
        internal event DelFunctionalityAdded FunctionalityAdded;
        internal event DelFunctionalityRemoved FunctionalityRemoved;

        /// <summary>
        /// Null on the base level; levels are chained only through
        /// createNextLevelFunctionalitiesObject.
        /// </summary>
        private readonly EnabledFunctionalities m_previousLevel;
        private readonly Dictionary<FunctionalityID, Functionality> m_functionalities = new Dictionary<FunctionalityID, Functionality>();

        internal EnabledFunctionalities() : this(null)
        {
        }

        private EnabledFunctionalities(EnabledFunctionalities previousLevel)
        {
            m_previousLevel = previousLevel;
        }

        internal EnabledFunctionalities createNextLevelFunctionalitiesObject()
        {
            return new EnabledFunctionalities(this);
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, DelVoidFunctionality handler)
        {
            add(new Functionality(funcID, bEnabled, true, handler));
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, DelAudioFunctionality handler)
        {
            add(new Functionality(funcID, bEnabled, true, handler));
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, DelAdaptivePBFunctionality handler)
        {
            add(new Functionality(funcID, bEnabled, true, handler));
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, bool bEnablingAllowed, DelVoidFunctionality handler)
        {
            add(new Functionality(funcID, bEnabled, bEnablingAllowed, handler));
        }

        private void add(Functionality func)
        {
            // No event is raised for a dropped duplicate.
            if (getFunctionality(func.FuncID) != null)
                return;

            m_functionalities.Add(func.FuncID, func);
            FunctionalityAdded?.Invoke(func.FuncID);
        }

        internal void removeFunctionality(FunctionalityID funcID)
        {
            // Only this level's entry is removed; an entry with the same ID on a level below stays
            // visible through getFunctionality.
            if (m_functionalities.Remove(funcID))
                FunctionalityRemoved?.Invoke(funcID);
        }

        internal Functionality getFunctionality(FunctionalityID funcID)
        {
            // The level below is asked first, so its entry wins over one with the same ID on this
            // level.
            Functionality func = m_previousLevel?.getFunctionality(funcID);
            if (func == null)
                m_functionalities.TryGetValue(funcID, out func);
            return func;
        }

        internal bool isFunctionalityEnabled(FunctionalityID funcID)
        {
            Functionality func = getFunctionality(funcID);
            return func != null && func.Enabled;
        }

        internal void setFunctionalityEnabledState(FunctionalityID funcID, bool bNewEnabledState)
        {
            Functionality func = getFunctionality(funcID);
            if (func != null)
                func.Enabled = bNewEnabledState && func.EnablingAllowed;
        }

        /// <summary>
        /// Every function this level sees, those of the levels below first.
        /// </summary>
        internal IEnumerable<Functionality> AllFunctionalty
        {
            get
            {
                IEnumerable<Functionality> below = m_previousLevel?.AllFunctionalty ?? Enumerable.Empty<Functionality>();
                // ToList returns a snapshot, so later changes to the dictionaries do not show in a
                // list already obtained.
                return below.Concat(m_functionalities.Values).ToList();
            }
        }
    }
}
