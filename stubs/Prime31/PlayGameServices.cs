// Stand-in for Prime31's Google Play Game Services plugin: sign-in, leaderboard scores, achievements and
// cloud snapshots kept in memory. Save/load answers come a frame later through the events, as the service answers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static event Action saveSnapshotSucceededEvent;
		public static event Action<string> saveSnapshotFailedEvent;
		// data is null when nothing was saved under that name
		public static event Action<string> loadSnapshotSucceededEvent;
		public static event Action<string> loadSnapshotFailedEvent;

		public static readonly Dictionary<string, string> snapshots = new Dictionary<string, string>();
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly List<string> achievements = new List<string>();
		static bool signedIn;
		static PlayGameServicesRunner runner;

		/// <summary>
		/// Signs in at once, with no sign-in screen or network call, unlike the real service.
		/// </summary>
		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("PlayGameServices: signed in");
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("PlayGameServices: signed out");
		}

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void submitScore(string leaderboardId, long score)
		{
			if (!signedIn) return;
			long old;
			if (!scores.TryGetValue(leaderboardId, out old) || score > old) scores[leaderboardId] = score;
			Debug.Log("PlayGameServices: score " + score + " to " + leaderboardId);
		}

		public static void unlockAchievement(string achievementId)
		{
			if (!signedIn || achievements.Contains(achievementId)) return;
			achievements.Add(achievementId);
			Debug.Log("PlayGameServices: achievement " + achievementId + " unlocked");
		}

		/// <summary>
		/// Logs the unlocked list, where the real plugin opens the Play Games achievements screen.
		/// </summary>
		public static void showAchievements()
		{
			Debug.Log("PlayGameServices: achievements [" + string.Join(", ", achievements) + "]");
		}

		/// <summary>
		/// Logs the stored best scores, where the real plugin opens the leaderboard screen.
		/// </summary>
		public static void showLeaderboards()
		{
			List<string> list = new List<string>();
			foreach (KeyValuePair<string, long> s in scores) list.Add(s.Key + " " + s.Value);
			Debug.Log("PlayGameServices: leaderboards [" + string.Join(", ", list) + "]");
		}

		public static void saveSnapshot(string name, string data)
		{
			Later(delegate {
				if (!signedIn) { if (saveSnapshotFailedEvent != null) saveSnapshotFailedEvent("not signed in"); return; }
				snapshots[name] = data;
				Debug.Log("PlayGameServices: snapshot " + name + " saved");
				if (saveSnapshotSucceededEvent != null) saveSnapshotSucceededEvent();
			});
		}

		public static void loadSnapshot(string name)
		{
			Later(delegate {
				if (!signedIn) { if (loadSnapshotFailedEvent != null) loadSnapshotFailedEvent("not signed in"); return; }
				string data;
				snapshots.TryGetValue(name, out data);
				Debug.Log("PlayGameServices: snapshot " + name + (data == null ? " not found" : " loaded"));
				if (loadSnapshotSucceededEvent != null) loadSnapshotSucceededEvent(data);
			});
		}

		static void Later(Action answer)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("PlayGameServices");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<PlayGameServicesRunner>();
			}
			runner.pending.Add(answer);
		}
	}

	public class PlayGameServicesRunner : MonoBehaviour
	{
		public List<Action> pending = new List<Action>();

		void Update()
		{
			List<Action> now = new List<Action>(pending);
			pending.Clear();
			foreach (Action a in now) a();
		}
	}
}
