/*
 * Defines a cart item model and an exception type for invalid cart items. SalesCartItem follows
 * the same pattern as the sales line model: each setter returns early when the value is unchanged,
 * otherwise stores it and raises PropertyChanged with an entry from PropertyChangedEventArgsCache.
 * It uses the same cache entries that the sales line model uses for properties with matching
 * names. The constructor gives Tickets an empty list and leaves every other field null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace VeldeRo.Models
{
    /// <summary>
    /// An exception for an invalid SalesCartItem.
    /// </summary>
    public class SalesCartItemException : Exception
    {
        /// <summary>
        /// The message is kept in this field and returned by the overridden Message; the base
        /// Exception constructor is not given it. A null message makes Message return null.
        /// </summary>
        private string _message;

        public SalesCartItemException(string message)
        {
            _message = message;
        }

        public override string Message
        {
            get { return _message; }
        }

    }

    /// <summary>
    /// A model class representing a sales cart item.
    /// </summary>
    public class SalesCartItem : INotifyPropertyChanged
    {


        /// <summary>
        /// As in the sales line model, null means "not set" and differs from 0 or false, so moving
        /// from null to 0 raises a notification.
        /// </summary>
        private int? _id;
        private int? _sales_number;
        private int? _category_number;
        private int? _sales_type;
        private int? _ticket_type_id;
        private int? _admission_category_id;
        private decimal? _item_price;
        private string _description;
        private bool? _tks_item;

        private List<Ticket> _tickets;

        public int? Id
        {
            get { return _id; }
            set
            {
                if(_id == value) return;
                _id = value;
                // Id uses the same cache entry as the sales line's Id, so both classes raise the
                // same property name.
                OnPropertyChanged(PropertyChangedEventArgsCache.Id);
            }
        }
        public int? SalesNumber
        {
            get { return _sales_number; }
            set
            {
                if (SalesNumber == value) return;
                _sales_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SalesNumber);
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
        public decimal? ItemPrice
        {
            get { return _item_price; }
            set
            {
                if (ItemPrice == value) return;
                _item_price = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.ItemPrice);
            }
        }
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value) return;
                _description = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Description);
            }
        }
        public bool? TksItem
        {
            get { return _tks_item; }
            set
            {
                if (TksItem == value) return;
                _tks_item = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.TksItem);
            }
        }
        public List<Ticket> Tickets
        {
            get { return _tickets; }
            set
            {
                // The list is compared by reference: changing its contents raises nothing, and
                // only assigning another instance notifies.
                if (_tickets == value) return;
                _tickets = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Tickets);
            }
        }

        public SalesCartItem()
        {
            // _reset writes the field directly, so construction raises no PropertyChanged.
            _reset();

        }

        private void _reset()
        {
            _tickets = new List<Ticket>();


        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The handler is read once into a local and invoked synchronously after the field
            // write, so handlers see the new value.
            var handler = this.PropertyChanged;
            handler?.Invoke(this, eventArgs);
        }

    }
}
