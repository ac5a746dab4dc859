// Stand-in for the Game Data Editor asset's runtime (GameDataEditor): reads the game data file once
// and fills the data classes from its items, in file order. Each item names its schema in "_gdeSchema".
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameDataEditor;

// A data class filled from one item; Key is the item's name.
public class GDEData
{
    public string Key;
}

public class GDEDataManager
{
    private JsonElement items;

    public GDEDataManager(string dataFile)
    {
        items = JsonDocument.Parse(File.ReadAllText(dataFile)).RootElement;
    }

    public List<string> GetKeysBySchema(string schema)
    {
        return items.EnumerateObject().Where(item => item.Value.GetProperty("_gdeSchema").GetString() == schema).Select(item => item.Name).ToList();
    }

    public bool TryGetCustom<T>(string key, out T data) where T : GDEData
    {
        JsonElement item;
        data = null;
        if (!items.TryGetProperty(key, out item))
        {
            return false;
        }
        data = item.Deserialize<T>(new JsonSerializerOptions { IncludeFields = true });
        data.Key = key;
        return true;
    }
}
