// Stand-in for the iOS native plug-in that routes sound to the speaker: no effect here.
public static class iPhoneSpeaker
{
	public static void ForceToSpeaker() { }
}
