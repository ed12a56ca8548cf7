using System.Collections.Generic;
using Xunit;

// The rules under the menu's data, called as the scripts call them.
public class RuleTests
{
    [Fact]
    public void HighScoreGoesAboveTiesAndTheLastEntryDropsOff()
    {
        Main_Menu.m_ThePlayerHighScore = new ThePlayer();
        Main_Menu.m_ThePlayerHighScore.Init();
        Main_Menu.m_ThePlayerHighScore.m_listPlayerName.AddRange(new[] { "a", "b", "c" });
        Main_Menu.m_ThePlayerHighScore.m_listScore.AddRange(new[] { "500", "300", "100" });
        Main_Menu.m_ThePlayerHighScore.m_listDate.AddRange(new[] { "1", "2", "3" });
        TheDataManager data = new TheDataManager();

        data.F_AddHighScoreToList(300, "new", "4");
        Assert.Equal(new[] { "a", "new", "b" }, Main_Menu.m_ThePlayerHighScore.m_listPlayerName);
        Assert.Equal(new[] { "500", "300", "300" }, Main_Menu.m_ThePlayerHighScore.m_listScore);
        Assert.Equal(new[] { "1", "4", "2" }, Main_Menu.m_ThePlayerHighScore.m_listDate);

        data.F_AddHighScoreToList(299, "low", "5");
        Assert.Equal(new[] { "500", "300", "300" }, Main_Menu.m_ThePlayerHighScore.m_listScore);
    }
}
