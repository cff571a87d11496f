/*
 * Checks that leaderboard lookups return the submitted scores highest first, cut to the count
 * asked for.
 */
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void Scores_come_back_best_first_and_no_more_than_asked()
    {
        Game.Fresh();
        foreach (var (name, score) in new[] { ("Ada", 40), ("Bo", 90), ("Cy", 10), ("Di", 90), ("Ed", 60) })
            TopScoreManager.Instance.SubmitScore(name, score, ok => Assert.True(ok));

        PlayerProfile[] top = null;
        TopScoreManager.Instance.GetTopScore(3, list => top = list);
        // Bo and Di tie at 90, and Bo, submitted first, must come first.
        Assert.Equal(new[] { "Bo:90", "Di:90", "Ed:60" }, System.Array.ConvertAll(top, p => p.name + ":" + p.score));

        // Asking for more than exist returns all five, with Cy's 10 last.
        TopScoreManager.Instance.GetTopScore(8, list => top = list);
        Assert.Equal(5, top.Length);
        Assert.Equal(10, top[4].score);
    }
}
