/*
 * Fades a sprite in and out along an opacity curve, starting at the boss phase and stopping at the
 * bonus phase or level end. Start subscribes to the static GameEvents. The coroutine reads the
 * shared activated flag every frame, and the deactivation handlers only clear that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusTimeToggler : MonoBehaviour
{
    SpriteRenderer bonusTime;
    public AnimationCurve opacity;

    float timer = 0;
    public Color bonusColor;

    bool activated = false;

    // Use this for initialization
    void Start ()
    {
        bonusTime = GetComponent<SpriteRenderer>();
        GameEvents.OnBossPhase += ActivateBonusMessage;
        GameEvents.OnBonusPhase += DeactivateBonusMessage;
        GameEvents.OnLevelEnd += DeactivateBonusMessage;
	}

    void ActivateBonusMessage() { StartCoroutine(BonusMessageFlashing()); }
    void DeactivateBonusMessage() { activated = false; }

    IEnumerator BonusMessageFlashing()
    {
        timer = 0;
        activated = true;
        while (true)
        {
            // On stop, alpha is forced to 0 so the message disappears rather than freezing at its
            // last curve value.
            if (!activated)
            {
                bonusColor.a = 0;
                bonusTime.color = bonusColor;
                break;
            }
            timer += Time.deltaTime;
            bonusColor.a = opacity.Evaluate(timer);
            bonusTime.color = bonusColor;
            yield return null;
        }
    }
}
