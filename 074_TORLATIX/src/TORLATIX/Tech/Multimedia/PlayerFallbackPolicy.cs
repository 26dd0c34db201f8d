/*
 * Chooses which video player type to use from a wanted type and four per-player availability
 * flags. PlayerAvailability stores the flags and answers per type. PlayerFallbackPolicy.Resolve
 * returns the wanted type if it is enabled, otherwise the first enabled type in a fixed fallback
 * order.
 */
using ValvaRia.VideoInterfaces;
using enmVPPlayerType = TORLATIX.Tech.Multimedia.clsVideoPlayback.enmVPPlayerType;

namespace TORLATIX.Tech.Multimedia
{
	internal struct PlayerAvailability
	{
		private readonly bool m_Elecard;
		private readonly bool m_DirectShow;
		private readonly bool m_GStreamer;
		private readonly bool m_VLC;

		public PlayerAvailability(bool elecard, bool directShow, bool gStreamer, bool vlc)
		{
			m_Elecard = elecard;
			m_DirectShow = directShow;
			m_GStreamer = gStreamer;
			m_VLC = vlc;
		}

		public bool IsEnabled(enmVPPlayerType playerType)
		{
			switch (playerType)
			{
				case enmVPPlayerType.ELECARD:
					return m_Elecard;
				case enmVPPlayerType.DIRECT_SHOW:
					return m_DirectShow;
				case enmVPPlayerType.GSTREAMER:
					return m_GStreamer;
				case enmVPPlayerType.VLC:
					return m_VLC;
				// Any type without a flag here counts as disabled, so UNKNOWN is never returned as
				// enabled.
				default:
					return false;
			}
		}
	}

	internal static class PlayerFallbackPolicy
	{
		private static readonly enmVPPlayerType[] ELECARD_FALLBACK_ORDER = new enmVPPlayerType[]
		{
			enmVPPlayerType.VLC,
			enmVPPlayerType.GSTREAMER,
			enmVPPlayerType.DIRECT_SHOW
		};

		private static readonly enmVPPlayerType[] DEFAULT_FALLBACK_ORDER = new enmVPPlayerType[]
		{
			enmVPPlayerType.GSTREAMER,
			enmVPPlayerType.VLC,
			enmVPPlayerType.DIRECT_SHOW,
			enmVPPlayerType.ELECARD
		};

		/// <summary>
		/// Example: wanted ELECARD with only DIRECT_SHOW enabled checks VLC, then GSTREAMER, then
		/// returns DIRECT_SHOW; with no flags set it returns UNKNOWN.
		/// </summary>
		public static enmVPPlayerType Resolve(enmVPPlayerType wantedPlayer, PlayerAvailability availability)
		{
			if (availability.IsEnabled(wantedPlayer))
				return wantedPlayer;

			var fallbackOrder = GetFallbackOrder(wantedPlayer);
			foreach (var fallbackPlayer in fallbackOrder)
			{
				if (availability.IsEnabled(fallbackPlayer))
					return fallbackPlayer;
			}

			return enmVPPlayerType.UNKNOWN;
		}

		/// <summary>
		/// The ELECARD order leaves out ELECARD itself, while the default order lists ELECARD last.
		/// </summary>
		private static enmVPPlayerType[] GetFallbackOrder(enmVPPlayerType wantedPlayer)
		{
			return wantedPlayer == enmVPPlayerType.ELECARD
				? ELECARD_FALLBACK_ORDER
				: DEFAULT_FALLBACK_ORDER;
		}
	}
}
