/*
 * Greys the hearts during the boss phase and restores their colour when the combo phase returns.
 * Start runs as a coroutine and waits until LifeManager has filled its heart array. It then hands
 * the hearts' SpriteRenderers to MakeSpriteRenderersGrey and subscribes. Colours are captured
 * before greying because the two boss handlers run in the order they were added.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LifeGaugeToggle : MonoBehaviour
{
    public MakeSpriteRenderersGrey _makeSpriteRenderersGrey;
    public LifeManager _lifeManager;

    // Use this for initialization
    IEnumerator Start ()
    {
        while (_lifeManager.hearts.Length < _lifeManager.lifeNumber)
        {
            yield return null;
        }

        _makeSpriteRenderersGrey.spritesToChange = new SpriteRenderer[_lifeManager.lifeNumber];
        for (int i = 0; i < _lifeManager.hearts.Length; i++)
        {
            _makeSpriteRenderersGrey.spritesToChange[i] = _lifeManager.hearts[i].GetComponent<SpriteRenderer>();
        }

        GameEvents.OnBossPhase += _makeSpriteRenderersGrey.GetCurrentSpritesColors;
        GameEvents.OnBossPhase += _makeSpriteRenderersGrey.SpritesToGrey;
        GameEvents.OnComboPhase += _makeSpriteRenderersGrey.SpritesBackToColor;
    }
}
