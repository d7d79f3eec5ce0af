/*
 * Holds a creature's display data from a plist. The name is a string-bag key, and icon is the
 * resource Dungeon instantiates as the monster.
 */
using PelbeLor.Library.Data;

public class CreatureData
{
    public string name;
    public string specify;
    public string icon;

    public static CreatureData LoadFromPlist(PList plist)
    {
        return new CreatureData
        {
            name = (string)plist["name"],
            specify = (string)plist["specify"],
            icon = (string)plist["icon"]
        };
    }
}
