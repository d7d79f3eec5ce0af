/*
 * Holds one episode from a plist: the tutorial it triggers and its dialog scenes in order, each
 * read by DialogData.LoadFromPlist.
 */
using System.Collections.Generic;
using PelbeLor.Library.Data;

public class EpisodeData
{
    public TutorialType tutorial;
    public List<DialogData> dialog;

    public static EpisodeData LoadFromPlist(PList plist)
    {
        return new EpisodeData
        {
            tutorial = (TutorialType)(int)plist["tutorial"],
            dialog = LogicDataManager.LoadList(plist["dialog"], x => DialogData.LoadFromPlist((PList)x))
        };
    }
}
