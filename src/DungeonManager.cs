/*
 * Singleton front for the scene's Dungeon component: Awake looks it up once, and the other methods
 * forward play control and queries to it, while ChangeStage also keeps the user's stage and the
 * stage UI in step.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

public class DungeonManager : TMonoSingleton<DungeonManager>
{

    Dungeon m_dungeon;

    #region Unity Step Function
    void Awake()
    {
        // Needs a scene object named Dungeon with a Dungeon component before any other call.
        m_dungeon = GameObject.Find("Dungeon").GetComponent<Dungeon>();
    }
    #endregion

    public void CreateMonster()
    {
        m_dungeon.CreateMonster();
    }

    public void ChangeStage(int stage)
    {
        // Below dream level 12, stage 101 is not entered: sound and dungeon stop, and a white fade
        // leads into the deeper-dream window.
        if (TMonoSingleton<UserManager>.Instance.DreamLevel < LogicConstants.kMaxDreamLevel && stage == LogicConstants.kGiantStage)
        {
            m_dungeon.StopSound();
            TMonoSingleton<DungeonManager>.Instance.Stop();
            TMonoSingleton<UIManager>.Instance.UIFade.DoFadeInOut(Color.white, 1.0f, TMonoSingleton<UIManager>.Instance.UIIntoDeeperDream.Open, 1.0f, null);
        }
        else
        {
            TMonoSingleton<UserManager>.Instance.ChangeCurrentStage(stage);

            m_dungeon.Enter(stage);

            TMonoSingleton<UIManager>.Instance.Stage.SetCurrentStage(stage);
        }
    }

    public void Resume()
    {
        m_dungeon.Resume();
    }

    public void Stop()
    {
        m_dungeon.Stop();
    }

    public DungeonType GetCurrentDungeonType()
    {
        return m_dungeon.GetDungeonType();
    }

    public DungeonData getCurrentDungeonData()
    {
        return m_dungeon.GetData();
    }
}
