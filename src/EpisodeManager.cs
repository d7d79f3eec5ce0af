/*
 * Plays story episodes and handles their completion: ShowEpisode pauses the dungeon and opens the
 * episode UI, and ClearEpisode resumes play, records the clear, starts any linked tutorial and may
 * move on past a cleared boss stage.
 */
using PelbeLor;
using PelbeLor.Library.Unity;
using UnityEngine;

public class EpisodeManager : TMonoSingleton<EpisodeManager>
{
    public override void Initialize()
    {
        
    }
    
    public bool IsEpisodeClear(int episodeId)
    {
        return TMonoSingleton<UserManager>.Instance.IsEpisodeClear(episodeId);
    }

    /// <summary>
    /// 播放指定Episode
    /// </summary>
    /// <param name="episodeId"></param>
    /// <returns>true：播放</returns> <returns>false：无指定Episode/当前Episode已通过</returns>
    public bool ShowEpisode(int episodeId)
    {
        // Returns false without pausing anything for ids absent from episode data or already
        // cleared, so callers can tell from the result whether play was interrupted.
        if (!TMonoSingleton<LogicDataManager>.Instance.EpisodeDataStorage.EpisodeDataDict.ContainsKey(episodeId))
        {
            return false;
        }

        if (IsEpisodeClear(episodeId))
        {
            return false;
        }

        TMonoSingleton<DungeonManager>.Instance.Stop();
        TMonoSingleton<UIManager>.Instance.UIEpisode.ShowEpisode(episodeId);

        return true;
    }

    /// <summary>
    /// Episode通关
    /// </summary>
    /// <param name="episodeId"></param>
    public void ClearEpisode(int episodeId)
    {
        TMonoSingleton<DungeonManager>.Instance.Resume();
        TMonoSingleton<UserManager>.Instance.AddClearEpisode(episodeId);

        EpisodeData data = TMonoSingleton<LogicDataManager>.Instance.EpisodeDataStorage.EpisodeDataDict[episodeId];
        if (data.tutorial != TutorialType.kNone)
        {
            TMonoSingleton<TutorialManager>.Instance.DoTutorial(data.tutorial);
        }

        // After a boss dungeon whose current stage is already cleared, opens the bonus share for
        // that stage when enabled, then changes to the user's Stage value.
        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonType() == DungeonType.kBoss && TMonoSingleton<UserManager>.Instance.IsDungeonClear(TMonoSingleton<UserManager>.Instance.CurrentStage))
        {
            if (TMonoSingleton<ShareManager>.Instance.IsBonusShareEnable())
            {
                TMonoSingleton<UIManager>.Instance.UIShare.Open(TMonoSingleton<UserManager>.Instance.CurrentStage);
            }

            TMonoSingleton<DungeonManager>.Instance.ChangeStage(TMonoSingleton<UserManager>.Instance.Stage);
        }
    }
}
