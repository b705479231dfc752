using System;
using VeldeRo.Models;

namespace VeldeRo.PageModels
{
    public class VenueScanFormData
    {
        private Int32? _venueId;
        private Venue _venue;
        private Ticket _ticket;
        private int _selectedLine;
        public VenueScanFormData()
        {
            _reset();
        }

        public Int32? VenueId
        {
            get { return _venueId; }
            set { _venueId = value; }
        }
        public Venue Venue
        {
            get { return _venue; }
            set
            {
                _venue = value;
            }
        }
        public Ticket Ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }
        public int SelectedLine
        {
            get { return _selectedLine; }
            set { _selectedLine = value; }
        }

        public Boolean IsSuccessful { get; set; }

        private void _reset()
        {
            _venueId = null;
            // A fresh Venue object rather than null, so readers of Venue get an instance even
            // before one is assigned.
            _venue = new Venue();
            _ticket = null;
            _selectedLine = 0;
            this.IsSuccessful = false;
        }
    }

}
