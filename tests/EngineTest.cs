using System;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a new engine stand-in and leaves it as it was found.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Host.Reset();
        Game.Install();
    }

    public virtual void Dispose()
    {
        Host.Reset();
        Language.CurrentLanguage = Language.e_language.french;
    }

    /// <summary>An object as a scene file holds it: its fields are set before its Awake runs (call Activate).</summary>
    protected static GameObject Inactive(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }
}
