namespace AxUCXLib
{
    
    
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
            _DUCXEvents_BatteryChangeEvent handler = new _DUCXEvents_BatteryChangeEvent(lNormalRest, lTrialRest, lMax);
            // The hosting control is the sender, not this multicaster.
            parent.RaiseOnBatteryChange(parent, handler);
        }
    }
}
