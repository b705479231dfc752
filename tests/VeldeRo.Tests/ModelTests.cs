using System;
using System.Linq;
using VeldeRo.Models;
using Xunit;

namespace VeldeRo.Tests
{
    /// <summary>
    /// The models' rules, and their public calls against the service stand-in.
    /// </summary>
    public class ModelTests
    {
        [Fact]
        public void TicketLineCheckGivesEachStatus()
        {
            var venue = new Venue { Id = 1 };
            // Line checks compare against this shared event, so event 1 and venue 1 are what the
            // default line below matches.
            AppConfig.GetInstance().ScannerEvent = new Event { Id = 1, Venue = venue };
            var config = new VenueScanConfig { EarlyEntryMin = 30, LateEntryMin = 60 };
            DateTime now = DateTime.Now;
            Ticket.TicketStatus Check(Action<TicketLine> change, Ticket parent = null)
            {
                // The default line matches event 1, venue 1 and today under a Ticket with no
                // dates, so each case below changes one thing from a VALID line.
                var line = new TicketLine { EventId = 1, VenueId = 1, AdmissionDate = now.Date, Parent = parent ?? new Ticket() };
                change(line);
                return line.Check(config);
            }

            Assert.Equal(Ticket.TicketStatus.VALID, Check(l => { }));
            Assert.Equal(Ticket.TicketStatus.VOID, Check(l => l.StatusCode = "V"));
            Assert.Equal(Ticket.TicketStatus.USED, Check(l => l.StatusCode = "U"));
            Assert.Equal(Ticket.TicketStatus.EXPIRED, Check(l => { }, new Ticket { ExpirationDate = now.AddDays(-1) }));
            Assert.Equal(Ticket.TicketStatus.BEFORE_START_DATE, Check(l => { }, new Ticket { BeginDate = now.AddDays(1) }));
            Assert.Equal(Ticket.TicketStatus.WRONG_EVENT, Check(l => l.EventId = 2));
            Assert.Equal(Ticket.TicketStatus.WRONG_VENUE, Check(l => l.VenueId = 2));
            Assert.Equal(Ticket.TicketStatus.WRONG_DATE, Check(l => l.AdmissionDate = now.Date.AddDays(-1)));
            // With EarlyEntryMin 30, a start 31 minutes ahead is early and one 29 minutes ahead is
            // inside the window; with LateEntryMin 60, a start 61 minutes past is late.
            Assert.Equal(Ticket.TicketStatus.EARLY, Check(l => l.PerformanceDateTime = now.AddMinutes(31)));
            Assert.Equal(Ticket.TicketStatus.VALID, Check(l => l.PerformanceDateTime = now.AddMinutes(29)));
            Assert.Equal(Ticket.TicketStatus.LATE, Check(l => l.PerformanceDateTime = now.AddMinutes(-61)));
            // Cleared so the shared AppConfig does not carry this event into other tests.
            AppConfig.GetInstance().ScannerEvent = null;
        }

        [Fact]
        public void PassIsValidGivesEachReason()
        {
            DateTime today = DateTime.Now.Date;
            string Reason(PatronPass pass)
            {
                pass.PassNumber = "P1";
                pass.IsValid(out string reason);
                return reason;
            }

            // Each refused pass lies one day outside its bound, and its date shows as MM/dd/yyyy
            // in the reason.
            Assert.Equal("Pass P1 is not valid until " + today.AddDays(1).ToString("MM/dd/yyyy"), Reason(new PatronPass { BeginDate = today.AddDays(1) }));
            Assert.Equal("Pass P1 expired on " + today.AddDays(-1).ToString("MM/dd/yyyy"), Reason(new PatronPass { ExpirationDate = today.AddDays(-1) }));
            Assert.Equal("Pass P1 has been voided", Reason(new PatronPass { IsVoid = true }));
            Assert.Equal("Pass P1 has no admissions left", Reason(new PatronPass { AdmissionsAllowed = 2, AdmissionsUsed = 2 }));
            // Both bounds include their day: beginning and expiring today with 1 of 2 admissions
            // used is valid, and the reason comes back empty, not null.
            Assert.True(new PatronPass { BeginDate = today, ExpirationDate = today, AdmissionsAllowed = 2, AdmissionsUsed = 1 }.IsValid(out string none));
            Assert.Equal("", none);
        }

        [Fact]
        public void MembershipRunsThroughItsLastDay()
        {
            DateTime today = DateTime.Now.Date;
            var member = new Patron { MembershipExpirationDate = today };
            var expired = new Patron { MembershipExpirationDate = today.AddDays(-1) };
            var never = new Patron();

            // Expiring today still counts as a member, while no expiration date at all means not a
            // member.
            Assert.True(member.IsMember);
            Assert.Equal("Member through " + today.ToString("MM/dd/yyyy"), member.MembershipStatus);
            Assert.False(expired.IsMember);
            Assert.Equal("Membership expired " + today.AddDays(-1).ToString("MM/dd/yyyy"), expired.MembershipStatus);
            Assert.False(never.IsMember);
            Assert.Equal("Not a member", never.MembershipStatus);
        }

