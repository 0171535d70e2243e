// Stand-in for the sign-in service (Google Play games: achievements, leaderboards, cloud save) under the name its callers
// use: signed out; each call is recorded in Host.Calls and nothing is called back.
using UnityEngine;

public class GPlaySkripta : MonoBehaviour
{
	static void Record(string call) => Host.Record("GooglePlay." + call);

	public void PublishScore(int mode, int score) => Record("PublishScore(" + mode + ", " + score + ")");
	public void ShowLeaderBoard(int mode) => Record("ShowLeaderBoard(" + mode + ")");
	public void OtkljucajAch(int index) => Record("OtkljucajAch(" + index + ")");
	public void PodesiProgress(int index, int progress) => Record("PodesiProgress(" + index + ", " + progress + ")");
	public void PrikaziAchivmente() => Record("PrikaziAchivmente()");
	public void AutoSave() => Record("AutoSave()");
	public void ProveriSignIn() => Record("ProveriSignIn()");
	public void LogujSe(bool prijava) => Record("LogujSe(" + prijava + ")");
	public void _SaveToCloud() => Record("_SaveToCloud()");
	public void _LoadFromCloud() => Record("_LoadFromCloud()");
}
