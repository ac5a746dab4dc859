namespace GameDataEditor
{
    /// <summary>
    /// One level of the game data (schema LevelData).
    /// </summary>
    public class GDELevelDataData : GDEData
    {
        public int nowStars;
        public bool isunlcok;
    }
}
