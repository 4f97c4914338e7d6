using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Properties;
using SpExec.Common.Environment;
using SpExec.Common.Tools;
using SpExec.Functionality.Main.ToolbarXml;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
	/// <summary>
	/// This class reads the toolbar items settings and saves the toolbar items settings
	/// </summary>
	internal class ToolbarSettings
	{
		/// <summary>
		/// Get the toolbar settings as XML string
		/// </summary>
		/// <returns>the toolbar settings for the current application as an XML string</returns>
		internal string GetToolbarSettings()
		{
			Trace.LogEnter("ToolbarSettings", "GetToolbarSettings");

			// The stored value is Base64 of the XML-serialized toolbar string, and it is kept
			// separately for each product level.
			string toolbarXml = UserSettController.I.getStringItem(GetAppSpecificSettingID()).Value;
			// A missing or empty setting is replaced by the built-in default, which is also
			// written back, so later reads and saves start from a stored value.
			if (string.IsNullOrEmpty(toolbarXml))
			{
				// As we are reading that we will not make send report or any other message.
				toolbarXml = Base64Helper.ToBase64WithXmlSerializer(AppSpecificResources.DefaultToolbarXml);
				// The false flag is passed on this write, which happens while reading, unlike the
				// save path.
				UserSettController.I.setStringItemValue(GetAppSpecificSettingID(), toolbarXml, false);
			}

			// Decoding reverses ToBase64WithXmlSerializer, so a stored value not written by that
			// helper will fail here.
			string toolbarContent = Base64Helper.FromBase64WithXmlSerializer<string>(toolbarXml);
			return toolbarContent;
		}

		/// <summary>
		/// Set the new toolbar settings
		/// </summary>
		/// <param name="settings">the user settings</param>
		/// <param name="descriptors">the new toolbar configuration</param>
		internal void SetToolbarSettings(UserSettings settings, IEnumerable<Group> descriptors)
		{
			Trace.LogEnter("ToolbarSettings", "SetToolbarSettings");

			// This writes into the passed settings object and does not go through
			// UserSettController, so persisting the change is left to the caller.
			settings.setItem(GetAppSpecificSettingID(),
							 Base64Helper.ToBase64WithXmlSerializer(new ToolbarXml().GetXml(descriptors)));
		}

		/// <summary>
		/// Gets the application specific setting for the toolbar items setting depending on the
		/// current application that should be used
		/// </summary>
		/// <returns>the id for the current application</returns>
		private SettingID GetAppSpecificSettingID()
		{
			Trace.LogEnter("ToolbarSettings", "GetAppSpecificSettingID");
			// Standard, Pro and Enterprise each use their own setting ID, so a layout saved in one
			// level is not seen by the others.
			if (ApplicationInfo.I.Level == ApplicationLevel.Standard)
			{
				return SettingIDs.WL_ToolbarItemsVisibilityStandard;
			}
			else if (ApplicationInfo.I.Level == ApplicationLevel.Pro)
			{
				return SettingIDs.WL_ToolbarItemsVisibilityPro;
			}
			else if (ApplicationInfo.I.Level == ApplicationLevel.Enterprise)
			{
				return SettingIDs.WL_ToolbarItemsVisibilityEnterprise;
			}
			else
			{
				// Throw
				throw new System.InvalidOperationException("Unknown application type");
			}
		}
	}
}
