// Stand-in for the Android side: the activity behind UnityPlayer.currentActivity records every Call in Host.Calls.
// Billing never reports a purchase (unpaid). Ads: interstitials never show; a rewarded video is reported available and,
// asked to play, watched at once, through the callbacks the game's Komunikacija object takes (ProverioVideoReklame("ima"),
// OdgledaoVideoReklame). Sharing, notifications, ratings and analytics only record.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;
		internal AndroidJavaObject(string className) { this.className = className; }

		public FieldType GetStatic<FieldType>(string fieldName) =>
			typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(className + "." + fieldName) : default;

		public void Call(string methodName, params object[] args)
		{
			args ??= new object[0];
			Host.Record("Android." + methodName + "(" + string.Join(", ", args.Select(a => a?.ToString() ?? "null")) + ")");
			if (methodName == "ProveraVideoReklama") Host.NativeLater("Komunikacija", "ProverioVideoReklame", "ima");
			else if (methodName == "PustiVideoReklame") Host.NativeLater("Komunikacija", "OdgledaoVideoReklame", args.FirstOrDefault()?.ToString() ?? "");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
