/*
 * Plays short embedded sound effects through one static SoundPlayer per effect. Every play call is
 * gated by a shared on/off flag, which the form's sound checkbox sets through sound_on and
 * sound_off.
 */
namespace счет2
{
	public static class Sound
	{
		/// <summary>
		/// Each player is built from a resource when the class is first used and is then reused on
		/// every call.
		/// </summary>
		static System.Media.SoundPlayer sound_fail = new System.Media.SoundPlayer(счет2.Properties.Resources
			.ошибка);
		static System.Media.SoundPlayer sound_tada = new System.Media.SoundPlayer(счет2.Properties.Resources
			.tada);
		static System.Media.SoundPlayer sound_win = new System.Media.SoundPlayer(счет2.Properties.Resources
			.aplause11__online_audio_converter_com_);
		static System.Media.SoundPlayer sound_gong = new System.Media.SoundPlayer(счет2.Properties.Resources
			.wav_library_net_sounds_fx11);
		static System.Media.SoundPlayer sound_lost = new System.Media.SoundPlayer(счет2.Properties.Resources
			.wav_library_net_wah_wah);
		/// <summary>
		/// Starts enabled, matching the checkbox's initial checked state; while it is false, every
		/// play method returns without playing.
		/// </summary>
		static bool sound_eneibl = true;
		public static void sound_on()
		{
			sound_eneibl = true;
		}
		public static void sound_off()
		{
			sound_eneibl = false;
		}
		
		public static void play_fail()
		{
			if (sound_eneibl)
				sound_fail.Play();
		}
		public static void play_tada()
		{
			if (sound_eneibl)
				sound_tada.Play();
		}
		public static void play_win()
		{
			if (sound_eneibl)
				sound_win.Play();
		}
		public static void play_gong()
		{
			if (sound_eneibl)
				sound_gong.Play();
		}
		public static void play_lost()
		{
			if (sound_eneibl)
				sound_lost.Play();
		}
	}
}
