// STAND-IN for the licensing ActiveX control (UCXLib), a licence and billing component that
// can't be had here. It keeps an unpaid battery per SDK id that only a test's own Charge call
// sets; it verifies and sells nothing. See README.
using System.Collections.Generic;

namespace UCXLib
{
    /// <summary>The control's event interface.</summary>
    public interface _DUCXEvents
    {
        void BatteryChange(int lNormalRest, int lTrialRest, int lMax);
    }

    public class UCX
    {
        // SDK id -> { paid rest, trial rest } in seconds, for the whole process.
        private static readonly Dictionary<string, int[]> batteries = new Dictionary<string, int[]>();
        private static readonly List<UCX> bound = new List<UCX>();

        private string sdkId;
        private _DUCXEvents sink;

        /// <summary>Takes the event sink in place of COM's connection point.</summary>
        public void Advise(_DUCXEvents sink)
        {
            this.sink = sink;
        }

        public int Initialize20(string appName, string sdkId, int verify, int subKey)
        {
            if (string.IsNullOrEmpty(sdkId))
                return -1;
            this.sdkId = sdkId;
            bound.Add(this);
            return 0;
        }

        public void Terminate()
        {
            bound.Remove(this);
            this.sdkId = null;
        }

        public int QueryNormalRestBySdkID(string sdkId)
        {
            return Rest(sdkId)[0];
        }

        public int QueryTrialRestBySdkID(string sdkId, int reserved)
        {
            return Rest(sdkId)[1];
        }

        /// <summary>For tests only: sets the battery of an SDK id and tells its bound controls.</summary>
        public static void Charge(string sdkId, int normalRest, int trialRest, int max)
        {
            batteries[sdkId] = new int[] { normalRest, trialRest };
            foreach (UCX c in bound.FindAll(u => u.sdkId == sdkId))
                c.sink.BatteryChange(normalRest, trialRest, max);
        }

        private static int[] Rest(string sdkId)
        {
            int[] rest;
            return batteries.TryGetValue(sdkId, out rest) ? rest : new int[2];
        }
    }
}
