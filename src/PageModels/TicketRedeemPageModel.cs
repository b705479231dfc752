/*
 * Lets the user mark several tickets in a list and redeem them together. Init takes the
 * List<Ticket> to show. Tapping a row or changing its checkbox leads to a recount of the marked
 * tickets into RedeemCount, which also drives the button label and the TicketIsSelected flag.
 * RedeemCommand builds a TicketLine for each marked ticket, adds a cashier override where the row
 * asks for one, redeems it, and then sets ShowComplete.
 */
using FreshMvvm;
using System;
using System.Collections.Generic;
using VeldeRo.Models;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace VeldeRo.PageModels
{
    class TicketRedeemPageModel : VeldeRoBasePageModel
    {
        private List<Ticket> _tickets;
        public List<Ticket> Tickets
        {
            get => _tickets;
            set
            {
                if (Equals(_tickets, value)) return;
                _tickets = value;
                RaisePropertyChanged(nameof(Tickets));
            }
        }

        private bool _showComplete;
        public bool ShowComplete
        {
            get => _showComplete;
            set
            {
                if (_showComplete == value) return;
                _showComplete = value;
                RaisePropertyChanged(nameof(ShowComplete));
            }
        }

        // Redeem button properties
        public string RedeemButtonText
        {
            get
            {
                // Example: three marked tickets give "Redeem Selected (3)"; zero gives the prompt
                // text.
                if (RedeemCount > 0)
                    return "Redeem Selected (" + RedeemCount.ToString() + ")";
                else
                    return "Select Tickets to Redeem";
            }
        }

        private int _redeemCount ;
        public int RedeemCount
        {
            get => _redeemCount;
            set
            {
                if (_redeemCount == value) return;
                _redeemCount = value;
                // RedeemButtonText and TicketIsSelected are computed from RedeemCount and have no
                // setters, so their changes are raised here.
                RaisePropertyChanged("RedeemButtonText"); // Redeem Button Text
                RaisePropertyChanged("TicketIsSelected"); // Redeem Button IsEnabled
                RaisePropertyChanged(nameof(RedeemCount));
            }
        }

        private void updateRedeemCount()
        {
            // Recounts the whole list instead of adjusting by one, so the count always matches the
            // IsRedeem flags, whichever command changed them.
            var tempCount = 0;
            foreach (var ticket in Tickets)
            {
                if (ticket.IsRedeem)
                    tempCount++;
            }
            RedeemCount = tempCount;
        }

        public Boolean TicketIsSelected
        {
            get => this.RedeemCount > 0;
        }

        public TicketRedeemPageModel() : base()
        {
            ShowComplete = false;
            // Equal to the default, so no notification fires.
            RedeemCount = 0;
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // Any other initData leaves Tickets null.
            if (initData is List<Ticket>)
            {
                Tickets = (List<Ticket>)initData;
                updateRedeemCount();
            }
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);
        }

        public Command RedeemCheckboxChangedCommand
        {
            get
            {
                return new Command(async (object obj) => 
                {
                    // Only recounts; unlike RedeemGridTappedCommand it neither flips IsRedeem nor
                    // checks RowState.
                    if (obj is Ticket item)
                    {
                        updateRedeemCount();
                    }
                });
            }
        }

        public Command RedeemGridTappedCommand
        {
            get
            {
                return new Command(async (object obj) =>
                {
                    if (obj is Ticket item)
                    {
                        // Rows whose RowState is "D" ignore taps and keep their IsRedeem value.
                        if (item.RowState != "D")
                        {
                            item.IsRedeem = !item.IsRedeem;
                            updateRedeemCount();
                        }
                    }
                });
            }
        }

        public Command RedeemCommand
        {
            get
            {
                return new Command(async (object obj) =>
                {
                    try
                    {
                        foreach (var ticket in Tickets)
                        {
                            if (ticket.IsRedeem)
                            {
                                // A fresh TicketLine carrying only the line id, cashier name and
                                // venue id is redeemed, not an object taken from the list.
                                var tempTicketLine = new TicketLine();
                                tempTicketLine.TicketLinesId = ticket.TicketLinesId;
                                tempTicketLine.Cashier = AppConfig.User.UserName;
                                // Needs AppConfig.ScannerEvent and its Venue; a null there throws
                                // into the catch below.
                                tempTicketLine.VenueId = AppConfig.ScannerEvent.Venue.Id;

                                if (ticket.RowAction == "Override")
                                {
                                    var cashierOverride = new TicketOverride();
                                    cashierOverride.TicketLinesId = ticket.TicketLinesId;
                                    cashierOverride.VenueId = AppConfig.ScannerEvent.Venue.Id;
                                    cashierOverride.OverrideDatetime = DateTime.Now;
                                    // The override's DisplayedError is the row's RowLine1 text.
                                    cashierOverride.DisplayedError = ticket.RowLine1;
                                    cashierOverride.UserName = AppConfig.User.UserName;
                                    tempTicketLine.Overrides.Add(cashierOverride);
                                }

                                // Lines are redeemed one at a time; an exception stops the loop,
                                // leaves earlier redemptions in place, skips ShowComplete and
                                // shows the message.
                                tempTicketLine.Redeem();
                            }
                        }

                        ShowComplete = true; // make visible
                    }
                    catch (Exception e)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() => { CoreMethods.DisplayAlert("Error", e.Message, "OK"); });
                    }
                });
            }
        }
    }
}
