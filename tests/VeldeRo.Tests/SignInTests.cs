/*
 * Covers sign-in and what follows it: refused and wrong credentials, a missing service URL,
 * picking the event that enables the admit menu items, and signing out. It also checks the footer
 * and what resume does. Each test makes a fresh Harness, and SignIn returns the resulting screen
 * text, using the gate user when no credentials are given.
 */
using Xunit;

namespace VeldeRo.Tests
{
    /// <summary>
    /// Sign-in, event selection, the footer and resume.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void ValidUserSignsInToEventSelection()
        {
            using (var harness = new Harness())
            {
                string screen = harness.SignIn();
                Assert.Contains("(SelectEventPage)", screen);
                Assert.Contains("Signed in as gate", screen);
            }
        }

        [Fact]
        public void RefusedUserThenAnotherUserSignsInAsThatUser()
        {
            using (var harness = new Harness())
            {
                // A user the service accepts but this application does not allow is turned away
                // with a different message from a wrong password.
                Assert.Contains("User not authorized for this application.", harness.SignIn("office", "office1"));
                string screen = harness.SignIn("gate", "wrong");
                Assert.Contains("Authentication Failed!", screen);
                Assert.Contains("(LoginPage)", screen);

                screen = harness.SignIn("gate", "gate1");
                Assert.Contains("Signed in as gate", screen);
                // The password kept in the config comes from the last, successful sign-in, not
                // from the earlier failed attempt.
                Assert.Equal("gate1", VeldeRo.Models.AppConfig.GetInstance().User.Password);
            }
        }

        [Fact]
        public void SignInWithoutAServiceUrlAlerts()
        {
            using (var harness = new Harness(withUrl: false))
            {
                Assert.Contains("ALERT: Error - Talritec API web service URL not configured.", harness.SignIn());
            }
        }

        [Fact]
        public void ChosenEventEnablesTheAdmitItemsAndSignOutReturns()
        {
            using (var harness = new Harness())
            {
                string screen = harness.SignIn();
                // Until an event is chosen, the admit items are rendered disabled.
                Assert.Contains("menu: Admit Ticket (off)", screen);

                screen = harness.Do("tap edit_black");
                Assert.Contains("row: EXH - Main Hall", screen);
                Assert.Contains("row: STARS - Star Dome", screen);

                screen = harness.Do("pick STARS");
                Assert.Contains("entry Select Event: STARS - Star Dome", screen);
                // The newline right after the label shows the line has no "(off)" suffix, so the
                // item is enabled.
                Assert.Contains("menu: Admit Ticket\n", screen);
                Assert.Contains("menu: Admit Member Card\n", screen);
                Assert.Contains("menu: Admit Pass\n", screen);
                // Picking STARS stores its event id, 2, as the scanner event, and AppConfigEventId
                // reads it back.
                Assert.Equal(2, AppConfigEventId());

                screen = harness.Do("tap \"Sign Out\"");
                Assert.Contains("(LoginPage)", screen);
            }
        }

        [Fact]
        public void FooterShowsVersionClientAndCashier_ResumeRefreshesTheTopPage()
        {
            using (var harness = new Harness())
            {
                string screen = harness.Open("Admit Ticket");
                Assert.Contains("DEMO", screen);
                Assert.Contains("VeldeRo v", screen);
                Assert.Contains("  gate\n", screen);

                screen = harness.Do("tap Lookup", "type \"Ticket Number\" 5001-1", "resume");
                // Resume rebuilds the top page, so text typed before it is gone.
                Assert.DoesNotContain("entry Ticket Number: 5001-1", screen);

                // The scanner handler is attached once after the refresh: one scan, one alert.
                screen = harness.Do("scan QRCODE 5001-1");
                // Counting the matches, not just checking for the text, catches a handler attached
                // twice, which would raise two alerts for one scan.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "Invalid barcode type"));
            }
        }

        private static int AppConfigEventId() => VeldeRo.Models.AppConfig.GetInstance().ScannerEvent.Id;
    }
}
