using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// sessions through the program's own runner, each from a fresh engine and the PlayerPrefs given
static class Play
{
	// what the arcade saves on a first start
	public const string Defaults = "audioconfiguration=1 framesconfiguration=3 mobilecontrol=1";

	public static void Fresh(string prefs = Defaults)
	{
		File.WriteAllText("PlayerPrefs.txt", prefs.Replace(' ', '\n'));
		Engine.Reset();
	}

	// prefs null keeps the file as the last run left it
	public static Runner Start(string scene, string prefs = Defaults, enumerados.SelectControlType build = enumerados.SelectControlType.keyboard)
	{
		if (prefs != null) File.WriteAllText("PlayerPrefs.txt", prefs.Replace(' ', '\n'));
		Output = new StringWriter();
		return new Runner(scene, build, Output);
	}

	public static StringWriter Output;

	// runs the commands (one a line, or separated by ';') and gives what the program printed
	public static string Run(this Runner runner, string commands)
	{
		Output.GetStringBuilder().Clear();
		runner.Run(new StringReader(commands.Replace(';', '\n')));
		return Output.ToString();
	}

	public static T Get<T>(string name) where T : Component
	{
		return Engine.Objects.Find(go => go.name == name).GetComponent<T>();
	}
}
