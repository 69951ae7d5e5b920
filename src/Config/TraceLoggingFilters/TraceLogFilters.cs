/*
 * Declares the program's shared set of named trace filters as static fields, each built from its
 * switch name when the class is first used. Each construction reads the switch's configured level,
 * applies any registry override and adds the filter to TraceLogFilterRegistry under that name.
 * After initialization the registry can list and look up every filter declared here.
 * TraceLogFilter.Default resolves through the Default field below.
 */
using Torrimex.Navsuite.Logging;
using Torrimex.Navsuite.TraceLoggingFilters;

namespace Torrimex.Navsuite.TraceLoggingFilters
{
    public static class TraceLogFilters
    {
		/// <summary>
		/// Initializers run in textual order on first access to the class. The registry adds names
		/// with Dictionary.Add, so a second field with a name already in use would throw and fail
		/// the whole type's initialization; each string must stay unique.
		/// </summary>
		public static TraceLogFilter AxisCameraManager = new TraceLogFilter("AxisCameraManager");
        public static TraceLogFilter SingletonInstantiation = new TraceLogFilter("SingletonInstantiation");
		public static TraceLogFilter ApplicationManager = new TraceLogFilter("ApplicationManager");
		public static TraceLogFilter NavSuiteStartup = new TraceLogFilter("NavSuiteStartup");
		public static TraceLogFilter PaneContentManager = new TraceLogFilter("PaneContentManager");
		public static TraceLogFilter SounderController = new TraceLogFilter("SounderController");
		public static TraceLogFilter SounderAutoRange = new TraceLogFilter("SounderAutoRange");
		public static TraceLogFilter SounderUDPLogger = new TraceLogFilter("SounderUDPLogger");
        public static TraceLogFilter ApplicationBase = new TraceLogFilter("ApplicationBase");
        public static TraceLogFilter USBVideoCapture = new TraceLogFilter("USBVideoCapture");
        public static TraceLogFilter PingClientSubscription = new TraceLogFilter("PingClientSubscription");
        public static TraceLogFilter SounderDevice = new TraceLogFilter("SounderDevice");
        public static TraceLogFilter DeviceSearch = new TraceLogFilter("DeviceSearch");
        public static TraceLogFilter ServiceFactory = new TraceLogFilter("ServiceFactory");  		
        public static TraceLogFilter CommandQueue = new TraceLogFilter("CommandQueue");
        public static TraceLogFilter ViewHandler = new TraceLogFilter("ViewHandler");
        public static TraceLogFilter ThreadMonitor = new TraceLogFilter("ThreadMonitor");
		public static TraceLogFilter ClientChannelHandler = new TraceLogFilter("ClientChannelHandler");
		public static TraceLogFilter ChartHandler = new TraceLogFilter("ChartHandler");
		public static TraceLogFilter RadarGainRangeRider = new TraceLogFilter("RadarGainRangeRider");
		public static TraceLogFilter RadarConfig = new TraceLogFilter("RadarConfig");
		public static TraceLogFilter SharedModuleManager = new TraceLogFilter("SharedModuleManager");
        public static TraceLogFilter ChannelManager = new TraceLogFilter("ChannelManager");
        public static TraceLogFilter NCSServer = new TraceLogFilter("NCSServer");
		public static TraceLogFilter UDPInputChannel = new TraceLogFilter("UDPInputChannel");
		public static TraceLogFilter Tracks = new TraceLogFilter("Tracks");
        /// <summary>
        /// Returned by the TraceLogFilter.Default property, so code can reach a general filter
        /// without naming this class.
        /// </summary>
        public static TraceLogFilter Default = new TraceLogFilter("Default");
        public static TraceLogFilter Alarm = new TraceLogFilter("Alarm");
        public static TraceLogFilter InstrumentPaneForm = new TraceLogFilter("InstrumentPaneForm");
		public static TraceLogFilter RadarControl = new TraceLogFilter("RadarControl");
		public static TraceLogFilter RadarDiagnostics = new TraceLogFilter("RadarDiagnostics");
        public static TraceLogFilter RadarGlobalSettingsUpdater = new TraceLogFilter("RadarGlobalSettingsUpdater");
        /// <summary>
        /// Radar, RadarControl, RadarConfig and the other radar entries are separate switches: each
        /// name has its own TraceSwitch and override value, so raising one's level leaves the rest
        /// unchanged.
        /// </summary>
        public static TraceLogFilter Radar = new TraceLogFilter("Radar");

        public static TraceLogFilter RadarTargetUpdater = new TraceLogFilter("RadarTargetUpdater");

        public static TraceLogFilter NavSuiteExceptionPublisher = new TraceLogFilter("NavSuiteExceptionPublisher");
        public static TraceLogFilter UDPChannelDataListener = new TraceLogFilter("UDPChannelDataListener");
        public static TraceLogFilter UDPChannelSounderDataListener = new TraceLogFilter("UDPChannelSounderDataListener");
        public static TraceLogFilter SystemTimeSettingMonitor = new TraceLogFilter("SystemTimeSettingMonitor");
        public static TraceLogFilter ThreadKiller = new TraceLogFilter("ThreadKiller");
        /// <summary>
        /// Configured and registered under the switch name "TraceLogFilter", not the field name, so
        /// config switches, registry overrides and GetTraceLogFilter lookups for this filter must
        /// use that string.
        /// </summary>
        public static TraceLogFilter NamedEventHandler = new TraceLogFilter("TraceLogFilter");
		public static TraceLogFilter Nmea2000ChannelDataListener = new TraceLogFilter("Nmea2000ChannelDataListener");
		public static TraceLogFilter Nmea2000InputChannel = new TraceLogFilter("Nmea2000InputChannel");
		public static TraceLogFilter SimNetDataSources = new TraceLogFilter("SimNetDataSources");
		public static TraceLogFilter SimNetKeypads = new TraceLogFilter("SimNetKeypads");
		public static TraceLogFilter Comms = new TraceLogFilter("Comms");
	}
}
