/*
 * Tests two rules behind the menu's data by calling them directly: inserting a score into the
 * high-score table's parallel name, score and date lists, and copying, saving and loading the
 * high-score XML file. Each test first sets the static state those rules work on.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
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

        // A score of 300 ties with "b" and goes above it; the table stays at three entries, so "c"
        // with 100 drops off.
        data.F_AddHighScoreToList(300, "new", "4");
        Assert.Equal(new[] { "a", "new", "b" }, Main_Menu.m_ThePlayerHighScore.m_listPlayerName);
        Assert.Equal(new[] { "500", "300", "300" }, Main_Menu.m_ThePlayerHighScore.m_listScore);
        Assert.Equal(new[] { "1", "4", "2" }, Main_Menu.m_ThePlayerHighScore.m_listDate);

        // 299 is below every entry of the full table, so nothing changes.
        data.F_AddHighScoreToList(299, "low", "5");
        Assert.Equal(new[] { "500", "300", "300" }, Main_Menu.m_ThePlayerHighScore.m_listScore);
    }

    [Fact]
    public void StarterFileIsCopiedOnceThenLoadedAndSavedByRecordField()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        string path = Application.persistentDataPath + "/HighScore.xml";
        TextAsset starter = new TextAsset("HighScore", File.ReadAllText("HighScore.xml"));
        TheXmlManager.F_WriteFileToCard(starter);
        TheXmlManager.F_SaveDataXml(path, new List<string> { "Ann", "Bo" }, 0);
        // The second copy leaves the existing file alone, so the names saved just before remain.
        TheXmlManager.F_WriteFileToCard(starter);

        List<string> names = new List<string>(), scores = new List<string>();
        // Field index 0 reads names and 1 reads scores; records that were not saved keep the
        // starter's "-" and "0".
        TheXmlManager.F_LoadDataXml(path, names, 0);
        TheXmlManager.F_LoadDataXml(path, scores, 1);
        Assert.Equal(new[] { "Ann", "Bo", "-", "-", "-" }, names);
        Assert.Equal(new[] { "0", "0", "0", "0", "0" }, scores);
    }
}
