/*
 * Enables or disables groups of controls from the state of a check box or radio button. Adding a
 * watch hooks that control's CheckedChanged and applies its current state at once. Each later
 * change sets Enabled on every control paired with the sender to its Checked value. Dispose
 * unhooks each watched control and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Keeps controls enabled only while the check box or radio button they depend on is checked.
    /// Dispose stops the watching.
    /// </summary>
    public partial class ControlAccessHelper : IDisposable
    {
        /// <summary>
        /// One check control may appear in several pairs; every pair of the sender is applied on
        /// each change.
        /// </summary>
        private readonly List<KeyValuePair<Control, Control[]>> m_checkWatches = new List<KeyValuePair<Control, Control[]>>();

        public void AddCheckWatch(Control checkControl, Control dependentControl)
        {
            AddCheckWatch(checkControl, new[] { dependentControl });
        }

        public void AddCheckWatch(Control checkControl, Control[] dependentControls)
        {
            m_checkWatches.Add(new KeyValuePair<Control, Control[]>(checkControl, dependentControls));
            // The handler is removed before it is added, so a control watched by two calls still
            // runs the handler once per change.
            SetCheckedChangedHandler(checkControl, true);
            // Applies the current state at once, so dependents of an unchecked box start disabled
            // without waiting for a change.
            checkControl_CheckedChanged(checkControl, EventArgs.Empty);
        }

        public void Dispose()
        {
            // Distinct unhooks a control that has several pairs only once.
            foreach (Control checkControl in m_checkWatches.Select(watch => watch.Key).Distinct())
            {
                SetCheckedChangedHandler(checkControl, false);
            }
            m_checkWatches.Clear();
        }

        /// <summary>
        /// Only CheckBox and RadioButton are hooked. Any other control stays in the list but never
        /// raises a change; its dependents keep the state set when it was added, which is disabled.
        /// </summary>
        private void SetCheckedChangedHandler(Control checkControl, bool add)
        {
            CheckBox checkBox = checkControl as CheckBox;
            RadioButton radioButton = checkControl as RadioButton;
            if (checkBox != null)
            {
                checkBox.CheckedChanged -= checkControl_CheckedChanged;
                if (add)
                {
                    checkBox.CheckedChanged += checkControl_CheckedChanged;
                }
            }
            else if (radioButton != null)
            {
                radioButton.CheckedChanged -= checkControl_CheckedChanged;
                if (add)
                {
                    radioButton.CheckedChanged += checkControl_CheckedChanged;
                }
            }
        }

        private void checkControl_CheckedChanged(object sender, EventArgs e)
        {
            // A sender that is neither type counts as unchecked.
            bool isChecked = (sender as CheckBox)?.Checked ?? (sender as RadioButton)?.Checked ?? false;
            foreach (KeyValuePair<Control, Control[]> watch in m_checkWatches.Where(watch => watch.Key == sender))
            {
                foreach (Control dependentControl in watch.Value)
                {
                    dependentControl.Enabled = isChecked;
                }
            }
        }
    }
}
