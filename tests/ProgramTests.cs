using Xunit;

// the program as the README starts it: from the attract mode through the menu to a strike
public class ProgramTests
{
	[Fact]
	public void SessionFromTheArcadeToAStrike()
	{
		Runner runner = Play.Start("BowlingoArcade", "");
		string printed = runner.Run("wait 1;press launch;wait 6;show;click PLAY!;wait 2;show;press launch;wait 25;show");
		string[] expected = {
			"scene BowlingoIntro", "button: PLAY!", "button: CONFIGURATION", "button: EXIT GAME", "button: Credits",
			"button: How to Play?", "toggle: [x] Keyboard", "toggle: [ ] Joystick",
			"scene BowlingoMatch", "ui: Frame# 1", "ui: Roll# 1", "ui: Roll Score: 0", "ui: Pins Left: 10",
			"ui: Strike!", "ui: NEXT ROLL", "ui: MENU", "ui: EXIT GAME" };
		int at = 0;
		foreach (string line in expected)
		{
			int found = printed.IndexOf(line, at);
			Assert.True(found >= 0, line + " missing after " + printed.Substring(at));
			if (line.StartsWith("scene")) at = found;
		}
		Assert.Contains("ui: Pins Left: 0", printed.Substring(printed.LastIndexOf("screen")));
	}
}
