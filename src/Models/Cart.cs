using System;
using System.Collections.Generic;
using System.Linq;

namespace VeldeRo.Models
{
    /// <summary>
    /// Items bought or admitted together. PurchaseCart turns them into one Sale, a line an item,
    /// and saves it through the web service.
    /// </summary>
    public class Cart
    {
        public enum SalesTypes
        {
            /// <summary>
            /// Member entry by card: a member walk-up sale.
            /// </summary>
            MEC = Sale.SaleType.MEMBER_WALKUP
        }

        #region --- MEMBERS ---

        private readonly string _cashier;
        private readonly List<CartItemBase> _cart_items = new List<CartItemBase>();
        private int _sales_header_sales_type;

        #endregion --- MEMBERS ---

        /// <summary>
        /// The config and the gate-entry flag come from the callers; a gate admission at no
        /// charge needs neither to build its sale.
        /// </summary>
        public Cart(VeldeRoConfig config, bool isGateEntry, string cashier)
        {
            _cashier = cashier;
        }

        #region --- PROPERTIES ---

        /// <summary>
        /// The sale's type, a Sale.SaleType number.
        /// </summary>
        public int SalesHeaderSalesType
        {
            get => _sales_header_sales_type;
            set => _sales_header_sales_type = value;
        }

        #endregion --- PROPERTIES ---

        #region --- METHODS ---

        public void AddItem(CartItemBase item)
        {
            _cart_items.Add(item);
        }

        public Sale PurchaseCart()
        {
            return PurchaseCart(null);
        }

        /// <summary>
        /// Builds the sale for the patron (or for the pass holder when no patron is given) and
        /// saves it; the sale number comes back from the service. An empty cart throws.
        /// </summary>
        public Sale PurchaseCart(Patron patron)
        {
            if (_cart_items.Count == 0)
            {
                throw new CartException("The cart is empty.");
            }

            DateTime now = DateTime.Now;
            int? patronId = patron?.PatronId
                ?? _cart_items.OfType<MemberGateEntry>().Select(item => item.PatronPass?.PatronId).FirstOrDefault(id => id != null);

            Sale sale = new Sale();
            sale.SalesDate = now;
            sale.AdmissionDate = _cart_items[0].AdmissionDate;
            sale.PatronId = patronId;
            sale.Cashier = _cashier;
            sale.SalesType = SalesHeaderSalesType;
            sale.NumberInGroup = _cart_items.Sum(item => item.Quantity);
            sale.TotalDue = _cart_items.Sum(item => item.Lineprice);

            int lineNumber = 1;
            foreach (CartItemBase item in _cart_items)
            {
                SaleLine line = new SaleLine();
                line.LineNumber = lineNumber++;
                line.AdmissionDate = item.AdmissionDate;
                line.AdmissionTime = item.AdmissionTime;
                line.EventId = item.EventId;
                line.VenueId = item.VenueId;
                line.PerformanceId = item.PerformanceId;
                line.TicketTypeId = item.TicketTypeId;
                line.AdmissionCategoryId = item.AdmissionCategoryId;
                line.CategoryNumber = item.CategoryNumber;
                line.BasePrice = item.SalesLinesBaseprice;
                line.LinePrice = item.SalesLinesLineprice;
                line.Cashier = _cashier;
                line.SalesType = SalesHeaderSalesType;
                line.LineType = item.LineType;
                line.FamilyId = item.FamilyId;
                line.GiftNumber = item.GiftNumber;
                line.PatronId = patronId;
                line.SalesDate = now;
                if (item is MemberGateEntry entry && entry.PatronPass != null)
                {
                    line.PatronPasses.Add(entry.PatronPass);
                }
                sale.SaleLines.Add(line);
            }

            sale.Save();
            return sale;
        }

        #endregion --- METHODS ---
    }
}
