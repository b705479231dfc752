/*
 * Drives the pass-admission screens through a test harness with scripted taps, typing, scans and
 * camera frames. Each step's result is checked in the rendered screen text and in the harness
 * store. One test traces a successful admission into a sale line and the pass's counter. The other
 * walks through each rejection alert and a failing service call.
 */
using System.Linq;
using TalritecApi;
using Xunit;
using ZXing;

namespace VeldeRo.Tests
{
    /// <summary>
    /// Admitting passes.
    /// </summary>
    public class PassTests
    {
        [Fact]
        public void PassIsAdmittedAndCountedOnThePass()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Pass");
                // Pressing return on the field runs the lookup. A known pass opens the entry page
                // with the admit button disabled until a category is picked.
                string screen = harness.Do("tap Lookup", "type \"Pass Number\" PASS00000001", "enter \"Pass Number\"");
                Assert.Contains("(PassEntryPage)", screen);
                Assert.Contains("button Select Category to Admit (off)", screen);

                screen = harness.Do("pick Child", "tap Admit");
                Assert.Contains("(PassPage)", screen);

                // Calling Single() on both the sales and their lines also asserts that the
                // admission wrote exactly one sale holding exactly one line.
                var line = harness.Store.Array("Sales").Single()["SaleLines"].AsArray().Single();
                Assert.Equal(2, Store.I(line, "AdmissionCategoryId"));
                Assert.Equal(1, Store.I(line, "CategoryNumber"));
                Assert.Equal(1001, Store.I(line, "PatronId"));
                Assert.Equal("PASS00000001", Store.S(line["PatronPasses"].AsArray().Single(), "PassNumber"));
                // The pass record itself is updated, and its admissions counter reads 1 after this
                // one admission.
                Assert.Equal(1, Store.I(harness.Store.Pass("PASS00000001"), "AdmissionsUsed"));
            }
        }

        [Fact]
        public void WrongLengthUnknownAndInvalidPassesAreAlerted_CameraAndScannerFindPasses()
        {
            using (var harness = new Harness())
            {
                harness.Open("Admit Pass");
                // A number of the wrong length gets the same no-result alert as an unknown number
                // of the right length.
                string screen = harness.Do("tap Lookup", "type \"Pass Number\" PASS1", "enter \"Pass Number\"");
                Assert.Contains("Invalid Pass - No result found for pass#: PASS1", screen);

                screen = harness.Do("tap OK", "type \"Pass Number\" PASS00000099", "enter \"Pass Number\"");
                Assert.Contains("Invalid Pass - No result found for pass#: PASS00000099", screen);

                screen = harness.Do("tap OK", "scan CODE39 PASS00000003");
                Assert.Contains("Invalid Pass - Pass PASS00000003 has been voided", screen);

                // A pass held up is alerted once.
                harness.Do("tap OK", "tap \"Scan Pass via Camera\"");
                screen = harness.Hold(BarcodeFormat.CODE_128, "PASS00000002");
                Assert.Contains("Invalid Pass - Pass PASS00000002 expired on 12/31/2020", screen);
                // Hold keeps the code in front of the camera across frames, and only one alert is
                // recorded, so repeated reads of the same code don't stack alerts.
                Assert.Single(harness.Host.Alerts);

                screen = harness.Do("tap OK", "camera QR_CODE PASS00000001");
                Assert.Contains("(PassEntryPage)", screen);

                // A lookup the service fails is alerted, from the return key or the search button.
                harness.Do("back", "back");
                // Changing the gate password makes the signed-in credentials out of date, so the
                // next lookups come back Unauthorized from both the return key and the search
                // icon.
                harness.ChangeGatePassword();
                screen = harness.Do("tap Lookup", "type \"Pass Number\" PASS00000001", "enter \"Pass Number\"");
                Assert.Contains("ALERT: Error - TalritecAPI error - Unauthorized", screen);
                screen = harness.Do("tap OK", "tap icon_search_white.png");
                Assert.Contains("ALERT: Error - TalritecAPI error - Unauthorized", screen);
            }
        }
    }
}
