/*
 * Lets the user pick which of today's events the scanner works against, and keeps that choice in
 * AppConfig.ScannerEvent. Init loads the events from Event.getTodaysEvents and preselects a lone
 * event. ViewIsAppearing then shows whatever AppConfig.ScannerEvent holds, and ViewIsDisappearing
 * writes a non-null SelectedEvent back to it. EventChangedCommand handles a list selection: it
 * stores the picked event at once, enables or disables the admission toolbar items and raises
 * OptionsSelected.
 */
using System;
using System.Collections.Generic;
using FreshMvvm;
using VeldeRo.Models;
using VeldeRo.Pages;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace VeldeRo.PageModels
{
    public class SelectEventPageModel : VeldeRoBasePageModel
    {
        // Configuration
        public User User => AppConfig.GetInstance().User;

        private List<Event> _todaysEvents;
        public List<Event> TodaysEvents
        {
            get => _todaysEvents;
            set
            {
                if (Equals(_todaysEvents, value)) return;
                _todaysEvents = value;
                RaisePropertyChanged(nameof(TodaysEvents));
            }
        }

        private bool _optionsSelected;
        public bool OptionsSelected
        {
            get => _optionsSelected;
            set
            {
                if (_optionsSelected == value) return;
                _optionsSelected = value;
                RaisePropertyChanged(nameof(OptionsSelected));
            }
        }

        private Event _selectedEvent;
        public Event SelectedEvent
        {
            get => _selectedEvent;
            set
            {
                if (Equals(_selectedEvent, value)) return;
                _selectedEvent = value;
                RaisePropertyChanged(nameof(SelectedEvent));
            }
        }

        public SelectEventPageModel() : base()
        {
            // bool already defaults to false, so the setter returns early and raises no change
            // notification; the line only states the starting value.
            OptionsSelected = false;
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            TodaysEvents = Models.Event.getTodaysEvents();
            // With zero or several events nothing is preselected and the user must choose; a count
            // of exactly one is the only auto-select case.
            if (TodaysEvents.Count == 1)
            {
                SelectedEvent = TodaysEvents[0];
                // Becomes the scanner event unless one is stored already, so ViewIsAppearing
                // keeps it and the admit items are on.
                AppConfig.ScannerEvent = AppConfig.ScannerEvent ?? SelectedEvent;
            }
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // Runs after Init, so a stored scanner event wins over the lone event Init found, and
            // a null stored value clears the selection.
            SelectedEvent = AppConfig.ScannerEvent;
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);
            // Store the selected event for use next time this page is used
            if (SelectedEvent != null)
            {
                // Only reached with a selection, so leaving the page with nothing selected keeps
                // the event stored earlier.
                AppConfig.ScannerEvent = SelectedEvent;
            }
        }

        public Command EventChangedCommand
        {
            get
            {
                // Each read of the property builds a new Command; the lambda awaits nothing, so it
                // runs to completion synchronously.
                return new Command(async (object obj) =>
                {
                    if (obj is SelectedItemChangedEventArgs arguments)
                    {
                        // A cleared selection gives null here, which the cast allows; a non-Event
                        // item would throw InvalidCastException.
                        var e = (Event)arguments.SelectedItem;
                        int? eventId = null;
                        if (arguments.SelectedItem != null)
                        {
                            eventId = e.Id;
                        }
                        int? venueId = null;
                        if (arguments.SelectedItem != null)
                        {
                            venueId = e.Venue.Id;
                        }

                        // Stored at once, not only on disappearing, so a cleared selection sets
                        // the scanner event to null here.
                        AppConfig.ScannerEvent = e;

                        // Example: picking an event gives eventId a value, so all six items are
                        // enabled; clearing the selection disables them. The null checks skip
                        // items that are null.
                        bool bEnabled = eventId.HasValue;
                        if (MemberCardToolbarItem != null) MemberCardToolbarItem.IsEnabled = bEnabled;
                        if (MemberCardToolbarItemSecond != null) MemberCardToolbarItemSecond.IsEnabled = bEnabled;
                        if (PassToolbarItem != null) PassToolbarItem.IsEnabled = bEnabled;
                        if (PassToolbarItemSecond != null) PassToolbarItemSecond.IsEnabled = bEnabled;
                        if (TicketToolbarItem != null) TicketToolbarItem.IsEnabled = bEnabled;
                        if (TicketToolbarItemSecond != null) TicketToolbarItemSecond.IsEnabled = bEnabled;

						if (AppConfig.ScannerEvent != null)
						{
                            // OptionsSelected is only ever set to true here, so a later cleared
                            // selection leaves it true.
                            OptionsSelected = true;
						}
                    }
                });
            }
        }

    }
}
