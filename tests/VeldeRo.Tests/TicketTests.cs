/*
 * Exercises ticket admission: lookup by ticket or sales number, choosing rows to redeem, and
 * sorting camera and scanner reads by barcode format and by whether the text has a dash. Results
 * are checked on screen and in the harness store. StoredLine fetches a ticket line by id to show
 * its status, cashier and overrides. Bad formats and errors the service returns must both come
 * back as alerts.
 */
using System.Linq;
using TalritecApi;
using Xunit;
using ZXing;

namespace VeldeRo.Tests
{
    /// <summary>
    /// Admitting tickets.
    /// </summary>
    public class TicketTests
    {
        [Fact]
        public void ChosenRowsAreRedeemedAndShowAsUsedNextTime()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Ticket");
                string screen = harness.Do("tap Lookup", "type \"Ticket Number\" 5001-1", "enter \"Ticket Number\"");
                Assert.Contains("(TicketRedeemPage)", screen);
                // Both lines of ticket 5001-1 start selected, so the button counts 2.
                Assert.Contains("button Redeem Selected (2)", screen);

                // Leave the child line out, redeem the adult line.
                screen = harness.Do("check 9", "tap \"Redeem Selected (1)\"");
                Assert.Contains("(TicketsPage)", screen);
                Assert.Equal("U", Store.S(harness.Store.StoredLine(101), "StatusCode"));
                Assert.Equal("gate", Store.S(harness.Store.StoredLine(101), "RedemptionCashier"));
                // Only the redeemed line gets a status code; the unchecked line's stays null.
                Assert.Null(Store.S(harness.Store.StoredLine(102), "StatusCode"));

                screen = harness.Do("type \"Ticket Number\" 5001-1", "tap icon_search_white.png");
                Assert.Contains("row: USED", screen);
                Assert.Contains("button Redeem Selected (1)", screen);
                // On the second lookup the redeemed line shows as USED and the count falls to 1;
                // exactly two rows render as an unticked, disabled checkbox.
                Assert.Equal(2, screen.Split('\n').Count(line => line.Contains("check [ ] (off)")));
            }
        }

        [Fact]
        public void CameraAndScannerRouteByFormatAndDash()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Ticket");
                string screen = harness.Do("tap \"Scan Ticket via Camera\"", "camera CODE_39 5001-1");
                // Over the camera, CODE_39 with a dashed ticket number is refused as the wrong
                // barcode type. The same format without a dash, 5002, is taken as a sales number.
                Assert.Contains("ALERT: Error - Invalid barcode type.", screen);

                // Closing the alert resumes the camera; a ticket held up opens one redeem page.
                harness.Do("tap OK");
                // AZTEC with a dashed number is read as a ticket. Holding it opens only one redeem
                // page, so a single back returns to the scan page.
                screen = harness.Hold(BarcodeFormat.AZTEC, "5001-1");
                Assert.Contains("row: Adult - EXH", screen);
                Assert.Contains("(TicketScanPage)", harness.Do("back"));

                screen = harness.Do("back", "tap \"Scan Ticket via Camera\"", "camera CODE_39 5002");
                Assert.Contains("Ticket 5002-1", screen);

                // From the hardware scanner, DATAMATRIX with a bare number is likewise looked up
                // as a sales number.
                screen = harness.Do("back", "back", "scan DATAMATRIX 5003");
                Assert.Contains("row: VOID", screen);

                // QRCODE from the scanner carrying a dashed ticket number is refused as the wrong
                // barcode type.
                screen = harness.Do("back", "scan QRCODE 5001-1");
                Assert.Contains("ALERT: Error - Invalid barcode type.", screen);

                // Aztec is switched off on the scanner for UPC-E; a disabled symbology is not read.
                screen = harness.Do("tap OK", "scan UPCE0 5001");
                Assert.DoesNotContain("ALERT", screen);
            }
        }

        [Fact]
        public void BadNumbersAndUnknownTicketsAreAlerted()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Ticket");
                string screen = harness.Do("tap Lookup", "type \"Ticket Number\" 5001", "enter \"Ticket Number\"");
                // A ticket number needs a dash and a sales number must be all digits, and each
                // breach gets a format alert instead of a lookup result.
                Assert.Contains("Error - Ticket Number has incorrect format - 5001", screen);

                screen = harness.Do("tap OK", "type \"Ticket Number\" 9999-1", "enter \"Ticket Number\"");
                Assert.Contains("Invalid Ticket - No tickets found for number - 9999-1", screen);

                screen = harness.Do("tap OK", "type \"Sales Number\" 12a", "enter \"Sales Number\"");
                Assert.Contains("Error - Sales Number has incorrect format - 12a", screen);

                // A lookup the service fails is alerted, typed or scanned.
                harness.ChangeGatePassword();
                screen = harness.Do("tap OK", "type \"Ticket Number\" 5001-1", "enter \"Ticket Number\"");
                Assert.Contains("ALERT: Error - TalritecAPI error - Unauthorized", screen);
                screen = harness.Do("tap OK", "scan AZTEC 5001-1");
                Assert.Contains("ALERT: Error - TalritecAPI error - Unauthorized", screen);
            }
        }

        [Fact]
        public void OverrideRowIsRedeemedWithTheOverrideRecorded_UsedLineRefused()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Ticket");
                string screen = harness.Do("tap Lookup", "type \"Sales Number\" 5002", "enter \"Sales Number\"");
                // Lines the service flags are shown with their reason in front, and none is
                // preselected, so the redeem button starts disabled.
                Assert.Contains("row: WRONG EVENT - Adult - STARS", screen);
                Assert.Contains("row: WRONG DATE - Adult - EXH", screen);
                Assert.Contains("Select Tickets to Redeem (off)", screen);

                // Tapping a flagged row selects it as an override, and redeeming records the
                // reason shown onto the stored line.
                screen = harness.Do("tap \"WRONG DATE\"", "tap \"Redeem Selected (1)\"");
                Assert.Contains("(TicketsPage)", screen);
                var overrides = harness.Store.StoredLine(202)["Overrides"].AsArray();
                Assert.Equal("WRONG DATE - Adult - EXH", Store.S(overrides.Single(), "DisplayedError"));

                // A line used since the rows were shown is refused with the service's reason.
                harness.Do("type \"Ticket Number\" 5001-1", "enter \"Ticket Number\"");
                // Marking the line used directly in the store, after its rows were fetched, makes
                // the redeem clash with the service's state.
                harness.Store.StoredLine(101)["StatusCode"] = "U";
                screen = harness.Do("tap \"Redeem Selected (2)\"");
                Assert.Contains("Error - TalritecAPI error - Conflict:Ticket line already used", screen);
            }
        }
    }
}
