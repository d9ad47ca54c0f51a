/*
 * Checks the challenge help panel. At each step of the current challenge manager, Show(n) builds
 * one row of tiles per word length, and Hide leaves those tiles in place until a frame runs.
 */
using Xunit;

public class DCHelpTests : GameTest
{
    [Fact]
    public void RowsFollowEachStepAndTilesGoAfterTheLast()
    {
        Start();
        var game = Linker.Link.transform.parent;
        DCStartingHelp dc = null;
        // The panel sits on a sibling of the linker's transform, and ?? keeps the first
        // DCStartingHelp found and ignores any later ones.
        for (int i = 0; i < game.childCount; i++)
            dc = dc ?? game.GetChild(i).gameObject.GetComponent<DCStartingHelp>();
        var manager = Linker.Link.ChallengeLevelMg.CurManager;

        dc.Show(5);
        Assert.Equal("کلمات 3 تا 5 حرفی بسازید و امتیاز کسب کنید ", TextOf("DCDesc"));
        // At step 0, Show(5) builds rows of 3, 4 and 5 tiles with only three point labels, so
        // DCPoints3 does not exist.
        Assert.Equal(new[] { 3, 4, 5 }, new[] { dc.Lines[0].TileGrid.childCount, dc.Lines[1].TileGrid.childCount, dc.Lines[2].TileGrid.childCount });
        Assert.Equal("امتیاز +35", TextOf("DCPoints2"));
        Assert.Null(Find("DCPoints3"));

        dc.Hide();
        manager.CurStepId = 1;
        // At step 1, Show(7) starts at 4 and gives four rows, of 4, 5, 6 and 7 tiles.
        dc.Show(7);
        Assert.Equal(new[] { 4, 5, 6, 7 }, new[] { dc.Lines[0].TileGrid.childCount, dc.Lines[1].TileGrid.childCount, dc.Lines[2].TileGrid.childCount, dc.Lines[3].TileGrid.childCount });
        dc.Hide();
        // Hide does not clear the tiles at once; they are still there right after it.
        Assert.Equal(4, dc.Lines[0].TileGrid.childCount);

        manager.CurStepId = 2;
        dc.Show(4);
        Assert.Null(Find("DCPoints2"));
        dc.Hide();
        Assert.Equal(4, dc.Lines[0].TileGrid.childCount);
        // After one frame the tiles of the first and fourth rows are gone, and the fourth row's
        // point label is switched off.
        UnityEngine.Host.Frame();
        Assert.Equal(0, dc.Lines[0].TileGrid.childCount + dc.Lines[3].TileGrid.childCount);
        Assert.False(dc.Lines[3].PointLabel.transform.parent.gameObject.activeSelf);
    }
}
