/*
 * Wraps a UCX object in a Windows Forms host control and exposes it to the program. Each public
 * method forwards its arguments to that object and returns its result unchanged. Callbacks go the
 * other way: the object calls the event sink's BatteryChange, which packs the three counts into an
 * argument object and raises the host's BatteryChange event. The constructor creates the object
 * and then the sink, and registers the sink before any method can be called.
 */
namespace AxUCXLib
{
    
    
    /// <summary>
    /// Hosts the licensing control. Mono's AxHost creates no ActiveX instance, so the control
    /// object is created here and handed its event sink at once.
    /// </summary>
    public class AxUCX : System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// Created once in the constructor; every forwarding method calls through it.
        /// </summary>
        private UCXLib.UCX ocx;
        
        private AxUCXEventMulticaster eventMulticaster;
        
        public AxUCX() : 
                base("02e04a5e-0102-48d1-a301-4f6111b26536")
        {
            this.ocx = new UCXLib.UCX();
            // The sink keeps this host so that its callbacks can reach RaiseOnBatteryChange.
            this.eventMulticaster = new AxUCXEventMulticaster(this);
            // Callbacks the object sends after this point reach the host, including any sent
            // during a later Initialize20.
            this.ocx.Advise(this.eventMulticaster);
        }
        
        public event _DUCXEvents_BatteryChangeEventHandler BatteryChange;
        
        /// <summary>
        /// All four arguments pass through unchanged, and the object's return value is handed back
        /// as is.
        /// </summary>
        public virtual int Initialize20(string appName, string sdkId, int verify, int subKey)
        {
            return this.ocx.Initialize20(appName, sdkId, verify, subKey);
        }
        
        public virtual void Terminate()
        {
            this.ocx.Terminate();
        }
        
        public virtual int QueryNormalRestBySdkID(string sdkId)
        {
            return this.ocx.QueryNormalRestBySdkID(sdkId);
        }
        
        public virtual int QueryTrialRestBySdkID(string sdkId, int reserved)
        {
            return this.ocx.QueryTrialRestBySdkID(sdkId, reserved);
        }
        
        internal void RaiseOnBatteryChange(object sender, _DUCXEvents_BatteryChangeEvent e)
        {
            // With no subscribers, the callback is dropped rather than invoking a null delegate.
            if ((this.BatteryChange != null))
            {
                this.BatteryChange(sender, e);
            }
        }
    }
    
    /// <summary>
    /// COM exposes only the implemented _DUCXEvents interface, through which the unit's events
    /// arrive.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxUCXEventMulticaster : UCXLib._DUCXEvents
    {
        
        private AxUCX parent;
        
        public AxUCXEventMulticaster(AxUCX parent)
        {
            this.parent = parent;
        }

        public virtual void BatteryChange(int lNormalRest, int lTrialRest, int lMax)
        {
            // Each callback builds a new argument object, so handlers never share one instance.
            _DUCXEvents_BatteryChangeEvent batteryChangeEvent = new _DUCXEvents_BatteryChangeEvent(lNormalRest, lTrialRest, lMax);
            // The hosting control is the sender, not this multicaster.
            parent.RaiseOnBatteryChange(parent, batteryChangeEvent);
        }
    }
    
    public delegate void _DUCXEvents_BatteryChangeEventHandler(object sender, _DUCXEvents_BatteryChangeEvent e);
    
    public class _DUCXEvents_BatteryChangeEvent
    {
        
        public int lNormalRest;
        
        public int lTrialRest;
        
        public int lMax;
        
        /// <summary>
        /// The three counts are stored exactly as received, with no range check.
        /// </summary>
        public _DUCXEvents_BatteryChangeEvent(int lNormalRest, int lTrialRest, int lMax)
        {
            this.lNormalRest = lNormalRest;
            this.lTrialRest = lTrialRest;
            this.lMax = lMax;
        }
    }
}
