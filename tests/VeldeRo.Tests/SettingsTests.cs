/*
 * Checks how the connection URL gets into the app config and stays there, whether it is typed on
 * the settings screen or read from a QR code by camera or hardware scanner. Each harness starts
 * without a URL, so Save begins disabled.
 */
using VeldeRo.Models;
using Xunit;

namespace VeldeRo.Tests
{
    /// <summary>
    /// The service URL on the settings screen.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void TypedUrlIsSavedAndSurvivesARestart()
        {
            using (var harness = new Harness(withUrl: false))
            {
                string screen = harness.Do("tap icon_appsettings.png");
                Assert.Contains("button Save (off)", screen);

                // A typed URL enables Save, and saving moves on to the sign-in page.
                screen = harness.Do("type \"Connection URL\" " + harness.Url, "tap Save");
                Assert.Contains("(LoginPage)", screen);

                // Start relaunches the app, so the entry filled back in shows that the URL
                // outlived the restart.
                harness.Start();
                screen = harness.Do("tap icon_appsettings.png");
                Assert.Contains("entry Connection URL: " + harness.Url, screen);
                Assert.DoesNotContain("(off)", screen);
            }
        }

        [Fact]
        public void ScannedUrlIsTakenAndAnInvalidOneRefused()
        {
            using (var harness = new Harness(withUrl: false))
            {
                string screen = harness.Do("tap icon_appsettings.png", "tap \"Scan URL\"", "camera QR_CODE not a url");
                Assert.Contains("Invalid URL - Scanned text is not a valid URL.", screen);

                screen = harness.Do("tap OK", "camera QR_CODE " + harness.Url);
                Assert.Contains("(AppSettingsPage)", screen);
                Assert.Contains("entry Connection URL: " + harness.Url, screen);

                screen = harness.Do("scan QRCODE nonsense");
                Assert.Contains("Error - Scanned text is not a valid URL.", screen);
                // A refused scan leaves the URL accepted earlier in the config untouched.
                Assert.Equal(harness.Url, AppConfig.GetInstance().TalritecAPIBaseUrl);

                // The trailing CR/LF a scanner sends is dropped before the URL is checked and
                // shown.
                screen = harness.Do("tap OK", "scan QRCODE http://127.0.0.2:1/\r\n");
                Assert.Contains("entry Connection URL: http://127.0.0.2:1/", screen);
            }
        }
    }
}
