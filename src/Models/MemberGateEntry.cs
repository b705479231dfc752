namespace VeldeRo.Models
{
    /// <summary>
    /// A member's or pass holder's admission at the gate. Its event, venue, performance and
    /// ticket type are the scanner selection in AppConfig; it costs nothing.
    /// </summary>
    public class MemberGateEntry : CartItemBase
    {
        #region --- MEMBERS ---

        private PatronPass _patron_pass;

        #endregion --- MEMBERS ---

        /// <summary>
        /// The config is what the callers have at hand; a free gate admission takes nothing from it.
        /// </summary>
        public MemberGateEntry(VeldeRoConfig config)
        {
            _reset();
        }

        #region --- PROPERTIES ---

        /// <summary>
        /// The pass the admission is counted on, if any.
        /// </summary>
        public PatronPass PatronPass
        {
            get => _patron_pass;
            set
            {
                if (Equals(_patron_pass, value)) return;
                _patron_pass = value;
                NotifyPropertyChanged(nameof(PatronPass));
            }
        }

        public override int? EventId => AppConfig.GetInstance().ScannerEvent?.Id;
        public override int? VenueId => AppConfig.GetInstance().ScannerEvent?.Venue?.Id;
        public override int? PerformanceId => AppConfig.GetInstance().ScannerPerformance?.Id;
        public override int? TicketTypeId => AppConfig.GetInstance().ScannerTicketType?.Id;

        #endregion --- PROPERTIES ---
    }
}
