/*
 * Holds one dialog scene from a plist: the speaker's name, a portrait, the side the portrait
 * stands on, and the message keys in order. The side is stored as an int and cast to the enum.
 */
using System.Collections.Generic;
using PelbeLor.Library.Data;

public class DialogData
{
    public string name;
    public string portrait;
    public DialogPortraitPosition portraitPosition;
    /// <summary>
    /// String keys of the messages, shown in order.
    /// </summary>
    public List<string> dialog;

    public static DialogData LoadFromPlist(PList plist)
    {
        return new DialogData
        {
            name = (string)plist["name"],
            portrait = (string)plist["portrait"],
            portraitPosition = (DialogPortraitPosition)(int)plist["portraitPosition"],
            dialog = LogicDataManager.LoadList(plist["dialog"], x => (string)x)
        };
    }
}
