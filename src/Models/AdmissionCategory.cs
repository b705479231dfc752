/*
 * Holds one admission category as a bindable model and fetches the categories that match the
 * scanner's current selection. getCategoriesForMemberEntry reads the ticket type, event and
 * optional performance from the AppConfig singleton, queries the API and lets Newtonsoft build
 * each instance through the parameterless constructor and public setters. Every setter compares
 * the new value with the stored field and returns early when nothing changed; otherwise it stores
 * the value and raises PropertyChanged through OnItemChanged, using a shared args object from
 * PropertyChangedEventArgsCache. The constructor seeds the fields through _reset, so properties
 * missing from the JSON keep those defaults.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace VeldeRo.Models
{
  public class AdmissionCategory : INotifyPropertyChanged
  {
    #region Static Methods

    /// <summary>
    /// Waits on both the API call and the body read through .Result, so the caller gets back only
    /// once the whole list is parsed. ScannerTicketType and ScannerEvent must both be set, because
    /// their Id is read without a null check.
    /// </summary>
    public static List<AdmissionCategory> getCategoriesForMemberEntry()
    {
      AppConfig config = AppConfig.GetInstance();
      List<AdmissionCategory> categories;

      // The query is relative: with ticket type 3, event 12 and no performance it is
      // category?tickettypeid=3&eventid=12, and performance 7 appends &performanceid=7.
      string _url = "category?tickettypeid=" + config.ScannerTicketType.Id + "&eventid=" + config.ScannerEvent.Id;
        if (config.ScannerPerformance != null)
            _url = _url + "&performanceid=" + config.ScannerPerformance.Id;
      // Newtonsoft fills each new instance through the public setters; nothing is subscribed to
      // those instances yet, so they raise nothing.
      categories = JsonConvert.DeserializeObject<List<AdmissionCategory>>(
            TalritecAPIHelper.GetApiResponse(_url, "application/json").Result
            .Content.ReadAsStringAsync().Result);
      return categories;
    }

    /// <summary>
    /// Each member has an explicit number, so reordering the members keeps their values.
    /// </summary>
    public enum SaleType
    {
      All = 0, Public = 1, Member = 2, Group = 3, School = 4, PatronEd = 5
    }

    #endregion

    #region Events
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    #region Private Members
    private int _id;
    private string _admission_category, _admission_name;
    /// <summary>
    /// _patron_ed_sales backs the CampSales property.
    /// </summary>
    private bool _public_sales, _member_sales, _group_sales, _school_sales, _patron_ed_sales;
    private int? _order_id;
    private int _category_group_id;
    private bool _retired;
    private int _quantity;
    private bool _allow_web_booking;
    private bool _count_attendance;
    private bool _update_availability;
    private int? _member_category_id;
    private bool _allow_web_discounts;
    private bool _allow_kiosk_booking;
    private bool _allow_kiosk_discounts;
    #endregion

    #region Public Properties

    /// <summary>
    /// Id reads -1 after _reset until the JSON or a caller sets it.
    /// </summary>
    public int Id
    {
      get => _id;
      set
      {
        if (_id == value) return;
        _id = value;
        OnItemChanged(PropertyChangedEventArgsCache.Id);
      }
    }

    public string Category
    {
      get => _admission_category;
      set
      {
        // The comparison is ordinal, so a change in letter case alone counts as a change and
        // raises the event, and null differs from an empty string.
        if (string.Equals(_admission_category, value, StringComparison.Ordinal)) return;
        _admission_category = value;
        OnItemChanged(PropertyChangedEventArgsCache.Category);
      }
    }

    public string AdmissionName
    {
      get => _admission_name;
      set
      {
        if (string.Equals(_admission_name, value, StringComparison.Ordinal)) return;
        _admission_name = value;
        OnItemChanged(PropertyChangedEventArgsCache.AdmissionName);
      }
    }

    public bool PublicSales
    {
      get => _public_sales;
      set
      {
        if (_public_sales == value) return;
        _public_sales = value;
        OnItemChanged(PropertyChangedEventArgsCache.PublicSales);
      }
    }

    public bool MemberSales
    {
      get => _member_sales;
      set
      {
        if (_member_sales == value) return;
        _member_sales = value;
        OnItemChanged(PropertyChangedEventArgsCache.MemberSales);
      }
    }

    public bool GroupSales
    {
      get => _group_sales;
      set
      {
        if (_group_sales == value) return;
        _group_sales = value;
        OnItemChanged(PropertyChangedEventArgsCache.GroupSales);
      }
    }

    public bool SchoolSales
    {
      get => _school_sales;
      set
      {
        if (_school_sales == value) return;
        _school_sales = value;
        OnItemChanged(PropertyChangedEventArgsCache.SchoolSales);
      }
    }

    /// <summary>
    /// Stored in _patron_ed_sales and announced under the CampSales name.
    /// </summary>
    public bool CampSales
    {
      get => _patron_ed_sales;
      set
      {
        if (_patron_ed_sales == value) return;
        _patron_ed_sales = value;
        OnItemChanged(PropertyChangedEventArgsCache.CampSales);
      }
    }

    public int? OrderId
    {
      get => _order_id;
      set
      {
        // The static object.Equals accepts null on either side, so setting null over null does
        // nothing, while setting 0 over null stores it and raises.
        if (Equals(OrderId, value)) return;
        _order_id = value;
        OnItemChanged(PropertyChangedEventArgsCache.OrderId);
      }
    }

    public int CategoryGroupId
    {
      get => _category_group_id;
      set
      {
        if (_category_group_id == value) return;
        _category_group_id = value;
        OnItemChanged(PropertyChangedEventArgsCache.CategoryGroupId);
      }
    }

    public bool Retired
    {
      get => _retired;
      set
      {
        if (_retired == value) return;
        _retired = value;
        OnItemChanged(PropertyChangedEventArgsCache.Retired);
      }
    }

    public int Quantity
    {
      get => _quantity;
      set
      {
        if (_quantity == value) return;
        _quantity = value;
        OnItemChanged(PropertyChangedEventArgsCache.Quantity);
      }
    }

    public bool AllowWebBooking
    {
      get => _allow_web_booking;
      set
      {
        if (_allow_web_booking == value) return;
        _allow_web_booking = value;
        OnItemChanged(PropertyChangedEventArgsCache.AllowWebBooking);
      }
    }

    public bool CountAttendance
    {
      get => _count_attendance;
      set
      {
        if (_count_attendance == value) return;
        _count_attendance = value;
        OnItemChanged(PropertyChangedEventArgsCache.CountAttendance);
      }
    }

    public int? MemberCategoryId
    {
      get => _member_category_id;
      set
      {
        if (Equals(MemberCategoryId, value)) return;
        _member_category_id = value;
        OnItemChanged(PropertyChangedEventArgsCache.MemberCategoryId);
      }
    }

    public bool AllowWebDiscounts
    {
      get => _allow_web_discounts;
      set
      {
        if (_allow_web_discounts == value) return;
        _allow_web_discounts = value;
        OnItemChanged(PropertyChangedEventArgsCache.AllowWebDiscounts);
      }
    }

    public bool AllowKioskBooking
    {
      get => _allow_kiosk_booking;
      set
      {
        if (_allow_kiosk_booking == value) return;
        _allow_kiosk_booking = value;
        OnItemChanged(PropertyChangedEventArgsCache.AllowKioskBooking);
      }
    }

    public bool AllowKioskDiscounts
    {
      get => _allow_kiosk_discounts;
      set
      {
        if (_allow_kiosk_discounts == value) return;
        _allow_kiosk_discounts = value;
        OnItemChanged(PropertyChangedEventArgsCache.AllowKioskDiscounts);
      }
    }

    public bool UpdateAvailability
    {
      get => _update_availability;
      set
      {
        if (_update_availability == value) return;
        _update_availability = value;
        OnItemChanged(PropertyChangedEventArgsCache.UpdateAvailability);
      }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// _reset writes the fields directly, so construction raises no PropertyChanged.
    /// </summary>
    public AdmissionCategory()
    {
      _reset();
    }
    #endregion

    #region Event Triggers
    /// <summary>
    /// The handler is copied to a local before the null check, so a handler removed between the
    /// check and the call cannot leave a null to invoke.
    /// </summary>
    protected void OnItemChanged(PropertyChangedEventArgs eventArgs)
    {
      PropertyChangedEventHandler propertyChangedEvent = PropertyChanged;
      if (propertyChangedEvent != null)
      {
        propertyChangedEvent(this, eventArgs);
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Ids start at -1, nullable ids at null, strings empty rather than null, Quantity at 0 and
    /// every flag at false.
    /// </summary>
    private void _reset()
    {
      _id = -1;
      _admission_category = string.Empty;
      _admission_name = string.Empty;
      _public_sales = false;
      _member_sales = false;
      _group_sales = false;
      _school_sales = false;
      _patron_ed_sales = false;
      _order_id = null;
      _category_group_id = -1;
      _retired = false;
      _quantity = 0;
      _allow_web_booking = false;
      _count_attendance = false;
      _member_category_id = null;
      _allow_web_discounts = false;
      _allow_kiosk_booking = false;
      _allow_kiosk_discounts = false;
      _update_availability = false;
    }
    #endregion
  }
}