        [Fact]
        public void EmptyCartIsRefused()
        {
            var cart = new Cart(new VeldeRoConfig(), true, "gate");
            // An empty cart is refused by throwing CartException, with this exact message.
            Assert.Equal("The cart is empty.", Assert.Throws<CartException>(() => cart.PurchaseCart()).Message);
        }

        [Fact]
        public void WebTicketPricesComeFromItsVenuePrices()
        {
            var ticket = new WebTicket { Venue1Price = 10, Venue3Price = 5, Quantity = 2, DiscountTotal = 4 };
            // The asserted values fit 10 + 5 = 15 per item and 2 × 15 − 4 = 26 for the line, and
            // BasePrice equals that line price here.
            Assert.Equal(15, ticket.Itemprice);
            Assert.Equal(26, ticket.Lineprice);
            Assert.Equal(26, ticket.BasePrice);
            // SalesLinesBaseprice throws until SelectedTicketItem is set.
            Assert.Throws<WebTicketException>(() => ticket.SalesLinesBaseprice);

            ticket.SelectedTicketItem = 1;
            // With item 1 the values fit 10 × 2 = 20 and 20 − 4 = 16; item 2 gives 0.
            Assert.Equal(20, ticket.SalesLinesBaseprice);
            Assert.Equal(16, ticket.SalesLinesLineprice);
            ticket.SelectedTicketItem = 2;
            Assert.Equal(0, ticket.SalesLinesLineprice);
        }

        [Fact]
        public void ServiceCallsNeedCredentials()
        {
            using (var harness = new Harness(start: false))
            {
                var user = new User { UserName = "gate", Password = "gate1" };
                AppConfig.GetInstance().User = user;
                Assert.True(user.Authenticate());
                Assert.Equal(new[] { "EXH", "STARS" }, Event.getTodaysEvents().Select(e => e.EventCode));

                user.Password = "wrong";
                Assert.False(user.Authenticate());
                // GetBaseException reads the innermost exception, where the Unauthorized text is.
                Assert.Contains("Unauthorized", Assert.ThrowsAny<Exception>(() => Venue.GetAllVenues()).GetBaseException().Message);
            }
        }

        [Fact]
        public void VenuesUsersAndSalesAreLoaded_ALineIsRedeemedOnce()
        {
            using (var harness = new Harness(start: false))
            {
                AppConfig.GetInstance().User = new User { UserName = "gate", Password = "gate1" };
                Assert.Equal("Star Dome", Venue.GetVenue(2).VenueName);
                // LateEntryMin is unsigned, hence 60u.
                Assert.Equal(60u, Venue.GetVenue(1).ScanConfig.LateEntryMin);
                Assert.Equal(2, Venue.GetAllVenues().Count);
                Assert.Equal(new int?[] { 1, 2 }, Venue.GetVenuesForVenueGroup(1).Select(v => v.Id));
                Assert.Empty(Venue.GetVenuesForVenueGroup(2));
                Assert.Equal("Museum Campus", VenueGroup.GetVenueGroup(1).VenueGroupName);
                Assert.Single(VenueGroup.GetAllVenueGroups());
                Assert.Equal("MAIN", VenueList.GetInstance().Venues[1].VenueCode);
                // Each timed refill takes the service's changes and keeps the interval.
                VenueList.GetInstance().RefreshMinutes = 5;
                foreach (string name in new[] { "Great Hall", "Grand Hall" })
                {
                    harness.Store.ById("Venues", 1)["VenueName"] = name;
                    // Backdating LastRefresh by exactly RefreshMinutes is enough to make the next
                    // read of Venues fetch again.
                    VenueList.GetInstance().LastRefresh = DateTime.Now.AddMinutes(-5);
                    Assert.Equal(name, VenueList.GetInstance().Venues[1].VenueName);
                }

                Assert.Equal(new[] { "gate", "office" }, User.LoadAllUsers().Select(u => u.UserName));
                Assert.All(User.LoadAllUsers(), u => Assert.Null(u.Password));
                Assert.False(User.LoadUser("office").CanAdmitViaScanner);

                var sale = new Sale { Cashier = "gate", SalesType = 1 };
                sale.SaleLines.Add(new SaleLine { EventId = 1, CategoryNumber = 2 });
                sale.Save();
                Sale loaded = Sale.GetSale(sale.SalesNumber.Value);
                Assert.Equal("gate", loaded.Cashier);
                Assert.Equal(2, loaded.SaleLines.Single().CategoryNumber);

                var line = new TicketLine { TicketLinesId = 101, VenueId = 1, Cashier = "gate" };
                line.Redeem();
                Assert.Contains("Ticket line already used", Assert.ThrowsAny<Exception>(() => line.Redeem()).Message);
                var otherVenue = new TicketLine { TicketLinesId = 102, VenueId = 2 };
                Assert.Contains("Override required", Assert.ThrowsAny<Exception>(() => otherVenue.Redeem()).Message);
            }
        }
    }
}
