/*
 * Stands in for the pending folder in the transcription folder list by forwarding to an inner
 * FolderVM that can be attached or replaced later. While no inner folder is set, reads fall back
 * to zero, empty or false. Writes to ShowAllFiles, ShowSubfolders and Visible go to the inner
 * folder, while FriendlyName writes are dropped. The FolderVM setter moves the PropertyChanged
 * subscription to the new instance and announces the forwarded properties so bindings refresh.
 */
using System;
using System.ComponentModel;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.ClientSettings;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
	public class TranscribePendingFolderProxyVM : ObservableObject, IFolderVM
	{
		private TranscribePendingFolderProxyVM()
		{
			Trace.LogEnter(nameof(FolderVM), nameof(FolderVM));
		}

		/// <summary>
		/// Returns a proxy with no inner folder; the forwarding setters need FolderVM assigned
		/// first.
		/// </summary>
		public static TranscribePendingFolderProxyVM CreatePendingFolderForTranscribe()
		{
			Trace.LogEnter("FolderProxyVM", "CreatePendingFolderListForTranscribe");

			return new TranscribePendingFolderProxyVM();
		}

		private FolderVM _FolderVM;
		public FolderVM FolderVM
		{
			get => _FolderVM;
			set
			{
				// Assigning the same instance again returns here, so the handler is never attached
				// twice.
				if (_FolderVM == value)
					return;

				// Detaching the old instance stops its changes from still being re-raised through
				// this proxy.
				if (_FolderVM != null)
					_FolderVM.PropertyChanged -= inner_FolderVM_PropertyChanged;

				_FolderVM = value;

				// Setting null detaches the old folder but raises no notifications, so bound
				// values keep showing the old folder until something else refreshes them.
				if (_FolderVM != null)
				{
					_FolderVM.PropertyChanged += inner_FolderVM_PropertyChanged;
					RaisePropertyChanged(_FriendlyNameChangedArgs);
					RaisePropertyChanged(_VisibleChangedArgs);
					RaisePropertyChanged(_ShowSubfoldersChangedArgs);
					RaisePropertyChanged(_ShowAllFilesChangedArgs);
					RaisePropertyChanged(_IsEditingEnabledChangedArgs);
				}
			}
		}

		/// <summary>
		/// Re-raises the inner args unchanged, so every property name of the inner folder is
		/// announced on the proxy, including names whose proxy value is fixed.
		/// </summary>
		private void inner_FolderVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
			=> RaisePropertyChanged(e);

		public int SubscriptionId => _FolderVM?.SubscriptionId ?? 0;

		public Guid FolderId => _FolderVM?.FolderId ?? Guid.Empty;

		public string FolderTypeName => WebDriveFolderTypes.Pending.GetFolderTypeName();

		private static readonly PropertyChangedEventArgs _FriendlyNameChangedArgs = CreateArgs<FolderVM>(o => o.FriendlyName);
		public string FriendlyName
		{
			get => _FolderVM?.FriendlyName ?? string.Empty;
			// Writes are ignored, which matches IsFriendlyNameEditable being false here.
			set { }
		}

		private static readonly PropertyChangedEventArgs _ShowAllFilesChangedArgs = CreateArgs<FolderVM>(o => o.ShowAllFiles);
		public bool ShowAllFiles
		{
			get => _FolderVM?.ShowAllFiles ?? false;
			set => _FolderVM.ShowAllFiles = value;
		}

		private static readonly PropertyChangedEventArgs _ShowSubfoldersChangedArgs = CreateArgs<FolderVM>(o => o.ShowSubfolders);
		public bool ShowSubfolders
		{
			get => _FolderVM?.ShowSubfolders ?? false;
			set => _FolderVM.ShowSubfolders = value;
		}

		private static readonly PropertyChangedEventArgs _VisibleChangedArgs = CreateArgs<FolderVM>(o => o.Visible);
		public bool Visible
		{
			get => _FolderVM?.Visible ?? false;
			set => _FolderVM.Visible = value;
		}

		private static readonly PropertyChangedEventArgs _IsEditingEnabledChangedArgs = CreateArgs<FolderVM>(o => o.IsEditingEnabled);
		public bool IsEditingEnabled => _FolderVM?.IsEditingEnabled ?? false;
		public bool IsFriendlyNameEditable => false;
		public bool IsFriendlyNameInvalid => false;
		public bool ShowSubfoldersVisible => true;
		public bool ShowAllFilesVisible => true;
	}
}
