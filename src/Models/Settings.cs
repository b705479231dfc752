using System;
using System.ComponentModel;
using System.Collections.Generic;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace VeldeRo.Models
{
  /// <summary>
  /// Application settings persisted on the device. All settings are laid out the same
  /// exact way with getters and setters.
  /// </summary>
  public class Settings:INotifyPropertyChanged
  {
    /// <summary>
    /// Values live in the Plugin.Settings device store and persist across app restarts.
    /// </summary>
    private static ISettings AppSettings
    {
      get
      {
        return CrossSettings.Current;
      }
    }

        private const string IdTalritecAPIBaseUrl = "TalritecAPIBaseUrl";
        private static readonly string TalritecAPIBaseUrlDefault = String.Empty;

        /// <summary>
        /// Until a value is stored, this returns an empty string. The setter raises no
        /// PropertyChanged; AppConfig.TalritecAPIBaseUrl raises its own notification.
        /// </summary>
        public static string TalritecAPIBaseUrl
        {
            get { return AppSettings.GetValueOrDefault(IdTalritecAPIBaseUrl, TalritecAPIBaseUrlDefault); }
            set { AppSettings.AddOrUpdateValue(IdTalritecAPIBaseUrl, value); }
        }

    public event PropertyChangedEventHandler PropertyChanged;
    void OnItemChanged(PropertyChangedEventArgs eventArgs)
    {
      PropertyChangedEventHandler propertyChangedEvent = PropertyChanged;
      if (propertyChangedEvent != null)
      {
        propertyChangedEvent(this, eventArgs);
      }
    }
  }
}
