/*
 * Paces the endless mode's phase cycle and throw rate. Each combo phase shortens the rate by
 * stepModifier, which itself shrinks by subStepModifier, for up to accelerationLimit rounds, and
 * the boss phase throws faster by bossModifier. WaitForCompletePhase counts unpaused time up to
 * phaseLength, then calls whatever FunctionToCall holds. This chains the boss phase, a wait for
 * the last waste, the bonus phase and then the combo phase again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThrowRateAccelerationInfinite : MonoBehaviour
{
    public WasteGenerator generator;

    float currentRate;
    float fastestRate;

    public float bossPhaseLength;
    public float bonusPhaseLength;
    float phaseTimer;
    float phaseLength;

    bool paused;

    public float stepModifier;
    public float subStepModifier;
    public float bossModifier;

    public int accelerationLimit;
    int levelPassed = 0;

    event Action FunctionToCall;

    // Use this for initialization
    void Start()
    {
        RealmParametersObject.Parameters realmParams = RealmParameters.levelInstance;
        currentRate = realmParams.startingRate;

        GameEvents.OnLevelPauseOrResume += delegate(bool paused) { this.paused = paused; };

        GameEvents.OnComboPhase += OnComboPhase;
        GameEvents.OnBossPhase += OnBossPhase;
        GameEvents.OnBonusPhase += OnBonusPhase;
    }

    void OnComboPhase()
    {
        if (levelPassed < accelerationLimit)
        {
            // Example: rate 2 with stepModifier 0.1 and subStepModifier 0.5 gives 1.8. The next
            // combo phase gives 1.8 × 0.95 = 1.71.
            currentRate *= 1f - stepModifier;
            stepModifier *= 1f -subStepModifier;
            levelPassed++;
        }
        generator.frequency = currentRate;
    }

    void OnBossPhase()
    {
        generator.frequency = currentRate * (1f - bossModifier);
        // Clearing before adding leaves exactly one handler, so the coroutine fires a single
        // follow-up.
        FunctionToCall = null;
        FunctionToCall += WaitForLastWasteToFall;
        phaseLength = bossPhaseLength;
        StartCoroutine(WaitForCompletePhase());
    }

    void OnBonusPhase()
    {
        FunctionToCall = null;
        FunctionToCall += GameEvents.ExecuteOnComboPhase;
        phaseLength = bonusPhaseLength;
        StartCoroutine(WaitForCompletePhase());
    }

    IEnumerator WaitForCompletePhase()
    {
        phaseTimer = 0;
        while (true)
        {
            while (phaseTimer < phaseLength)
            {
                if (!paused)
                {
                    phaseTimer += Time.deltaTime;
                }
                yield return null;
            }
            if (FunctionToCall != null)
            {
                FunctionToCall();
            }
            break;
        }
    }

    void WaitForLastWasteToFall()
    {
        phaseLength = 3.25f - generator._remainingTime; //basic approximation
        // Once this shorter wait ends, the new coroutine raises the bonus phase. It resets
        // phaseTimer, which all these waits share.
        generator.frequency = bonusPhaseLength + phaseLength;
        FunctionToCall = null;
        FunctionToCall += GameEvents.ExecuteOnBonusPhase;
        StartCoroutine(WaitForCompletePhase());
    }
}
