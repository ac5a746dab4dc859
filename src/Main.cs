using System;
using System.Collections.Generic;
using System.IO;
using GameDataEditor;

/// <summary>
/// The game's one store of the player's data and the game data, made on the first call.
/// </summary>
public class Main
{
    private static Main sington;

    private UserData userData = new UserData();

    private GDEDataManager gameData = new GDEDataManager(Path.Combine(AppContext.BaseDirectory, "data", "gde_data.json"));

    public static Main Sington()
    {
        if (sington == null)
        {
            sington = new Main();
        }
        return sington;
    }

    public UserData GetUserData()
    {
        return userData;
    }

    /// <summary>
    /// The keys of the game data items of that schema, in file order.
    /// </summary>
    public List<string> GetKeysBySchema(string schema)
    {
        return gameData.GetKeysBySchema(schema);
    }

    public GDEDataManager GetGameData()
    {
        return gameData;
    }
}

/// <summary>
/// The player's data.
/// </summary>
public class UserData
{
    public int money = 0;
    public int nowlevel = 1;
    public int unlockStarsNumber = 20;
}
