// Stand-in for the Play Games plug-in (sign-in, achievements, leaderboards, cloud snapshots).
// The player who signs in is named by PLAYGAMES_PLAYER_NAME and PLAYGAMES_PLAYER_ID; snapshots
// are files in the folder that PLAYGAMES_SNAPSHOTS names (PlayGamesSnapshots here by default).
// The signed-in player is remembered in that folder, as a device remembers it. Results arrive
// through the events on the next frame, as the service answers later.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace Prime31 {

	public static class PlayGameServices {
		/// <summary>Player name and id.</summary>
		public static event Action<string, string> signedInEvent;
		public static event Action snapshotSavedEvent;
		public static event Action snapshotSaveFailedEvent;
		public static event Action<string> snapshotLoadedEvent;
		public static event Action snapshotMissingEvent;
		public static event Action snapshotUnreadableEvent;

		static string Folder { get { return Environment.GetEnvironmentVariable("PLAYGAMES_SNAPSHOTS") ?? "PlayGamesSnapshots"; } }

		public static bool isSignedIn() { return File.Exists(Path.Combine(Folder, "signed-in")); }

		public static void authenticate() {
			string playerName = Environment.GetEnvironmentVariable("PLAYGAMES_PLAYER_NAME") ?? Environment.UserName;
			string playerId = Environment.GetEnvironmentVariable("PLAYGAMES_PLAYER_ID") ?? "local";
			Directory.CreateDirectory(Folder);
			File.WriteAllText(Path.Combine(Folder, "signed-in"), playerId);
			Console.WriteLine("[play games] signed in " + playerName);
			Later(() => signedInEvent?.Invoke(playerName, playerId));
		}

		public static void showAchievements() { Console.WriteLine("[play games] achievements"); }
		public static void showLeaderboards() { Console.WriteLine("[play games] leaderboards"); }
		public static void showLeaderboard(string leaderboardId) { Console.WriteLine("[play games] leaderboard " + leaderboardId); }

		public static void saveSnapshot(string snapshotName, string text) {
			try {
				Directory.CreateDirectory(Folder);
				File.WriteAllText(Path.Combine(Folder, snapshotName), text);
				Later(() => snapshotSavedEvent?.Invoke());
			} catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
				Later(() => snapshotSaveFailedEvent?.Invoke());
			}
		}

		public static void loadSnapshot(string snapshotName) {
			string file = Path.Combine(Folder, snapshotName);
			if (!File.Exists(file)) {
				Later(() => snapshotMissingEvent?.Invoke());
				return;
			}
			try {
				string text = new UTF8Encoding(false, true).GetString(File.ReadAllBytes(file));
				Later(() => snapshotLoadedEvent?.Invoke(text));
			} catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is DecoderFallbackException) {
				Later(() => snapshotUnreadableEvent?.Invoke());
			}
		}

		static void Later(Action report) {
			if (EventPump.live == null) EventPump.live = new GameObject("PlayGameServices").AddComponent<EventPump>();
			EventPump.reports.Enqueue(report);
		}

		class EventPump : MonoBehaviour {
			internal static EventPump live;
			internal static Queue<Action> reports = new Queue<Action>();
			void Update() {
				while (reports.Count > 0) reports.Dequeue()();
			}
		}
	}
}
