// Stand-in for the sign-in, score and achievement service behind UnityEngine.Social: Google Play
// Games (GooglePlayGames) and Game Center (UnityEngine.SocialPlatforms.GameCenter) answer from one
// store. The player signs in as SOCIAL_PLAYER names (player1 when unset; empty fails, as a device
// with no account). Scores and achievement progress are kept in the file that SOCIAL_FILE names,
// the service's side; achievements.csv holds the descriptions configured on the service. Answers
// come a few frames later, as over a network.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
		string leaderboardID { get; }
		long value { get; }
		string userID { get; }
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
		bool completed { get; }
	}

	public interface IAchievementDescription
	{
		string id { get; }
		string title { get; }
		Texture2D image { get; }
		int points { get; }
	}

	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	internal class Entry : IScore, IAchievement, IAchievementDescription
	{
		public string id { get; set; }
		public string userID { get; set; }
		public double percentCompleted { get; set; }
		public string title { get; set; }
		public int points { get; set; }
		public Texture2D image { get { return null; } }
		public string leaderboardID { get { return id; } }
		public long value { get { return (long)percentCompleted; } }
		public bool completed { get { return percentCompleted >= 100.0; } }
	}

	internal class LocalUser : ILocalUser
	{
		public string id { get; private set; } = string.Empty;
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			string player = Environment.GetEnvironmentVariable("SOCIAL_PLAYER") ?? "player1";
			Engine.Later(() =>
			{
				authenticated = player != string.Empty;
				id = player;
				callback(authenticated);
			});
		}
	}

	/// <summary>The service: every platform answers through it.</summary>
	public class Local
	{
		internal static LocalUser user = new LocalUser();
		internal static bool showBanner;

		private static string StorePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("SOCIAL_FILE")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "SocialService.txt");
			}
		}

		/// <summary>Lines of player, kind (score or achievement), id and value, tab apart.</summary>
		internal static List<string[]> Read()
		{
			return File.Exists(StorePath)
				? File.ReadAllLines(StorePath).Select(l => l.Split('\t')).Where(f => f.Length == 4).ToList()
				: new List<string[]>();
		}

		internal static void Write(List<string[]> rows)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(StorePath)));
			File.WriteAllLines(StorePath, rows.Select(r => string.Join("\t", r)));
		}

		private static IEnumerable<Entry> Rows(string kind)
		{
			return Read().Where(r => r[1] == kind)
				.Select(r => new Entry { userID = r[0], id = r[2], percentCompleted = double.Parse(r[3], CultureInfo.InvariantCulture) });
		}

		/// <summary>Keeps the higher of the stored and the reported value.</summary>
		private static double Keep(string kind, string id, double value)
		{
			List<string[]> rows = Read();
			string[] row = rows.FirstOrDefault(r => r[0] == user.id && r[1] == kind && r[2] == id);
			if (row == null)
				rows.Add(row = new[] { user.id, kind, id, "-1" });
			double before = double.Parse(row[3], CultureInfo.InvariantCulture);
			row[3] = Math.Max(before, value).ToString(CultureInfo.InvariantCulture);
			Write(rows);
			return before;
		}

		internal static Entry[] Descriptions()
		{
			return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "achievements.csv")).Skip(1)
				.Select(l => l.Split(','))
				.Select(f => new Entry { id = f[0], title = f[1], points = int.Parse(f[2], CultureInfo.InvariantCulture) })
				.ToArray();
		}

		private static string Title(IEnumerable<Entry> descriptions, string achievementID)
		{
			return descriptions.Where(d => d.id == achievementID).Select(d => d.title).FirstOrDefault();
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			Engine.Later(() => callback(Rows("score").Where(s => s.id == leaderboardID).ToArray()));
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
				Keep("score", board, score);
			Engine.Later(() => callback(user.authenticated));
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			// The unlock banner is a line on standard output in this stub, not the platform's
			// on-screen banner, and it appears only when stored progress crosses 100.
			if (user.authenticated && Keep("achievement", achievementID, progress) < 100.0 && progress >= 100.0 && showBanner)
				Console.WriteLine("Achievement unlocked: " + Title(Descriptions(), achievementID));
			Engine.Later(() => callback(user.authenticated));
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			Engine.Later(() => callback(Rows("achievement").Where(a => a.userID == user.id).ToArray()));
		}

		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			Engine.Later(() => callback(Descriptions()));
		}

		public void ShowLeaderboardUI()
		{
			if (!user.authenticated)
			{
				Console.WriteLine("Not signed in.");
				return;
			}
			Console.WriteLine("Leaderboards of " + user.id + ":");
			foreach (Entry score in Rows("score").Where(s => s.userID == user.id))
				Console.WriteLine("  " + score.id + ": " + score.value);
		}

		public void ShowAchievementsUI()
		{
			if (!user.authenticated)
			{
				Console.WriteLine("Not signed in.");
				return;
			}
			Console.WriteLine("Achievements of " + user.id + ":");
			Entry[] descriptions = Descriptions();
			foreach (Entry achievement in Rows("achievement").Where(a => a.userID == user.id))
				Console.WriteLine("  " + Title(descriptions, achievement.id) + ": " + achievement.percentCompleted + "%");
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : Local
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
			// In this stub the flag only decides whether ReportProgress prints its unlock line.
			showBanner = value;
		}

		/// <summary>Clears the signed-in player's achievements in the store.</summary>
		public static void ResetAllAchievements(Action<bool> callback)
		{
			List<string[]> rows = Read();
			rows.RemoveAll(r => r[0] == user.id && r[1] == "achievement");
			Write(rows);
			Engine.Later(() => callback(user.authenticated));
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static Local Active { get; set; } = new Local();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			Active.LoadScores(leaderboardID, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			Active.LoadAchievements(callback);
		}

		public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			Active.LoadAchievementDescriptions(callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>The plug-in's log, written only while DebugLogEnabled.</summary>
	public static class Logger
	{
		public static bool DebugLogEnabled { get; set; }

		public static void d(string message)
		{
			if (DebugLogEnabled)
				UnityEngine.Debug.Log(" [Play Games Plugin] " + message);
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform : Local
	{
		public static PlayGamesPlatform Instance { get; private set; }

		public static bool DebugLogEnabled
		{
			get { return Logger.DebugLogEnabled; }
			set { Logger.DebugLogEnabled = value; }
		}

		/// <summary>Makes Social answer through Play Games.</summary>
		public static void Activate()
		{
			if (Instance == null)
				Instance = new PlayGamesPlatform();
			UnityEngine.Social.Active = Instance;
			Logger.d("Activated PlayGamesPlatform.");
		}
	}
}
