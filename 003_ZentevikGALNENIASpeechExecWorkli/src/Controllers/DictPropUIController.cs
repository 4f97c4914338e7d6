using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictPropUI;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The dictation properties dialog: PrepareDialogBox loads the dictations, ShowDialogBox shows
    /// the first one's properties for editing (the visible, allowed ones, in PropertiesOrder), and
    /// SaveDictationProperties writes the edits to every prepared dictation. CloseDialogBox is
    /// raised for OK and Cancel; a handler that sets Cancel keeps the dialog open.
    /// </summary>
    internal partial class DictPropUIController
    {
        private IDictationProperty[] m_dictations = new IDictationProperty[0];
        private Dictionary<string, object> m_edits = new Dictionary<string, object>();

        internal event DictPropDialogButtonPressedEventHandler CloseDialogBox;
        /// <summary>The user asked to choose which properties are shown and in what order.</summary>
        internal event EventHandler EditDictationPropertiesVisibilityAndOrder;

        internal enWorklistUserRoleEnum Role { get; set; }
        /// <summary>The only properties shown; null for all.</summary>
        internal string[] AllowedDictPropIDs { get; set; }
        internal string[] HiddenPropertyIDs { get; set; }
        /// <summary>The properties named here come first, in this order.</summary>
        internal string[] PropertiesOrder { get; set; }
        internal bool ShowAsLocked { get; set; }
        internal bool ShowAuthorAsLocked { get; set; }
        internal bool ShowMainDocument { get; private set; }
        /// <summary>False when the dictation's files are not on this computer: the document name cannot be changed.</summary>
        internal bool LocalFileAccess { get; private set; }
        internal string OKButtonCaption { get; set; }
        internal bool ShowWelcomeHelp { get; set; }
        internal bool DialogCanceled { get; private set; }

        /// <summary>The first prepared dictation with the values entered in the dialog (not saved).</summary>
        internal IDictationProperty EditedDictationProperty
        {
            get { return m_dictations.Length == 0 ? null : m_dictations[0]; }
        }

        internal void PrepareDialogBox(string[] arrDictFileSpecs, bool bShowMainDocument, bool bLocalFileAccess)
        {
            Trace.LogEnter("DictPropUIController", "PrepareDialogBox", "{0}, {1}", bShowMainDocument, bLocalFileAccess);
            m_dictations = arrDictFileSpecs.Select(f => DictContWrapper.getDictationPropertyObject(f)).Where(d => d != null).ToArray();
            m_edits = new Dictionary<string, object>();
            ShowMainDocument = bShowMainDocument;
            LocalFileAccess = bLocalFileAccess;
            HiddenPropertyIDs = null;
            PropertiesOrder = null;
            OKButtonCaption = null;
            DialogCanceled = true;
        }

        /// <summary>The properties the dialog shows, in order.</summary>
        internal IDictationPropertyInformation[] VisibleProperties
        {
            get
            {
                string[] hidden = HiddenPropertyIDs ?? new string[0];
                string[] order = PropertiesOrder ?? new string[0];
                return DictContWrapper.AllDictPropInfos
                    .Where(i => AllowedDictPropIDs == null || AllowedDictPropIDs.Contains(i.PropertyIdentifier, StringComparer.OrdinalIgnoreCase))
                    .Where(i => !hidden.Contains(i.PropertyIdentifier, StringComparer.OrdinalIgnoreCase))
                    .Where(i => ShowMainDocument || i.PropertyIdentifier != "MainDocumentFileName")
                    .Where(i => i.PropertyIdentifier != "AttachedDocuments")
                    .OrderBy(i => orderIndex(order, i))
                    .ToArray();
            }
        }

        /// <summary>The property's place in the stored order; those not in it come last.</summary>
        internal static int orderIndex(string[] order, IDictationPropertyInformation info)
        {
            int n = Array.FindIndex(order, o => string.Equals(o, info.PropertyIdentifier, StringComparison.OrdinalIgnoreCase));
            return n < 0 ? int.MaxValue : n;
        }

        /// <summary>Whether the user may change the property in the dialog.</summary>
        internal bool IsEditable(IDictationPropertyInformation info)
        {
            if (ShowAsLocked || !info.EditableByUser)
                return false;
            if (info.PropertyIdentifier == "Author")
                return !ShowAuthorAsLocked;
            if (info.PropertyIdentifier == "MainDocumentFileName")
                return LocalFileAccess;
            return true;
        }

        /// <summary>True when the property must be filled by the user's role.</summary>
        internal bool IsMandatory(IDictationPropertyInformation info)
        {
            return (Role == enWorklistUserRoleEnum.Author && info.RequiredByAuthor) ||
                (Role == enWorklistUserRoleEnum.Typist && info.RequiredByTranscriptionist);
        }

        internal void ShowDialogBox(IWin32Window owner, bool bTopMost)
        {
            Trace.LogEnter("DictPropUIController", "ShowDialogBox", "{0}", bTopMost);
            DialogCanceled = true;
            if (m_dictations.Length == 0)
                return;
            using (FrmDictProperties frm = new FrmDictProperties(this, m_dictations[0]))
            {
                frm.TopMost = bTopMost;
                frm.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Called by the dialog for OK/Cancel with the entered values: they are put on the first
        /// dictation (unsaved), the handlers asked; returns false when a handler keeps the dialog open.
        /// </summary>
        internal bool OnButtonPressed(enDictPropDialogPressedButtonEnum button, Dictionary<string, object> entered)
        {
            if (button == enDictPropDialogPressedButtonEnum.OK)
            {
                m_edits = entered;
                foreach (KeyValuePair<string, object> kv in entered)
                    m_dictations[0].SetCustomProperty(kv.Key, kv.Value);
            }
            DictPropDialogButtonPressedEventArgs e = new DictPropDialogButtonPressedEventArgs(button);
            if (CloseDialogBox != null)
                CloseDialogBox(e);
            if (e.Cancel)
                return false;
            DialogCanceled = button != enDictPropDialogPressedButtonEnum.OK;
            return true;
        }

        internal void OnEditVisibilityAndOrder()
        {
            if (EditDictationPropertiesVisibilityAndOrder != null)
                EditDictationPropertiesVisibilityAndOrder(this, EventArgs.Empty);
        }

        /// <summary>Writes the values entered in the dialog to every prepared dictation.</summary>
        internal void SaveDictationProperties()
        {
            Trace.LogEnter("DictPropUIController", "SaveDictationProperties");
            if (ShowAsLocked)
                return;
            foreach (IDictationProperty dict in m_dictations)
            {
                foreach (KeyValuePair<string, object> kv in m_edits)
                    dict.SetCustomProperty(kv.Key, kv.Value);
                dict.SetCustomProperty("LastModified", DateTime.Now);
                dict.SaveDictationProperties();
                DictContWrapper.DictPropController.SaveFileToCache(dict);
            }
        }
    }
}
