/*
 * Counts consecutive successful sorts. When the count reaches the number of combo messages, it
 * ends the combo phase and raises the boss phase. It listens to OnSort only while the combo phase
 * is active: ToBossPhase unsubscribes, and OnComboPhase resubscribes through Activate. A failed
 * sort clears the count and all three texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ComboSystem : MonoBehaviour {

    
    public Text comboMessageText;
    public Text comboCountText;
    public Text comboMultiText;
    public string[] comboMessages;
    private int comboCount;

    public ParticleSystem burstEffect;
    public AudioSource burstSound;

    private bool comboPhase;
    
    // Use this for initialization
    void Start ()
    {
        ComboPhaseActive(true);
        GameEvents.OnComboPhase += Activate;
    }

    void ComboHandler(bool success)
    {
        if (success)
        {
            comboCount++;
            // comboCount was just incremented, so the first success shows message 0. With three
            // messages, the third success shows the last message and starts the boss phase.
            comboMessageText.text = comboMessages[comboCount - 1];
            comboCountText.text = comboCount.ToString();
            comboMultiText.text = "x";

            if (comboCount >= comboMessages.Length)
            {
                StartCoroutine(ToBossPhase());
            }
        }
        else
        {
            EmptyComboTexts();
        }
    }

    void EmptyComboTexts()
    {
        comboCount = 0;
        comboMessageText.text = string.Empty;
        comboCountText.text = string.Empty;
        comboMultiText.text = string.Empty;
    }

    void Activate()
    {
        ComboPhaseActive(true);
    }

    void ComboPhaseActive(bool active)
    {
        if (active)
        {
            GameEvents.OnSort += ComboHandler;
        }
        else
        {
            GameEvents.OnSort -= ComboHandler;
        }
    }

    IEnumerator ToBossPhase()
    {
        // Unsubscribing first stops later sorts from pushing comboCount past the end of the
        // message array before the texts are cleared.
        ComboPhaseActive(false);
        GameEvents.ExecuteOnBossPhase();
        yield return new WaitForSeconds(0.5f);
        burstSound.Play();
        burstEffect.Play();
        EmptyComboTexts();
        yield return new WaitForSeconds(2f);
        burstEffect.Stop();
    }
}
