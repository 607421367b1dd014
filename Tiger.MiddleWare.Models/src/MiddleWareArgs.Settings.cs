namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The names the management UI's settings window fills when it saves the other settings;
    /// each one is the setting of the same meaning above.
    /// </summary>
    public partial class MiddleWareArgs
    {
        public string lockPass { get { return LockCode; } set { LockCode = value; } }

        public bool check_service_state { get { return CheckServiceState; } set { CheckServiceState = value; } }

        public decimal check_service_number { get { return CheckServiceNumber; } set { CheckServiceNumber = (int)value; } }

        public decimal check_service_time { get { return CheckServiceTime; } set { CheckServiceTime = (int)value; } }

        public bool check_KeyRunState { get { return CheckServiceRunState; } set { CheckServiceRunState = value; } }

        public decimal checkrunState_time { get { return CheckServiceRunTime; } set { CheckServiceRunTime = (int)value; } }

        public bool check_systemtime { get { return SyncDateTime; } set { SyncDateTime = value; } }

        public bool check_minrun { get { return MinRun; } set { MinRun = value; } }

        public bool check_Domain_state { get { return SyncTigerDomain; } set { SyncTigerDomain = value; } }

        public bool auto_restart_system { get { return AutoReStartSystem; } set { AutoReStartSystem = value; } }

        public decimal auto_restart_system_time { get { return AutoReStartSystemTime; } set { AutoReStartSystemTime = (int)value; } }

        public bool tarde_log { get { return WritePayLog; } set { WritePayLog = value; } }

        public bool _selfPayHttpsTls { get { return HttpsTls; } set { HttpsTls = value; } }

        public int zaiXianSpeed { get { return netwok_speed; } set { netwok_speed = value; } }
    }
}
