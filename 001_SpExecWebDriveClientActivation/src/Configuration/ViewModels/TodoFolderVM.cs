using System;
using System.ComponentModel;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.ClientSettings;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
	public class TodoFolderVM : ObservableObject, IFolderVM
	{
		/// <summary>
		/// Private, so instances come only from CreateFromFOLDERSRow.
		/// </summary>
		private TodoFolderVM()
		{
			Trace.LogEnter(nameof(TodoFolderVM), nameof(TodoFolderVM));
		}

		public static TodoFolderVM CreateFromFOLDERSRow(DSAPPSETTINGS.FOLDERSRow folderRow)
		{
			Trace.LogEnter(nameof(TodoFolderVM), nameof(CreateFromFOLDERSRow));

			return new TodoFolderVM
			{
				ID = folderRow.ID,
				FolderTypeName = WebDriveFolderTypes.Todo.GetFolderTypeName(),
				FriendlyName = folderRow.FriendlyName,
				Visible = folderRow.IsVisible
			};
		}

		public string ID { get; private set; }

		public int SubscriptionId => 0;

		public Guid FolderId => Guid.Empty;

		public string FolderTypeName { get; private set; }

		private static readonly PropertyChangedEventArgs _FriendlyNameChangedArgs = CreateArgs<FolderVM>(o => o.FriendlyName);
		private string _FriendlyName;
		public virtual string FriendlyName
		{
			get => _FriendlyName;
			set
			{
				if (_FriendlyName != value)
				{
					_FriendlyName = value;
					RaisePropertyChanged(_FriendlyNameChangedArgs);
					// IsFriendlyNameInvalid is computed from FriendlyName, so its notification is
					// raised together with the name's.
					RaisePropertyChanged(_IsFriendlyNameInvalidChangedArgs);
				}
			}
		}

		public bool ShowAllFiles
		{
			get => false;
			set { } //it is not as it seems. It should always be false, but we can't throw exception here
		}
		public bool ShowSubfolders
		{
			get => false;
			set { } //it is not as it seems. It should always be false, but we can't throw exception here
		}

		private static readonly PropertyChangedEventArgs _VisibleChangedArgs = CreateArgs<FolderVM>(o => o.Visible);
		private bool _Visible;
		public virtual bool Visible
		{
			get => _Visible;
			set
			{
				if (_Visible != value)
				{
					_Visible = value;
					RaisePropertyChanged(_VisibleChangedArgs);
				}
			}
		}

		public bool IsEditingEnabled => true;
		public bool IsFriendlyNameEditable => true;
		public bool ShowSubfoldersVisible => false;
		public bool ShowAllFilesVisible => false;

		private static readonly PropertyChangedEventArgs _IsFriendlyNameInvalidChangedArgs = CreateArgs<FolderVM>(o => o.IsFriendlyNameInvalid);
		/// <summary>
		/// A null or empty name counts as invalid; for example, clearing the name sets this true.
		/// </summary>
		public bool IsFriendlyNameInvalid => string.IsNullOrEmpty(FriendlyName);
	}
}
