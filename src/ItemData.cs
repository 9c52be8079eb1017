/*
 * Reads a head's name and description from the shared parsed JSON, which NewShopManager.Awake
 * assigns.
 */
using LitJson;

public class ItemData
{
    public string itemName;
    public string description;

    public static JsonData jsonData;

	public static ItemData GetData(int id)
    {
        // GetData(3) reads element 3 of the "Heads" array.
        ItemData data = new ItemData()
        {
            itemName = jsonData["Heads"][id]["name"].ToString(),
            description = jsonData["Heads"][id]["description"].ToString()
        };
        return data;
    }
}
