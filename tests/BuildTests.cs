using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class BuildTests : GameTest
{
	[Fact]
	public void TranslationTableGivesTheChosenLanguageAndFallsBackToEnglish()
	{
		// Greek has a StartGame and a PleaseWaitLoading text but, as the second assertion expects,
		// no ConnectionMode text, so that key falls back to English.
		PlayerPrefs.SetInt("language", (int)GameLanguage.Greek);
		Database.Instance().Init();
		Assert.Equal("Έναρξη", Database.Instance().GetTranslatedOrDefaultText("StartGame"));
		Assert.Equal("Connection Mode", Database.Instance().GetTranslatedOrDefaultText("ConnectionMode"));
		// The Greek words are mapped back to English so the assertion checks that the two lines
		// are joined by Environment.NewLine.
		Assert.Equal("Please Wait." + Environment.NewLine + "Loading...", Database.Instance().GetTranslatedOrDefaultText("PleaseWaitLoading").Replace("Παρακαλώ περιμένετε.", "Please Wait.").Replace("Φόρτιση", "Loading"));

		CultureInfo culture = CultureInfo.CurrentUICulture;
		try
		{
			// Italian is expected to have no column, so Auto with an it-IT culture should give
			// English; the culture is put back in finally so later tests on this thread see the
			// original.
			CultureInfo.CurrentUICulture = new CultureInfo("it-IT");
			PlayerPrefs.SetInt("language", (int)GameLanguage.Auto);
			Database.Instance().CheckLanguage();
			Assert.Equal("Start Game", Database.Instance().GetTranslatedOrDefaultText("StartGame"));
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void TranslationsSavedWithWindowsLineEndingsStillFallBackToEnglish()
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "translations.csv");
		string text = File.ReadAllText(file);
		try
		{
			// Rewrites the shared resource file with CRLF endings and restores it in finally,
			// because other tests read the same file.
			File.WriteAllText(file, text.Replace("\n", "\r\n"));
			PlayerPrefs.SetInt("language", (int)GameLanguage.Russian);
			Database.Instance().Init();
			Assert.Equal("Start Game", Database.Instance().GetTranslatedOrDefaultText("StartGame"));
		}
		finally
		{
			File.WriteAllText(file, text);
		}
	}

	[Fact]
	public void TheScriptsAlsoBuildForAndroid()
	{
		// Four levels above the output folder is taken as the root that holds src, stubs and
		// nuget.config.
		string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", ".."));
		string copy = Path.Combine(folder, "android");
		foreach (string project in new[] { "src", "stubs" })
			foreach (string file in Directory.GetFiles(Path.Combine(root, project), "*", SearchOption.AllDirectories))
			{
				string name = Path.GetRelativePath(root, file);
				// Build output folders are left out, so the copy compiles from sources only.
				if (name.Contains("/bin/") || name.Contains("/obj/"))
					continue;
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(copy, name)));
				File.Copy(file, Path.Combine(copy, name));
			}
		File.Copy(Path.Combine(root, "nuget.config"), Path.Combine(copy, "nuget.config"));
		var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
		// Builds the copied src with UNITY_ANDROID defined, so code under that symbol is compiled
		// too; the build's output becomes the failure message.
		foreach (string argument in new[] { "build", Path.Combine(copy, "src"), "-p:DefineConstants=UNITY_ANDROID" })
			start.ArgumentList.Add(argument);
		using (var build = Process.Start(start))
		{
			string output = build.StandardOutput.ReadToEnd();
			build.WaitForExit();
			Assert.True(build.ExitCode == 0, output);
		}
	}

	[Fact]
	public void PlayerProgressSavedThroughPlayerPrefsIsLoadedOnTheNextInit()
	{
		Game.connectionMode = ConnectionMode.Offline;
		Game.lastPlayerID = "local";
		Game.thePlayer.lives = 4;
		Game.thePlayer.levels[3].isCompleted = true;
		Game.savePlayerSettings(true);

		Game.thePlayer = new ThePlayer();
		// Reopening the same prefs file drops the in-memory values, so Init sees only what was
		// written to the file.
		PlayerPrefs.Open(Path.Combine(folder, "prefs.json"));
		Game.Init();

		Assert.Equal(4, Game.thePlayer.lives);
		Assert.True(Game.thePlayer.levels[3].isCompleted);
		Assert.False(Game.isFirstTimeUser);
		Assert.True(Game.isUserLocal);
	}

	[Fact]
	public void CoroutinerInstanceRunsItsWorkThenRemovesItsObject()
	{
		var go = new GameObject("Coroutiner");
		int steps = 0;
		IEnumerator Work()
		{
			steps++;
			yield return new WaitForSeconds(0.1f);
			steps++;
		}
		go.AddComponent<CoroutinerInstance>().ProcessWork(Work());
		// The first step runs at once inside ProcessWork, before the first wait.
		Assert.Equal(1, steps);

		for (int i = 0; i < 10; i++)
			host.Frame();

		Assert.Equal(2, steps);
		// A destroyed GameObject converts to false, so this checks the helper removed its object.
		Assert.False(go);
	}
}
