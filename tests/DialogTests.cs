using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SoftDenchi;
using UCXLib;
using Xunit;
using static Tests.UserAnswers;

namespace Tests {
    public class DialogTests {
        /// <summary>
        /// Tests pass rests as multiples of this value; the expected day counts below are the ones
        /// these exact rests produce.
        /// </summary>
        private const int DAY = 86401;

        [Fact]
        public void PaidPassesWithNoBox() {
            SoftDenchiManager manager = Start("PAID");
            UCX.Charge("PAID", 100000001, 0, 100000001);
            using (UserAnswers user = new UserAnswers()) {
                Assert.True(manager.CheckSoftDenchiRest(true, true));
                Assert.Empty(user.Boxes);
            }
        }

        [Fact]
        public void UnpaidAsksForTheChargeNumberThenCloses() {
            SoftDenchiManager manager = Start("UNPAID");
            using (UserAnswers user = new UserAnswers(R("SoftDenchiInputTitle"), R("CloseCaption"))) {
                Assert.False(manager.CheckSoftDenchiRest(true, true));
                // Each recorded box reads title, text, then button captions; each constructor
                // argument is the button pressed in the next box.
                Assert.Equal(new[] { "Test App", R("SoftDenchiInputUsage"), R("SoftDenchiInputTitle"), "Cancel" }, user.Boxes[0]);
                Assert.Equal(new[] { "Test App", R("SoftDenchiPassedUsage"), R("SoftDenchiBuyButton"), R("CloseCaption") }, user.Boxes[1]);
                Assert.Equal(2, user.Boxes.Count);
            }
        }

        [Fact]
        public void TrialLeftOffersBuyLaterWithTheSummedDays() {
            SoftDenchiManager manager = Start("TRIAL");
            // Arguments are normal rest, trial rest, then maximum, in the order the event test
            // checks.
            UCX.Charge("TRIAL", DAY, 2 * DAY, 3 * DAY);
            using (UserAnswers user = new UserAnswers(R("SoftDenchiBuyLaterButton"), "OK")) {
                Assert.True(manager.CheckSoftDenchiRest(false, true));
                // With false as the second argument no box appears, so the next recorded box is
                // the plain one.
                Assert.True(manager.CheckSoftDenchiRest(false, false));
                MessageBox.Show("plain", "Test App");
                string text = string.Format(R("SoftDenchiUseDayUsage"), 3) + R("SoftDenchiUseProductUsage");
                Assert.Equal(new[] { "Test App", text, R("SoftDenchiBuyButton"), R("SoftDenchiBuyLaterButton") }, user.Boxes[0]);
                // The captions were for that box alone.
                Assert.Equal(new[] { "Test App", "plain", "OK" }, user.Boxes[1]);
            }
        }

        [Fact]
        public void BuyOpensThePurchasePageAndStops() {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string browser = Path.Combine(dir, "browser"), opened = Path.Combine(dir, "opened");
            Directory.CreateDirectory(dir);
            // The script writes its first argument to a file, and echo appends the newline
            // expected below.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
            // The script must be executable before it can run as the browser.
            Process.Start("chmod", "+x " + browser).WaitForExit();
            // Points page opening at the script instead of a real browser.
            Environment.SetEnvironmentVariable("BROWSER", browser);
            SoftDenchiManager manager = Start("BUY");
            using (UserAnswers user = new UserAnswers(R("SoftDenchiBuyButton"))) {
                Assert.False(manager.CheckSoftDenchiRest(false, true));
            }
            // The browser starts in its own process, so wait up to ten seconds for the file.
            for (int i = 0; i < 100 && !File.Exists(opened); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(manager.WebUrl + "\n", File.ReadAllText(opened));
        }

        [Fact]
        public void WithoutTrialOffersBuyAndClose() {
            SoftDenchiManager manager = Start("NOTRIAL");
            manager.UseTrial = false;
            UCX.Charge("NOTRIAL", 0, 2 * DAY, 2 * DAY);
            using (UserAnswers user = new UserAnswers(R("CloseCaption"))) {
                Assert.True(manager.CheckSoftDenchiRest(false, true));
                Assert.Equal(new[] { "Test App", R("SoftDenchiUseProductUsage"), R("SoftDenchiBuyButton"), R("CloseCaption") }, Assert.Single(user.Boxes));
            }
        }

        [Fact]
        public void ChargeEntryReturnsThePaidRestReadAgain() {
            SoftDenchiManager manager = Start("ENTRY");
            UCX.Charge("ENTRY", 500, 0, 500);
            // The value is the normal rest charged just before, read again after entry.
            Assert.Equal(500, manager.ShowInputDenchiNoDialog());
        }

        [Fact]
        public void StateStringFollowsTheLicence() {
            SoftDenchiManager manager = Start("TEXT");
            Assert.Equal(R("SoftDenchiInActivationUsage"), manager.GetSoftDenchiStateString());
            UCX.Charge("TEXT", DAY, DAY + 1, 0);
            Assert.Equal(string.Format(R("SoftDenchiTrialDaysUsage"), 3), manager.GetSoftDenchiStateString());
            manager.UseTrial = false;
            // Without trial use the trial rest is ignored, even when it is nonzero.
            Assert.Equal(R("SoftDenchiInActivationUsage"), manager.GetSoftDenchiStateString());
            // A normal rest above the paid boundary counts as activated even with a zero maximum.
            UCX.Charge("TEXT", 100000001, 0, 0);
            Assert.Equal(R("SoftDenchiActivatedUsage"), manager.GetSoftDenchiStateString());
        }
    }
}
