/*
 * Holds one creature dictionary entry: the creature it shows and a portrait file that is looked up
 * under the creature portrait path.
 */
using PelbeLor.Library.Data;

public class CreatureDictionaryData
{
    public int creatureId;
    public string portrait;

    public static CreatureDictionaryData LoadFromPlist(PList plist)
    {
        return new CreatureDictionaryData
        {
            creatureId = (int)plist["creatureId"],
            portrait = (string)plist["portrait"]
        };
    }
}
