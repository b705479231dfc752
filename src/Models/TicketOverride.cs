using System;

namespace VeldeRo.Models
{
    /// <summary>
    /// A cashier's override of a ticket line's error, sent with its redemption.
    /// </summary>
    public class TicketOverride
    {
        public int? TicketLinesId { get; set; }
        public int? VenueId { get; set; }
        public DateTime OverrideDatetime { get; set; }
        public string DisplayedError { get; set; }
        public string UserName { get; set; }
    }
}
