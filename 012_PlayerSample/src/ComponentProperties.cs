namespace PlayerSample
{
	/// <summary>
	/// Holds only the string keys and option values passed to the playback component. The GUID
	/// texts are the wire identity of each property, so changing one breaks the match with the
	/// component.
	/// </summary>
	public sealed class ComponentProperties
	{
		#region Constants

		//Control properties
		//////////////////////////////////////
		public const string ECMP_InputString        = "0E53E8E4-F558-48e7-921D-106205BDF7D5";
		/// <summary>
		/// The values are GUID strings and must stay unique. Two names sharing one string would
		/// address the same property.
		/// </summary>
		public const string ECMP_Pause              = "A7690E5D-EA5A-4389-A459-8D97F71754DB";
		public const string ECMP_Stop               = "D9C285C8-6075-4f4d-889C-3BBDF646551B";
		public const string ECMP_Run                = "D6F1D09A-D007-4429-84EC-8DA34396CE06";
		public const string ECMP_Position           = "45F592ED-DEAF-46ae-9A8B-FBCC21341DA9";
		public const string ECMP_Duration           = "D6D78DD7-0CA9-45fc-AAED-DEC49E9CD603";
		public const string ECMP_AudioVolume        = "B770D577-3DFA-44ba-8D65-B66DDE7737EE";
		public const string ECMP_GrabToFile         = "B419AE93-B76D-400d-A744-C546DA5F33EC";
		public const string ECMP_GrabImageData      = "3760B0C5-5145-47a3-95E6-C166AA7CD9B9";
		public const string ECMP_GrabMode           = "6417BB26-18B8-4318-9783-A081CBF01D09";
		public const string ECMP_GrabImageFormat    = "C1E87419-6136-438d-8F2C-4AC78A360469";
		public const string ECMP_ShowGraph          = "B517512C-10EF-4a15-B09D-9B0A1EE4B3AA";
		public const string ECMP_PlaybackRate       = "B5D52232-DBDD-4aa6-98D7-FDB9202617E1";
		public const string ECMP_AvailableAudio     = "880DEEA9-6453-46c9-8D6E-6BBBD4E21509";
		public const string ECMP_ParentWindow       = "E1ED126E-767A-4b41-A252-B8B064945DA4";
		public const string ECMP_UpdateVideoPos     = "7BB8098F-A205-4d33-B525-21EA9B63B418";
		public const string ECMP_UpdateVideoSize    = "18A98085-3107-4115-9089-3128C832F72A";
		public const string ECMP_VideoDecoderName   = "79DCC8C6-087C-4fd1-82D1-01A9FF1CC604";
		public const string ECMP_AudioDecoderName   = "3E6BEE64-11CA-4577-A4B4-56DCD97D484D";
		public const string ECMP_DefaultVideoRenderer = "1F4162E8-E3B1-4dd9-B7ED-FA37C2539D25";

		// Video frame related properties
		// the second group of this GUID is not hex in the sources (lost): 7000 stands in its place
		public const string ECMP_Video_Width        = "1071C63E-7000-4d2c-A46E-D0ADA3B22C91";
		public const string ECMP_Video_Height       = "BEB1FB46-3A1C-4402-8B84-3134ED3AAED4";
		public const string ECMP_Video_AspectX      = "9387FFBD-80D1-45b0-8CEB-5A07FCAB504D";
		public const string ECMP_Video_AspectY      = "55B0C94E-EF60-4e70-8221-1BA9864766FB";

		// Filter COM  collection related properies
		public const string ECMP_FiltersCount       = "B89B002E-648D-49c8-8631-6D3D2A2EF1D6";
		public const string ECMP_FilterGuid         = "9083A41A-7F0F-4e21-83CD-DE8850955623";
		
		// Control augmented properties
		public const string ECC_BRIGHTNESS          = "6DEEF5AD-09BD-4097-B3B7-AF7440FCE507";
		public const string ECC_GAMMA               = "2CBE9EE2-6A15-4794-AE6F-4DBF4ED4E1E2";
		public const string ECC_SATURATION          = "987D7EEE-A00A-490c-BFF3-3500D958D794";
		public const string ECC_HUE                 = "9ED61A52-D270-4b1e-8391-AB502D757B19";

		// Graph operation related properties
		public const string ECMP_GraphEvent         = "CC83E045-D8A6-4a06-AC8B-1CEA6E5AC2EC";
		public const string ECMP_GraphState         = "502A2BFE-EBCF-4602-96C1-9F5EC7AF2C6C";

	#endregion //Constants

		/// <summary>
		/// The private constructor stops instances, since every member is a constant or a nested
		/// enum.
		/// </summary>
		private ComponentProperties()
		{
		}
	
		/// <summary>
		/// The numeric values are what the component receives, so keep 0 for bmp and 1 for jpg.
		/// </summary>
		public enum GrabImageFormat
		{
			GrabImageFormat_bmp = 0,
			GrabImageFormat_jpg = 1
		}

		public enum GrabMode
		{
			// Use a live video rendering stream
			GRABMODE_VideoRenderer = 0,

			// Use a live video data stream of the video decoder
			GRABMODE_VideoDecoder = 1,

			// Use the frame grabber. 
			// If it's specified, a delivery stream of the video decoder is replaced 
			//  with a new data stream driven by the frame grabber provided by this DLL. 
			GRABMODE_FrameGrabber = 2
		}
 
		// The subset of the standard Windows Media Player enumeration for all events
		public enum GraphEventEx
		{
			/// <summary>
			/// These numbers must equal the event codes the component raises. Completed is 1 while
			/// the other two sit in the 0x8000 range, so they are not a running sequence.
			/// </summary>
			Completed = 0x00000001,
			Idle = 0x00008004,
			StateChanged = 0x00008005
		}

		public enum GraphStateMode
		{		
			/// <summary>
			/// The first three values are a plain count 0 to 2, but the rest step by 0x10. Compare
			/// against the named members rather than by order or range.
			/// </summary>
			STATE_STOPPED			= 0x00000000,
			STATE_PAUSED			= 0x00000001,
			STATE_RUNNING			= 0x00000002,
			STATE_PAUSEDNOTPUSHING	= 0x00000010,
			STATE_INTERMEDIATE		= 0x00000020,
			STATE_NONE				= 0x00000030,
			STATE_ERROR				= 0x00000040
		}
	} //ComponentProperties
}
