using GameDataEditor;

/// <summary>
/// Free mode: its PlayerPrefs keys, and whether the stars won so far unlock it.
/// </summary>
public class ModeInfo
{
    private static ModeInfo sington;

    public string IsFreeMode = "IsFreeMode";
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";

    public static ModeInfo GetSington()
    {
        if (sington == null)
        {
            sington = new ModeInfo();
        }
        return sington;
    }

    /// <summary>
    /// Loads the game data that the unlock check reads.
    /// </summary>
    public void GameStartSet()
    {
        Main.Sington();
    }

    /// <summary>
    /// The stars of all levels together.
    /// </summary>
    public int NowStarNumber()
    {
        int stars = 0;
        foreach (string key in Main.Sington().GetKeysBySchema("LevelData"))
        {
            GDELevelDataData level;
            Main.Sington().GetGameData().TryGetCustom(key, out level);
            stars += level.nowStars;
        }
        return stars;
    }

    public bool UnlockFreeMode()
    {
        return NowStarNumber() >= Main.Sington().GetUserData().unlockStarsNumber;
    }
}
