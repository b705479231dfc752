/*
 * Drives the app through a Harness with text commands (taps, typing, scans, picks) and checks the
 * screen text each step returns, then reads what the service kept through harness.Store. Each test
 * opens the member-admission flow and follows one path: a lookup that admits and records a sale,
 * lookups that end in alerts, or searches that find several patrons or come from a card. The
 * harness is disposed by its using block when each test ends.
 */
using System.Linq;
using TalritecApi;
using Xunit;
using ZXing;

namespace VeldeRo.Tests
{
    /// <summary>
    /// Admitting members.
    /// </summary>
    public class MemberTests
    {
        [Fact]
        public void MemberFoundByIdIsAdmittedAndTheSaleRecorded()
        {
            using (var harness = new Harness())
            {
                string screen = harness.Open("Admit Member Card");
                Assert.Contains("entry Select Ticket Package: MEMBER", screen);

                // Typing the id and pressing return on the same field runs the lookup, and a
                // single match goes directly to the entry page.
                screen = harness.Do("tap Lookup", "type \"Patron ID\" 1001", "enter \"Patron ID\"");
                Assert.Contains("(MemberEntryPage)", screen);
                Assert.Contains("Mary Member", screen);
                Assert.Contains("Number in Family:", screen);
                Assert.Contains("Sam, Sue", screen);
                Assert.Contains("button Select Categories to Admit (off)", screen);

                // Three taps, two on the same target, match the count of 3 in the button label and
                // the quantities 2 and 1 asserted below; admitting returns to the MembershipPage.
                screen = harness.Do("tap 8", "tap 8", "tap 11", "tap \"Admit Selected (3)\"");
                Assert.Contains("(MembershipPage)", screen);

                // Single fails on zero or several sales, so this test relies on the data holding
                // no sale before the admission.
                var sale = harness.Store.Array("Sales").Single();
                Assert.Equal(1001, Store.I(sale, "PatronId"));
                Assert.Equal(3, Store.I(sale, "SalesType"));
                Assert.Equal("gate", Store.S(sale, "Cashier"));
                var lines = sale["SaleLines"].AsArray();
                Assert.Equal(new int?[] { 1, 2 }, lines.Select(l => Store.I(l, "AdmissionCategoryId")).ToArray());
                Assert.Equal(new int?[] { 2, 1 }, lines.Select(l => Store.I(l, "CategoryNumber")).ToArray());
                Assert.All(lines, l => Assert.Equal(1, Store.I(l, "EventId")));
                Assert.All(lines, l => Assert.Equal(1, Store.I(l, "TicketTypeId")));
                // LinePrice is parsed from its JSON text as a decimal, so 0 and 0.0 both equal 0m.
                Assert.All(lines, l => Assert.Equal(0m, decimal.Parse(l["LinePrice"].ToString())));
            }
        }

        [Fact]
        public void NonMembersExpiredMembersAndNoMatchAreAlerted()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Member Card");
                string screen = harness.Do("tap Lookup", "type \"Patron ID\" 1003", "enter \"Patron ID\"");
                Assert.Contains("No Membership Found - Patron ID: 1003 does not have a membership", screen);

                screen = harness.Do("tap OK", "type \"Patron ID\" 1002", "enter \"Patron ID\"");
                // The alert joins its two lines with a newline and shows the date as
                // month/day/year.
                Assert.Contains("Patron ID: 1002 has an expired membership.\nMembership Expired: 06/30/2020", screen);

                screen = harness.Do("tap OK", "type \"Patron ID\" 4242", "enter \"Patron ID\"");
                Assert.Contains("No Match - No matching record found for Patron ID: 4242", screen);

                // A CODE39 read of letters is refused with an error instead of being searched.
                screen = harness.Do("tap OK", "scan CODE39 ABC");
                Assert.Contains("Error - Barcode is not numeric - ABC", screen);

                // A lookup the service fails is alerted, from the return key or the search button.
                harness.ChangeGatePassword();
                screen = harness.Do("tap OK", "type \"Patron ID\" 1001", "enter \"Patron ID\"");
                Assert.Contains("ALERT: Error - TalritecAPI error - Unauthorized", screen);
                screen = harness.Do("tap OK", "tap icon_search_white.png");
                Assert.Contains("ALERT: Error - TalritecAPI error - Unauthorized", screen);
            }
        }

        [Fact]
        public void SeveralMatchesAreListedAndOneChosen_CameraAndScannerFindMembers()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Member Card");
                string screen = harness.Do("tap Lookup", "type \"Last Name\" smith", "enter \"Zip Code\"");
                Assert.Contains("(MemberSelectPage)", screen);
                Assert.Contains("row: Sam Smith", screen);

                screen = harness.Do("pick \"Sue Smith\"");
                Assert.Contains("(MemberEntryPage)", screen);
                Assert.Contains("Sue Smith", screen);

                // Adding zip 10005 narrows the search to one patron, so the entry page opens
                // without the select page.
                screen = harness.Do("back", "back", "tap Lookup", "type \"Last Name\" smith", "type \"Zip Code\" 10005", "enter \"Zip Code\"");
                Assert.Contains("Sue Smith", screen);
                Assert.Contains("(MemberEntryPage)", screen);

                // A card held up opens one member entry page.
                harness.Do("back", "tap \"Scan Card via Camera\"");
                screen = harness.Hold(BarcodeFormat.CODE_39, "9001");
                Assert.Contains("Mary Member", screen);
                Assert.Contains("(MembershipScanPage)", harness.Do("back"));

                // A scanner read of 1004 that matches more than one patron lists them on the
                // select page.
                screen = harness.Do("back", "scan CODE39 1004");
                Assert.Contains("(MemberSelectPage)", screen);
            }
        }
    }
}
