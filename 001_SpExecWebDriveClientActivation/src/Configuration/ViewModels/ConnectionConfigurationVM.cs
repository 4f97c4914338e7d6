/*
 * Loads the proxy connection settings from the settings model into bindable properties, checks
 * them as they change, and writes them back on Save. The constructor calls Load once. Load maps
 * the stored proxy type onto the two mode flags and decrypts the stored password. Save does the
 * reverse: it derives the type from UseDefaultProxyServer and encrypts only a non-empty password.
 * The address, port and user-name checks report errors only in custom mode, and the user name also
 * needs authentication on, so changing those flags reruns the checks. Errors go through the base
 * class SetError/ClearError, and WebDriveConfigurationVM reads IsInvalid before saving.
 */
using System;
using System.ComponentModel;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Validation;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Properties;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
	public class ConnectionConfigurationVM :ValidationObservableObject
	{
		#region Constructor

		/// <summary>
		/// Keeps the model for Save and fills the properties at once, so a stored proxy type
		/// outside the two known values makes construction throw.
		/// </summary>
		public ConnectionConfigurationVM(DSAPPSETTINGS model)
		{
			Trace.LogEnter(nameof(ConnectionConfigurationVM), nameof(ConnectionConfigurationVM));

			_Model = model;
			Load();
		}

		private void Load()
		{
			Trace.LogEnter(nameof(ConnectionConfigurationVM), nameof(Load));

			// A missing entry falls back to DefaultWinHTTP. Only the matching flag is set true.
			// Setting CustomProxyServer here runs the three checks before the fields are loaded;
			// each assignment below reruns its own check when the value changes.
			switch ((WebDriveConnectionProxyType)_Model.APPSETTINGS.GetSettingValue("WebDrive_ProxyType", (int)WebDriveConnectionProxyType.DefaultWinHTTP))
			{
				case WebDriveConnectionProxyType.DefaultWinHTTP: UseDefaultProxyServer	= true; break;
				case WebDriveConnectionProxyType.CustomProxyServer: CustomProxyServer	= true; break;
				default: throw new InvalidOperationException("Unknown proxy server type in ConnectionConfigurationVM.Load");
			}

			ProxyServerAddress				= _Model.APPSETTINGS.GetSettingValue("WebDrive_ProxyServerAddress", string.Empty);
			ProxyServerPort					= _Model.APPSETTINGS.GetSettingValue("WebDrive_ProxyServerPort", string.Empty);
			UseProxyServerAuthentication	= _Model.APPSETTINGS.GetSettingValue("WebDrive_ProxyServerUseAuthentication", false);
			ProxyServerUserName				= _Model.APPSETTINGS.GetSettingValue("WebDrive_ProxyServerUserName", string.Empty);
			// The stored password is kept encrypted, and Save stores an empty string instead of
			// encrypting an empty password.
			ProxyServerPassword				= Encryption.I.DecryptString(_Model.APPSETTINGS.GetSettingValue("WebDrive_ProxyServerPassword", string.Empty));
		}

		#endregion

		/// <summary>
		/// Writes only into the in-memory settings model and does not check IsInvalid itself.
		/// WebDriveConfigurationVM.Save validates first and calls AcceptChanges on the model after
		/// every page has saved.
		/// </summary>
		public virtual void Save()
		{
			Trace.LogEnter(nameof(ConnectionConfigurationVM), nameof(Save));

			// Only UseDefaultProxyServer decides the type: if both flags are false,
			// CustomProxyServer is written.
			var newConnectionProxyType = UseDefaultProxyServer ?  WebDriveConnectionProxyType.DefaultWinHTTP : WebDriveConnectionProxyType.CustomProxyServer;

			_Model.APPSETTINGS.SetSettingValue("WebDrive_ProxyType",						(int)newConnectionProxyType);
			_Model.APPSETTINGS.SetSettingValue("WebDrive_ProxyServerAddress",				ProxyServerAddress);
			_Model.APPSETTINGS.SetSettingValue("WebDrive_ProxyServerPort",					ProxyServerPort);
			_Model.APPSETTINGS.SetSettingValue("WebDrive_ProxyServerUseAuthentication",		UseProxyServerAuthentication);
			_Model.APPSETTINGS.SetSettingValue("WebDrive_ProxyServerUserName",				ProxyServerUserName);
			_Model.APPSETTINGS.SetSettingValue("WebDrive_ProxyServerPassword",				string.IsNullOrEmpty(ProxyServerPassword) ? string.Empty : Encryption.I.EncryptString(ProxyServerPassword));
		}

		/// <summary>
		/// Each property caches its event args statically, so every notification reuses one
		/// instance.
		/// </summary>
		private static readonly PropertyChangedEventArgs _UseDefaultProxyServerChangedArgs = CreateArgs<ConnectionConfigurationVM>(o => o.UseDefaultProxyServer);
		private bool _UseDefaultProxyServer;
		public virtual bool UseDefaultProxyServer
		{
			get => _UseDefaultProxyServer;
			set
			{
				if (_UseDefaultProxyServer != value)
				{
					_UseDefaultProxyServer = value;
					RaisePropertyChanged(_UseDefaultProxyServerChangedArgs);
				}
			}
		}

		private static readonly PropertyChangedEventArgs _CustomProxyServerChangedArgs = CreateArgs<ConnectionConfigurationVM>(o => o.CustomProxyServer);
		private bool _CustomProxyServer;
		/// <summary>
		/// Only this flag drives the dependent checks. Changing UseDefaultProxyServer alone leaves
		/// the error state as it was.
		/// </summary>
		public virtual bool CustomProxyServer
		{
			get => _CustomProxyServer;
			set
			{
				if (_CustomProxyServer != value)
				{
					_CustomProxyServer = value;
					RaisePropertyChanged(_CustomProxyServerChangedArgs);

					ValidateProxyServerAddress();
					ValidateProxyServerPort();
					ValidateProxyServerUserName();
				}
			}
		}

		private static readonly PropertyChangedEventArgs _ProxyServerAddressChangedArgs = CreateArgs<ConnectionConfigurationVM>(o => o.ProxyServerAddress);
		private string _ProxyServerAddress;
		public virtual string ProxyServerAddress
		{
			get => _ProxyServerAddress;
			set
			{
				if (_ProxyServerAddress != value)
				{
					_ProxyServerAddress = value;
					RaisePropertyChanged(_ProxyServerAddressChangedArgs);

					ValidateProxyServerAddress();
				}
			}
		}

		/// <summary>
		/// The address is required only in custom mode, and any non-empty text passes, with no
		/// format check.
		/// </summary>
		private void ValidateProxyServerAddress()
		{
			if ( ! CustomProxyServer)
				ClearError(_ProxyServerAddressChangedArgs.PropertyName);
			else if (string.IsNullOrEmpty(ProxyServerAddress))
				SetError(_ProxyServerAddressChangedArgs.PropertyName, Resources.WebDriveConfiguration_ConnectionPage_ServerAddressError);
			else
				ClearError(_ProxyServerAddressChangedArgs.PropertyName);
		}

		private static readonly PropertyChangedEventArgs _ProxyServerPortChangedArgs = CreateArgs<ConnectionConfigurationVM>(o => o.ProxyServerPort);
		private string _ProxyServerPort;
		public virtual string ProxyServerPort
		{
			get => _ProxyServerPort;
			set
			{
				if (_ProxyServerPort != value)
				{
					_ProxyServerPort = value;
					RaisePropertyChanged(_ProxyServerPortChangedArgs);

					ValidateProxyServerPort();
				}
			}
		}

		private void ValidateProxyServerPort()
		{
			if ( ! CustomProxyServer)
				ClearError(_ProxyServerPortChangedArgs.PropertyName);
			else if ( ! int.TryParse(ProxyServerPort, out int portNumber) || portNumber < 1 || portNumber > 65535)
				SetError(_ProxyServerPortChangedArgs.PropertyName, Resources.WebDriveConfiguration_ConnectionPage_PortNumberError);
			else
				ClearError(_ProxyServerPortChangedArgs.PropertyName);
		}


		private static readonly PropertyChangedEventArgs _UseProxyServerAuthenticationChangedArgs = CreateArgs<ConnectionConfigurationVM>(o => o.UseProxyServerAuthentication);
		private bool _UseProxyServerAuthentication;
		/// <summary>
		/// Turning authentication on or off only changes whether the user name is required, so only
		/// that check reruns.
		/// </summary>
		public virtual bool UseProxyServerAuthentication
		{
			get => _UseProxyServerAuthentication;
			set
			{
				if (_UseProxyServerAuthentication != value)
				{
					_UseProxyServerAuthentication = value;
					RaisePropertyChanged(_UseProxyServerAuthenticationChangedArgs);

					ValidateProxyServerUserName();
				}
			}
		}


		private static readonly PropertyChangedEventArgs _ProxyServerUserNameChangedArgs = CreateArgs<ConnectionConfigurationVM>(o => o.ProxyServerUserName);
		private string _ProxyServerUserName;
		public virtual string ProxyServerUserName
		{
			get => _ProxyServerUserName;
			set
			{
				if (_ProxyServerUserName != value)
				{
					_ProxyServerUserName = value;
					RaisePropertyChanged(_ProxyServerUserNameChangedArgs);

					ValidateProxyServerUserName();
				}
			}
		}

		private void ValidateProxyServerUserName()
		{
			// A user name is required only when custom mode and authentication are both on. The
			// password is never validated.
			if (!CustomProxyServer || !UseProxyServerAuthentication)
				ClearError(_ProxyServerUserNameChangedArgs.PropertyName);
			else if (string.IsNullOrEmpty(ProxyServerUserName))
				SetError(_ProxyServerUserNameChangedArgs.PropertyName, Resources.WebDriveConfiguration_ConnectionPage_UserNameError);
			else
				ClearError(_ProxyServerUserNameChangedArgs.PropertyName);
		}

		private DSAPPSETTINGS _Model;

		private static readonly PropertyChangedEventArgs _ProxyServerPasswordChangedArgs = CreateArgs<ConnectionConfigurationVM>(o => o.ProxyServerPassword);
		private string _ProxyServerPassword;
		public virtual string ProxyServerPassword
		{
			get => _ProxyServerPassword;
			set
			{
				if (_ProxyServerPassword != value)
				{
					_ProxyServerPassword = value;
					RaisePropertyChanged(_ProxyServerPasswordChangedArgs);
				}
			}
		}
	}
}
