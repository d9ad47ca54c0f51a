/*
 * Fills a help panel with one row per allowed word length, from the current step's base length up
 * to a given maximum. Each row shows placeholder tiles and the points that length earns. Hide
 * closes the panel and calls Clear, which destroys the tiles, only after the last step, so rows
 * built earlier are reused.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DCStartingHelp : MonoBehaviour
{
    [SerializeField]
    public Text Desc;

    [SerializeField]
    public GameObject Tile;

    [Serializable]
    public struct LineStruct
    {
        public Text PointLabel;
        public Transform TileGrid;
    }

    [SerializeField]
    public LineStruct[] Lines;

    public void Show(int maxWordLength)
    {
        gameObject.SetActive(true);

        Desc.text = string.Format("کلمات {0} تا {1} حرفی بسازید و امتیاز کسب کنید ".faConvert(), Linker.Link.ChallengeLevelMg.CurStepInfo.BaseWordLength, maxWordLength);

        // Number of extra lengths beyond the base. For base 3 and max 5 it is 2, giving rows 0 to
        // 2 with 3, 4 and 5 tiles.
        int interval = maxWordLength - Linker.Link.ChallengeLevelMg.CurStepInfo.BaseWordLength;

        Lines[2].PointLabel.transform.parent.gameObject.SetActive(interval >= 2);
        Lines[3].PointLabel.transform.parent.gameObject.SetActive(interval == 3);

        for (int j = 0; j <= interval; j++)
        {
            var tiles = Lines[j].TileGrid.childCount;
            // Only tops the grid up to base + j tiles, since tiles from earlier calls stay until
            // Clear runs.
            for (int i = 0; i < (Linker.Link.ChallengeLevelMg.CurStepInfo.BaseWordLength + j) - tiles; i++)
            {
                Instantiate(Tile, Lines[j].TileGrid);
            }

            Lines[j].PointLabel.text = string.Format("{1} +{0}", ChallengeManager.Points[Linker.Link.ChallengeLevelMg.CurStepInfo.BaseWordLength + j], "امتیاز".faConvert());
        }
    }

    public void Hide()
    {
        if ((Linker.Link.ChallengeLevelMg.CurManager.TodayChallange.stps.Count - 1) == Linker.Link.ChallengeLevelMg.CurManager.CurStepId)
        {
            Clear();
        }


        gameObject.SetActive(false);
    }

    public void Clear()
    {
        for (int j = 0; j < Lines.Length; j++)
        {
            for (int i = 0; i < Lines[j].TileGrid.childCount; i++)
            {
                Destroy(Lines[j].TileGrid.GetChild(i).gameObject);
            }
        }

        Lines[3].PointLabel.transform.parent.gameObject.SetActive(false);
    }
}
