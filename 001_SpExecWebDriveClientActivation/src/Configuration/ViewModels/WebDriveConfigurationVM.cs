/*
 * Builds the settings dialog's view model around one settings model. Initialize creates the
 * account-and-folders, transcription, voice-recognition and connection page models on the same
 * DSAPPSETTINGS, starts the advert and wires the page that depends on account state. When the
 * account page reports a user change, the transcription and voice-recognition pages reload from
 * the settings store. Save checks the account and connection pages first, asks before switching
 * WebDrive off, then saves each page, stops the advert, accepts the model changes and closes the
 * window with a true DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Core;
using SpExec.Common.Environment;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.Configuration.Windows;
using SpExec.WebDrive.Client.Activation.Enums;
using SpExec.WebDrive.Client.Activation.ViewModels;
using SpExec.WebDrive.Client.Advert;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
	public class WebDriveConfigurationVM : ObservableObject
	{
		#region Events

		/// <summary>
		/// If a handler returns false, Save is cancelled and UseWebDrive is set back to true. With
		/// no handler, the null result is not false, so saving continues.
		/// </summary>
		public event Func<bool> PreviewSwitchingOffWebDrive;

		/// <summary>
		/// This and the next two events store their handlers on the account page model, which
		/// Initialize creates in the constructor.
		/// </summary>
		public event Func<bool> PreviewChangingUser
		{
			add { AccountAndFoldersConfigurationVM.PreviewChangingUser += value; }
			remove { AccountAndFoldersConfigurationVM.PreviewChangingUser -= value; }
		}

		public event Func<bool> ChangeAccountDialogDisplayed
		{
			add { AccountAndFoldersConfigurationVM.ChangeAccountDialogDisplayed += value; }
			remove { AccountAndFoldersConfigurationVM.ChangeAccountDialogDisplayed -= value; }
		}

		public event Action ChangeAccountDialogClosed
		{
			add { AccountAndFoldersConfigurationVM.ChangeAccountDialogClosed += value; }
			remove { AccountAndFoldersConfigurationVM.ChangeAccountDialogClosed -= value; }
		}

		#endregion

		#region Constructor

		public WebDriveConfigurationVM(DSAPPSETTINGS model, bool isTranscribe)
		{
			Trace.LogEnter(nameof(WebDriveConfigurationVM), nameof(WebDriveConfigurationVM), $"{nameof(isTranscribe)}={isTranscribe}");

			// _Model is set before Initialize because the UserChanged handler and Save both read
			// it.
			_Model = model;
			Initialize(model, isTranscribe);
		}

		/// <summary>
		/// Virtual, so an override replaces all of this wiring, including the page creation.
		/// </summary>
		protected virtual void Initialize(DSAPPSETTINGS model, bool isTranscribe)
		{
			SaveCommand = new RelayCommand<Window>(Save);

			AccountAndFoldersConfigurationVM	= ObjectFactory.GetInstance<AccountAndFoldersConfigurationVM>(false, model, isTranscribe);
			TranscriptionServicePageVM			= new TranscriptionServicePageVM(model);
			VoiceRecognitionPageVM				= new VoiceRecognitionPageVM(model);
			ConnectionConfigurationVM			= new ConnectionConfigurationVM(model);

			// After a user change, the two pages reload the account-dependent values from the
			// settings store instead of keeping what they loaded at construction.
			AccountAndFoldersConfigurationVM.UserChanged += () =>
			{
				{
					TranscriptionServicePageVM.IsTranscriptionServiceAvailable =
						_Model.APPSETTINGS.GetSettingValue("WebDrive_TranscriptionServiceEnabledInAccount", false);
					TranscriptionServicePageVM.IsTranscriptionServiceEnabled =
						_Model.APPSETTINGS.GetSettingValue("WebDrive_UseTranscriptionService", false);
					TranscriptionServicePageVM.IsMultiSpeakersTranscriptionAvailable =
						_Model.APPSETTINGS.GetSettingValue("WebDrive_MultiSpeakerTranscriptionEnabledInAccount", false);
					// The stored int is cast directly to the enum, with 0 when the entry is
					// missing.
					TranscriptionServicePageVM.SelectedNumberOfSpeakersOption =  (NumberOfSpeakersOption)
						_Model.APPSETTINGS.GetSettingValue("WebDrive_TSNumberOfSpeakers", 0);
				}

				// VoiceRecognition
				{
					VoiceRecognitionPageVM.IsVoiceRecognitionEnabled =
						_Model.APPSETTINGS.GetSettingValue("WebDrive_UseVoiceRecognition", false);
					VoiceRecognitionPageVM.SetLanguages(
						_Model.APPSETTINGS.GetSettingValue("WebDrive_VoiceRecognitionSupportedLanguages", ""),
						_Model.APPSETTINGS.GetSettingValue("WebDrive_VoiceRecognitionPreferredLanguages", ""));
					VoiceRecognitionPageVM.SelectedLanguageCode =
						_Model.APPSETTINGS.GetSettingValue("WebDrive_SelectedVoiceRecognitionLanguage", "alw-ASK");
				}
			};

			AdvertVM = new AdvertisementVM(SEADPlacementType.SpeechDriveSettings)
			{
				FallbackImageSource = "pack://application:,,,/SpExec.WebDrive.Client.Activation;Component/Resources/Images/DefaultAds/SpeechDriveSettings_{0}.png"
			};
			// The advert runs from here and is stopped only on a successful Save.
			AdvertVM.Start();

			DragonAndSpeechLiveVM	= new DragonAndSpeechLiveVM(AccountAndFoldersConfigurationVM);
			// Links the page's IsSpeechLiveEnabled to UseWebDrive on the account page.
			DragonAndSpeechLiveVM.AddPropertyDependecy(AccountAndFoldersConfigurationVM, accoundAndFoldersVM => accoundAndFoldersVM.UseWebDrive, masterVM => masterVM.IsSpeechLiveEnabled);
			// Lets that page start the same Save path as the dialog's command; the object argument
			// is cast to Window.
			DragonAndSpeechLiveVM.SaveSettings					= w => Save((Window)w);
			DragonAndSpeechLiveVM.SelectAccountAndFoldersPage	= () => SelectedPage = ConfigurationPages.AccountAndFolders;

			// Set once at construction: true only for the Radiologist role.
			IsDragonAndSpeechLivePageVisible	= ApplicationInfo.I.Role == Role.Radiologist;

			// UseWebDrive here only passes the account page value through, so its change
			// notification is tied to that page's.
			this.AddPropertyDependecy(AccountAndFoldersConfigurationVM, accoundAndFoldersVM => accoundAndFoldersVM.UseWebDrive, masterVM => masterVM.UseWebDrive);

			//default selected page must be the last assignment due to events subscription in views
			SelectedPage = ConfigurationPages.AccountAndFolders;
		}

		#endregion Constructor

		private static readonly PropertyChangedEventArgs _SelectedPageChangedArgs = CreateArgs<WebDriveConfigurationVM>(o => o.SelectedPage);
		private ConfigurationPages _selectedPage;
		public ConfigurationPages SelectedPage
		{
			get => _selectedPage;
			set
			{
				if (_selectedPage != value)
				{
					_selectedPage = value;
					RaisePropertyChanged(_SelectedPageChangedArgs);
				}
			}
		}

		public virtual AccountAndFoldersConfigurationVM AccountAndFoldersConfigurationVM { get; private set; }

		public TranscriptionServicePageVM TranscriptionServicePageVM { get; private set; }
		
		public VoiceRecognitionPageVM VoiceRecognitionPageVM { get; private set; }

		public ConnectionConfigurationVM ConnectionConfigurationVM { get; private set; }

		public AdvertisementVM AdvertVM { get; private set; }

		public virtual DragonAndSpeechLiveVM DragonAndSpeechLiveVM { get; private set; }
		#region Commands

		public virtual RelayCommand<Window> SaveCommand { get; private set; }
		private void Save(Window window)
		{
			Trace.LogEnter(nameof(WebDriveConfigurationVM), nameof(Save));

			//Validation
			if (AccountAndFoldersConfigurationVM.IsInvalid)
			{
				SelectedPage = ConfigurationPages.AccountAndFolders;
				return;
			}

			if (ConnectionConfigurationVM.IsInvalid)
			{
				SelectedPage = ConfigurationPages.Connection;
				return;
			}

			// The prompt is asked only after both validity checks pass; when it declines, no page
			// saves anything.
			if (AccountAndFoldersConfigurationVM.IsSwitchingOffWebDrive && PreviewSwitchingOffWebDrive?.Invoke() == false)
			{
				AccountAndFoldersConfigurationVM.UseWebDrive = true;
				return;
			}

			//Save
			AccountAndFoldersConfigurationVM.Save();
			TranscriptionServicePageVM.Save();
			VoiceRecognitionPageVM.Save();
			ConnectionConfigurationVM.Save();
			AdvertVM.Stop();
			// Captured at save time so the caller can still read it after the dialog has closed.
			OpenDragonAndSpeechLive = DragonAndSpeechLiveVM.OpenDragonAndSpeechLive;

			// Runs only after every page has written its values into the model.
			_Model.AcceptChanges();

			// In some cases window can already be close.
			if (window != null)
				window.DialogResult = true;
		}

		#endregion

		public virtual bool UseWebDrive => AccountAndFoldersConfigurationVM.UseWebDrive;

		public virtual bool OpenDragonAndSpeechLive { get; private set; }

		public virtual bool IsDragonAndSpeechLivePageVisible { get; private set; }

		private DSAPPSETTINGS _Model;
		/// <summary>
		/// Write-only; it passes the window straight to the account page model, as Dispatcher below
		/// does.
		/// </summary>
		public IWebDriveConfigurationWindow Owner
		{
			set => AccountAndFoldersConfigurationVM.Owner = value;
		}

		#region Dispather to sync updating changes
		public Dispatcher Dispatcher
		{
			set => AccountAndFoldersConfigurationVM.Dispatcher = value;
		}
		#endregion Dispatcher
	}
}
