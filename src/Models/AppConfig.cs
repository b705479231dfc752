/*
 * Keeps one shared, bindable set of scanner settings: the signed-in user, timing values, the
 * chosen event, performance and ticket type, and the API base url. GetInstance creates the
 * instance on first use, where the private constructor runs _reset and LoadConfig follows; every
 * later caller gets that same object. Setters raise PropertyChanged only on a real change, and the
 * three scanner selections also announce ScannerPerfEventLabel, which is computed from them. The
 * base url lives in device Settings, not in a field.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

using ZXing;
using ZXing.Mobile;

namespace VeldeRo.Models
{
  public class AppConfig : INotifyPropertyChanged
  {
    #region Private Members - SINGLETON

    private static AppConfig _appConfig;
    #endregion

    #region Private Members - SETTINGS

    private User _user;

    private int _logoutTimeMinutes;
    private int _venueCacheRefreshMinutes;
    private bool _hasZebraScanner;
    private string _member_ticket_limit_type;
    private short? _untimed_scan_limit;
    #endregion

    private DateTime? _scanner_performance_date;
    private DateTime? _scanner_performance_time;
    private bool _scanner_event_untimed;
    private Event _scanner_event;
    private Performance _scanner_performance;
    private TicketType _scanner_ticket_type;

    #region Events
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnItemChanged(PropertyChangedEventArgs eventArgs)
    {
      PropertyChangedEventHandler propertyChangedEvent = PropertyChanged;
      if (propertyChangedEvent != null)
      {
        propertyChangedEvent(this, eventArgs);
      }
    }
    #endregion

    #region Constructors

    private AppConfig()
    {
      _reset();
    }

    #endregion

    #region Static Methods

    /// <summary>
    /// _appConfig is assigned only here, so once created the same instance serves every caller.
    /// </summary>
    public static AppConfig GetInstance()
    {
      if (_appConfig == null)
      {
        _appConfig = new AppConfig();
        _appConfig.LoadConfig();
      }
      return _appConfig;
    }

    #endregion

    #region Public Properties

    public string Version
    {
      // Rebuilt on every read from AppInfo; version 1.2.0 gives VeldeRo v1.2.0.
      get { return ("VeldeRo v" + AppInfo.Version.ToString()); }
    }

    public User User
    {
      get => _user;
      set
      {
        if (Equals(_user, value)) return;
        _user = value;
        OnItemChanged(PropertyChangedEventArgsCache.User);
      }
    }

        public string TalritecAPIBaseUrl
        {
            // Reads and writes the device-stored setting, so the value outlives the app run; until
            // one is stored the getter yields an empty string.
            get => Settings.TalritecAPIBaseUrl;
            set
            {
                if (string.Equals(TalritecAPIBaseUrl, value, StringComparison.Ordinal)) return;
                Settings.TalritecAPIBaseUrl = value;
                OnItemChanged(PropertyChangedEventArgsCache.TalritecAPIBaseUrl);
            }
        }

    public int LogoutTimeMinutes
    {
      get => _logoutTimeMinutes;
      set
      {
        if (_logoutTimeMinutes == value) return;
        _logoutTimeMinutes = value;
        OnItemChanged(PropertyChangedEventArgsCache.LogoutTimeMinutes);
      }
    }

    public int VenueCacheRefreshMinutes
    {
      get => _venueCacheRefreshMinutes;
      set
      {
        if (_venueCacheRefreshMinutes == value) return;
        _venueCacheRefreshMinutes = value;
        OnItemChanged(PropertyChangedEventArgsCache.VenueCacheRefreshMinutes);
      }
    }

    public bool HasZebraScanner
    {
      get => _hasZebraScanner;
      set
      {
        if (_hasZebraScanner == value) return;
        _hasZebraScanner = value;
        OnItemChanged(PropertyChangedEventArgsCache.HasZebraScanner);
      }
    }

    public string MemberTicketLimitType
    {
      get => _member_ticket_limit_type;
      set
      {
        if (string.Equals(_member_ticket_limit_type, value, StringComparison.Ordinal)) return;
        _member_ticket_limit_type = value;
        OnItemChanged(PropertyChangedEventArgsCache.MemberTicketLimitType);
      }
    }

    public string ScannerPerfEventLabel
    {
      // Each part is left out while its source is null; performance 14:30, ticket type code GA and
      // event EX at venue MAIN give 2:30 PM - GA - EX - MAIN. A set event needs a Venue.
      get { return (ScannerPerformance == null ? "" : ScannerPerformance.PerformanceTime.ToString("h:mm tt") + " - ") + (ScannerTicketType == null ? "" : ScannerTicketType.TicketTypeCode + " - ") + (ScannerEvent == null ? "" : ScannerEvent.EventCode + " - " + ScannerEvent.Venue.VenueCode); }
    }

    public short? UntimedScanLimit
    {
      get
      {
        // A stored value below 1 reads as 1, so 0 or -5 both read as 1; null stays null.
        if (_untimed_scan_limit != null && _untimed_scan_limit < 1)
          return 1;
        else
          return _untimed_scan_limit;
      }
      set
      {
        // The check uses the clamped getter, so with 0 stored, setting 1 changes nothing and
        // raises nothing.
        if (Equals(UntimedScanLimit, value)) return;
        _untimed_scan_limit = value;
        OnItemChanged(PropertyChangedEventArgsCache.UntimedScanLimit);
      }
    }

    public Event ScannerEvent
    {
      get => _scanner_event;
      set
      {
        if (Equals(_scanner_event, value)) return;
        _scanner_event = value;
        // The label is announced because it is derived from this value; the other two scanner
        // setters do the same.
        OnItemChanged(PropertyChangedEventArgsCache.ScannerPerfEventLabel);
        OnItemChanged(PropertyChangedEventArgsCache.ScannerEvent);
      }
    }

    public Performance ScannerPerformance
    {
      get => _scanner_performance;
      set
      {
        if (Equals(_scanner_performance, value)) return;
        _scanner_performance = value;
        OnItemChanged(PropertyChangedEventArgsCache.ScannerPerfEventLabel);
        OnItemChanged(PropertyChangedEventArgsCache.ScannerPerformance);
      }
    }

    public TicketType ScannerTicketType
    {
      get => _scanner_ticket_type;
      set
      {
        if (Equals(_scanner_ticket_type, value)) return;
        _scanner_ticket_type = value;
        OnItemChanged(PropertyChangedEventArgsCache.ScannerPerfEventLabel);
        OnItemChanged(PropertyChangedEventArgsCache.ScannerTicketType);
      }
    }
    #endregion

    #region Public Methods

    public void LoadConfig()
    {

    }
    public void SaveConfig()
    {
    }
    #endregion

    #region Private Methods
    private void _reset()
    {
      _user = null;
      // The minute values start at -1; fields not named here keep the language defaults.
      _logoutTimeMinutes = -1;
      _venueCacheRefreshMinutes = -1;

    }
    #endregion
  }
}
