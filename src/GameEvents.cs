/*
 * Static event hub: components subscribe to these static events and raise them through the Execute
 * methods, so senders and listeners never reference each other. The events are static, so they
 * live beyond any one object. OnDisable drops every subscriber at once, for example when the scene
 * holding this component unloads. Most Execute methods skip the call when nothing is subscribed.
 * ExecuteOnLevelEnd, ExecuteOnLevelExit and ExecuteOnSort invoke directly, so they need at least
 * one subscriber.
 */
using System;
using UnityEngine;

public class GameEvents : MonoBehaviour
{

    public static event Action OnLevelEnd;
    public static event Action OnLevelExit;
    public static event Action<bool> OnSort;
    public static event Action<GameObject> OnMemorizeWrongSort;
    public static event Action<bool> OnLevelPauseOrResume;
    public static event Action<bool> OnAllSoundsMute;
    public static event Action<bool> OnSoundsMute;
    public static event Action<bool> OnMusicsMute;

    public static event Action OnComboPhase;
    public static event Action OnBossPhase;
    public static event Action OnBonusPhase;

    void OnDisable()
    {
        OnLevelEnd = null;
        OnLevelExit = null;
        OnSort = null;
        OnMemorizeWrongSort = null;
        OnLevelPauseOrResume = null;
        OnAllSoundsMute = null;
        OnSoundsMute = null;
        OnMusicsMute = null;
        OnComboPhase = null;
        OnBossPhase = null;
        OnBonusPhase = null;
    }

    public static void ExecuteOnLevelEnd()
    {
        // The pause event is raised with true before OnLevelEnd, so pause-aware timers stop before
        // the end-of-level handlers run.
        ExecuteOnLevelPauseOrResume(true);
        OnLevelEnd();
    }

    public static void ExecuteOnLevelExit()
    {
        OnLevelExit();
    }

    /// <summary>
    /// true means a correct bin and false a wrong one. Combo, lives, scoring and throw-rate
    /// listeners all react to this single call.
    /// </summary>
    public static void ExecuteOnSort(bool success)
    {
        OnSort(success);
    }

    public static void ExecuteOnMemorizeWrongSort(GameObject waste)
    {
        if (OnMemorizeWrongSort != null)
        {
            OnMemorizeWrongSort(waste);
        }
    }

    public static void ExecuteOnLevelPauseOrResume(bool pause)
    {
        if (OnLevelPauseOrResume != null)
        {
            OnLevelPauseOrResume(pause);
        }
    }

    public static void ExecuteOnAllSoundsMute(bool mute)
    {
        if (OnAllSoundsMute != null)
        {
            OnAllSoundsMute(mute);
        }
    }

    public static void ExecuteOnSoundsMute(bool mute)
    {
        if (OnSoundsMute != null)
        {
            OnSoundsMute(mute);
        }
    }

    public static void ExecuteOnMusicsMute(bool mute)
    {
        if (OnMusicsMute != null)
        {
            OnMusicsMute(mute);
        }
    }

    public static void ExecuteOnComboPhase()
    {
        if (OnComboPhase != null)
        {
            OnComboPhase();
        }
    }

    public static void ExecuteOnBossPhase()
    {
        if (OnBossPhase != null)
        {
            OnBossPhase();
        }
    }

    public static void ExecuteOnBonusPhase()
    {
        if (OnBonusPhase != null)
        {
            OnBonusPhase();
        }
    }
}
