using AxUCXLib;
using SoftDenchi;
using UCXLib;
using Xunit;
using static Tests.UserAnswers;

namespace Tests {
    public class ManagerTests {
        [Fact]
        public void InitializeSucceedsWithSdkIdAndShowsTheErrorCodeWithout() {
            Start("INIT");
            SoftDenchiManager manager = new SoftDenchiManager(new AxUCX());
            manager.AppName = "Test App";
            using (UserAnswers user = new UserAnswers("OK")) {
                Assert.False(manager.Initialize());
                // The expected code comes from the same call with an empty id, which must fail.
                int code = new UCX().Initialize20("Test App", "", 0, 0);
                Assert.NotEqual(0, code);
                Assert.Equal(new[] { "Test App", string.Format(R("SoftDenchiInitializeErrorUsage"), code), "OK" }, Assert.Single(user.Boxes));
            }
        }

        [Fact]
        public void LicenceStateFollowsTheBattery() {
            SoftDenchiManager manager = Start("STATE");
            Assert.False(manager.IsChargedSoftDenchi());
            Assert.False(manager.IsTrial());
            UCX.Charge("STATE", 0, 86402, 86402);
            Assert.True(manager.IsTrial());
            Assert.Equal(2, manager.QueryTrialDay());
            UCX.Charge("STATE", 100000001, 0, 100000001);
            Assert.True(manager.IsChargedSoftDenchi());
            Assert.False(manager.IsTrial());
            // The paid boundary lies between these two normal rests.
            UCX.Charge("STATE", 100000000, 0, 100000001);
            Assert.False(manager.IsChargedSoftDenchi());
        }

        [Fact]
        public void TerminateUnbindsTheControlOnce() {
            SoftDenchiManager manager = Start("TERM");
            AxUCX ax = manager.AxUCXCtrl;
            int raised = 0;
            ax.BatteryChange += (sender, e) => raised++;
            manager.Terminate();
            Assert.Null(manager.AxUCXCtrl);
            // A handler on the saved control must stay silent once the manager has let go of it.
            UCX.Charge("TERM", 1, 1, 1);
            Assert.Equal(0, raised);
            // A second call must not throw with the control already gone.
            manager.Terminate();
        }

        [Fact]
        public void ChargeRaisesBatteryChangeFromTheHostingControl() {
            SoftDenchiManager manager = Start("EVENT");
            object from = null;
            _DUCXEvents_BatteryChangeEvent got = null;
            manager.AxUCXCtrl.BatteryChange += (sender, e) => { from = sender; got = e; };
            UCX.Charge("EVENT", 5, 6, 7);
            // The sender is the hosting control, not the inner library object.
            Assert.Same(manager.AxUCXCtrl, from);
            Assert.Equal(new[] { 5, 6, 7 }, new[] { got.lNormalRest, got.lTrialRest, got.lMax });
        }
    }
}
