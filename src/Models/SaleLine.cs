/*
 * Holds one sales line as a set of nullable values that a bound view can observe. Each public
 * property writes its own private field and raises PropertyChanged only when the new value differs
 * from the stored one, so assigning the same value twice gives a single notification. The event
 * args passed on are prebuilt PropertyChangedEventArgs objects taken from
 * PropertyChangedEventArgsCache. The constructor runs _reset, which sets IsPaid to "F" and
 * PatronPasses to an empty list; every other field starts as null. No property checks or updates
 * another: setting LinePrice, for example, leaves BasePrice, Tax and the numbered tax fields as
 * they were.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace VeldeRo.Models
{
    /// <summary>
    /// A model class representing a sales line.
    /// </summary>
    public class SaleLine : INotifyPropertyChanged
    {
        // Enumeration
        public enum LineTypeValue { Admission = 0, HandlingFee = 1, Gift = 2, GiftCard = 3 };

        /// <summary>
        /// Nullable backing fields keep "never set" (null) apart from 0, false or
        /// DateTime.MinValue. Because null == 0 is false for int?, moving a field from null to 0
        /// stores the value and raises a notification.
        /// </summary>
        private int? _id;
        private int? _sales_number;
        private int? _line_number;
        private DateTime? _admission_date;
        private DateTime? _admission_time;
        private int? _performance_id;
        private int? _event_id;
        private int? _venue_id;
        private int? _ticket_type_id;
        private int? _admission_category_id;
        private int? _discount_id;
        private int? _category_number;
        private int? _discount_number;
        private decimal? _base_price;
        private decimal? _line_price;
        private string _cashier;
        private int? _family_id;
        private decimal? _revenue_percent;
        private bool? _is_refund;
        private int? _refund_id;
        private int? _sales_type;
        private bool? _is_printed;
        private int? _control_value;
        private int? _payment_method;
        private int? _refund_method;
        private DateTime? _payment_date;
        private DateTime? _refund_date;
        private int? _line_type;
        private int? _patron_id;
        private DateTime? _sales_date;
        private int? _gift_number;
        private int? _old_number;
        /// <summary>
        /// _is_paid is a string rather than bool?, so its state is whatever text is assigned.
        /// _reset starts it at "F", and the setter compares with exact, case-sensitive string
        /// equality.
        /// </summary>
        private string _is_paid;
        private int? _addon_venue;
        private decimal? _addon_price;
        private DateTime? _confirmation_letter_date;
        private string _line_notes;
        private DateTime? _dtimestamp;
        private int? _machine_id;
        private int? _sales_cart_item_id;
        private int? _consignment_number;
        private int? _gift_card_id;
        private string _gift_card_number;
        private string _gift_type;
        private decimal? _tax;
        private decimal? _tax1;
        private decimal? _tax2;
        private decimal? _tax3;
        private decimal? _tax4;
        private int? _taxes_id;

        /// <summary>
        /// The list reference is the only state held here: Add or Remove on the list itself never
        /// reaches the PatronPasses setter, so it raises no PropertyChanged.
        /// </summary>
        private List<PatronPass> _patron_passes;

        public int? Id
        {
            get { return _id; }
            set
            {
                // Lifted nullable equality decides whether anything happens. null == null is true,
                // so clearing an Id that is already null does nothing; 5 == 5 also returns here,
                // while 5 against null falls through and raises.
                if(_id == value) return;
                _id = value;
                // The event args come from PropertyChangedEventArgsCache. A new property needs its
                // own entry there, and that entry's property name is what bindings match against.
                OnPropertyChanged(PropertyChangedEventArgsCache.Id);
            }
        }
        public int? SalesNumber
        {
            get { return _sales_number; }
            set
            {
                // Comparing through the getter gives the same result as comparing the field,
                // because the getter returns _sales_number unchanged. Several setters below use
                // the getter and others use the field, with the same effect.
                if (SalesNumber == value) return;
                _sales_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SalesNumber);
            }
        }
        public int? LineNumber
        {
            get { return _line_number; }
            set
            {
                if (LineNumber == value) return;
                _line_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.LineNumber);
            }
        }
        public DateTime? AdmissionDate
        {
            get { return _admission_date; }
            set
            {
                // DateTime equality compares ticks and ignores Kind. Assigning a value with the
                // same ticks but a different DateTimeKind therefore returns here, and the field
                // keeps its old Kind.
                if (AdmissionDate == value) return;
                _admission_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AdmissionDate);
            }
        }
        public DateTime? AdmissionTime
        {
            get { return _admission_time; }
            set
            {
                if (AdmissionTime == value) return;
                _admission_time = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AdmissionTime);
            }
        }
        public int? PerformanceId
        {
            get { return _performance_id; }
            set
            {
                if (PerformanceId == value) return;
                _performance_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PerformanceId);
            }
        }
        public int? EventId
        {
            get { return _event_id; }
            set
            {
                if (EventId == value) return;
                _event_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.EventId);
            }
        }
        public int? VenueId
        {
            get { return _venue_id; }
            set
            {
                if (VenueId == value) return;
                _venue_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.VenueId);
            }
        }
        public int? TicketTypeId
        {
            get { return _ticket_type_id; }
            set
            {
                if (TicketTypeId == value) return;
                _ticket_type_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.TicketTypeId);
            }
        }
        public int? AdmissionCategoryId
        {
            get { return _admission_category_id; }
            set
            {
                if (AdmissionCategoryId == value) return;
                _admission_category_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AdmissionCategoryId);
            }
        }
        public int? DiscountId
        {
            get { return _discount_id; }
            set
            {
                if (DiscountId == value) return;
                _discount_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.DiscountId);
            }
        }
        public int? CategoryNumber
        {
            get { return _category_number; }
            set
            {
                if (CategoryNumber == value) return;
                _category_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.CategoryNumber);
            }
        }
        public int? DiscountNumber
        {
            get { return _discount_number; }
            set
            {
                if (DiscountNumber == value) return;
                _discount_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.DiscountNumber);
            }
        }
        public decimal? BasePrice
        {
            get { return _base_price; }
            set
            {
                // Decimal equality ignores scale. With BasePrice at 10.0, assigning 10.00 returns
                // here, so the field keeps 10.0 and listeners are not told.
                if (BasePrice == value) return;
                _base_price = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.BasePrice);
            }
        }
        public decimal? LinePrice
        {
            get { return _line_price; }
            set
            {
                // LinePrice is stored exactly as given; nothing here derives it from BasePrice,
                // discounts or RevenuePercent.
                if (LinePrice == value) return;
                _line_price = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.LinePrice);
            }
        }
        public string Cashier
        {
            get { return _cashier; }
            set
            {
                // String == is ordinal and case-sensitive, so changing "ann" to "Ann" stores the
                // new text and raises. A null value and any non-null value also count as
                // different.
                if (_cashier == value) return;
                _cashier = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Cashier);
            }
        }
        public int? FamilyId
        {
            get { return _family_id; }
            set
            {
                if (FamilyId == value) return;
                _family_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.FamilyId);
            }
        }
        public decimal? RevenuePercent
        {
            get { return _revenue_percent; }
            set
            {
                if (RevenuePercent == value) return;
                _revenue_percent = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RevenuePercent);
            }
        }
        /// <summary>
        /// bool? has three states. Going from null to false raises a notification, and readers must
        /// handle null, for example by testing IsRefund == true rather than using the value
        /// directly.
        /// </summary>
        public bool? IsRefund
        {
            get { return _is_refund; }
            set
            {
                if (IsRefund == value) return;
                _is_refund = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.IsRefund);
            }
        }
        public int? RefundId
        {
            get { return _refund_id; }
            set
            {
                if (RefundId == value) return;
                _refund_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RefundId);
            }
        }
        public int? SalesType
        {
            get { return _sales_type; }
            set
            {
                if (SalesType == value) return;
                _sales_type = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SalesType);
            }
        }
        public bool? IsPrinted
        {
            get { return _is_printed; }
            set
            {
                if (IsPrinted == value) return;
                _is_printed = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.IsPrinted);
            }
        }
        public int? ControlValue
        {
            get { return _control_value; }
            set
            {
                if (ControlValue == value) return;
                _control_value = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.ControlValue);
            }
        }
        public int? PaymentMethod
        {
            get { return _payment_method; }
            set
            {
                if (PaymentMethod == value) return;
                _payment_method = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PaymentMethod);
            }
        }
        public int? RefundMethod
        {
            get { return _refund_method; }
            set
            {
                if (RefundMethod == value) return;
                _refund_method = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RefundMethod);
            }
        }
        public DateTime? PaymentDate
        {
            get { return _payment_date; }
            set
            {
                if (PaymentDate == value) return;
                _payment_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PaymentDate);
            }
        }
        public DateTime? RefundDate
        {
            get { return _refund_date; }
            set
            {
                if (RefundDate == value) return;
                _refund_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RefundDate);
            }
        }
        /// <summary>
        /// LineType is an int?, not LineTypeValue, so code comparing it with the enum must cast;
        /// for example, (int)LineTypeValue.GiftCard is 3. The setter accepts any int, including
        /// values outside 0 to 3.
        /// </summary>
        public int? LineType
        {
            get { return _line_type; }
            set
            {
                if (LineType == value) return;
                _line_type = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.LineType);
            }
        }
        public int? PatronId
        {
            get { return _patron_id; }
            set
            {
                if (PatronId == value) return;
                _patron_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PatronId);
            }
        }
        public DateTime? SalesDate
        {
            get { return _sales_date; }
            set
            {
                if (SalesDate == value) return;
                _sales_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SalesDate);
            }
        }
        public int? GiftNumber
        {
            get { return _gift_number; }
            set
            {
                if (GiftNumber == value) return;
                _gift_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.GiftNumber);
            }
        }
        public int? OldNumber
        {
            get { return _old_number; }
            set
            {
                if (OldNumber == value) return;
                _old_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.OldNumber);
            }
        }
        public string IsPaid
        {
            get { return _is_paid; }
            set
            {
                // A new instance already holds "F" from _reset, so assigning "F" right after
                // construction returns here without a notification.
                if (_is_paid == value) return;
                _is_paid = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.IsPaid);
            }
        }
        public int? AddonVenue
        {
            get { return _addon_venue; }
            set
            {
                if (AddonVenue == value) return;
                _addon_venue = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AddonVenue);
            }
        }
        public decimal? AddonPrice
        {
            get { return _addon_price; }
            set
            {
                if (AddonPrice == value) return;
                _addon_price = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AddonPrice);
            }
        }
        public DateTime? ConfirmationLetterDate
        {
            get { return _confirmation_letter_date; }
            set
            {
                if (ConfirmationLetterDate == value) return;
                _confirmation_letter_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.ConfirmationLetterDate);
            }
        }
        public string LineNotes
        {
            get { return _line_notes; }
            set
            {
                if (_line_notes == value) return;
                _line_notes = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.LineNotes);
            }
        }
        public DateTime? Dtimestamp
        {
            get { return _dtimestamp; }
            set
            {
                if (_dtimestamp == value) return;
                _dtimestamp = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Dtimestamp);
            }
        }
        public int? MachineId
        {
            get { return _machine_id; }
            set
            {
                if (MachineId == value) return;
                _machine_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.MachineId);
            }
        }
        public int? SalesCartItemId
        {
            get { return _sales_cart_item_id; }
            set
            {
                if (SalesCartItemId == value) return;
                _sales_cart_item_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SalesCartItemId);
            }
        }
        public int? ConsignmentNumber
        {
            get { return _consignment_number; }
            set
            {
                if (ConsignmentNumber == value) return;
                _consignment_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.ConsignmentNumber);
            }
        }
        public int? GiftCardId
        {
            get { return _gift_card_id; }
            set
            {
                if (GiftCardId == value) return;
                _gift_card_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.GiftCardId);
            }
        }
        public string GiftCardNumber
        {
            get { return _gift_card_number; }
            set
            {
                if (_gift_card_number == value) return;
                _gift_card_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.GiftCardNumber);
            }
        }
        public string GiftType
        {
            get { return _gift_type; }
            set
            {
                if (_gift_type == value) return;
                _gift_type = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.GiftType);
            }
        }
        public decimal? Tax
        {
            get { return _tax; }
            set
            {
                // Tax and Tax1 to Tax4 are independent fields. Setting one never recomputes or
                // notifies for another, so any total must be kept in step by whoever assigns them.
                if (_tax == value) return;
                _tax = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Tax);
            }
        }
        public decimal? Tax1
        {
            get { return _tax1; }
            set
            {
                if (_tax1 == value) return;
                _tax1 = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Tax1);
            }
        }
        public decimal? Tax2
        {
            get { return _tax2; }
            set
            {
                if (_tax2 == value) return;
                _tax2 = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Tax2);
            }
        }
        public decimal? Tax3
        {
            get { return _tax3; }
            set
            {
                if (_tax3 == value) return;
                _tax3 = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Tax3);
            }
        }
        public decimal? Tax4
        {
            get { return _tax4; }
            set
            {
                if (_tax4 == value) return;
                _tax4 = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Tax4);
            }
        }
        public int? TaxesId
        {
            get { return _taxes_id; }
            set
            {
                if (TaxesId == value) return;
                _taxes_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.TaxesId);
            }
        }

        public List<PatronPass> PatronPasses
        {
            get { return _patron_passes; }
            set
            {
                // Lists are compared by reference. Assigning a different list with identical
                // contents still raises, while assigning the same instance after changing its
                // items does not.
                if (PatronPasses == value) return;
                _patron_passes = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PatronPasses);
            }
        }

        /// <summary>
        /// Fields are set directly rather than through the setters, so building an instance raises
        /// no PropertyChanged; no handler could be attached at that point anyway.
        /// </summary>
        public SaleLine()
        {
            _reset();

        }

        /// <summary>
        /// Only IsPaid and PatronPasses are touched here. It is called only from the constructor,
        /// so it never clears the other fields of an instance already in use.
        /// </summary>
        private void _reset()
        {

            _is_paid = "F";
            // Starting with an empty list lets readers enumerate PatronPasses without a null
            // check, until something assigns null through the setter.
            _patron_passes = new List<PatronPass>();

        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes ready-made event args instead of a property name, so each setter passes its
        /// PropertyChangedEventArgsCache entry.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The event is read once into a local, so a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException. With no
            // subscribers, nothing happens.
            var handler = this.PropertyChanged;
            // Handlers run synchronously on the setter's thread after the field has already
            // changed, so they read the new value. An exception from a handler leaves the setter
            // with the new value already stored.
            handler?.Invoke(this, eventArgs);
        }

    }
}
