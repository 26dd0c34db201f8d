namespace TORLATIX.Core
{
	/// <summary>
	/// 로그 관련 상수값 정의 (DLLBase 로그 처리용)
	/// </summary>
	public static class LogSettings
	{
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogCategory)
		/// </summary>
		public const string cnSerialCOMM = "TORLATIX.clsSerial";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogCategory)
		/// </summary>
		public const string cnValvaRiaCOMM = "TORLATIX.ValvaRiaCOMM";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogCategory)
		/// </summary>
		public const string cnVideoPlayback = "TORLATIX.clsVideoPlayback";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogCategory)
		/// </summary>
		public const string cnVCR = "TORLATIX.clsVCR";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogCategory)
		/// </summary>
		public const string cnSonarMarineETH = "TORLATIX.SonarMarineETH";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogCategory)
		/// </summary>
		public const string cnTORLATIXPanoramoViewerApp = "TORLATIX.PanoramoViewerApp";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kFunctionExecute = "FunctionExecute";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kOvlFunctionExecute = "OvlFunctionExecute";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kSetValue = "SetValue";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kGetValue = "GetValue";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kGraphState = "GraphState";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kClipInfo = "ClipInfo";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kGraphBuilding = "GraphBuilding";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kReadDeviceSetting = "ReadDeviceSetting";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kSerialProtocol = "SerialProtocol";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kEnvPath = "EnvPath";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kLogDisabled = "LogDisabled";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kDeviceName = "DeviceName";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kThreadLocks = "ThreadLocks";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kCommandExecution = "CommandExecution";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kBackgroundScan = "BackgroundScan";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kProgFlow = "ProgFlow";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kMessages = "Messages";
		/// <summary>
		/// 로그 관련 상수값 정의 (DLLBase 로그 처리용) (_sLogKey)
		/// </summary>
		public const string kGetSetPosition = "GetSetPosition";
	}
}
