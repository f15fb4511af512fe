/*
 * Plays the ending once TheEnd is called. EndManager runs the stages in order, separated by the
 * waitFor delays: it fades a panel to black, fades the first sprite in and out on an image, fades
 * in the second sprite, and then quits through the linked CloseByBtn. Each fade coroutine steps
 * alpha by amount at fixed intervals, using fadeSpeed for the image and panelFadeSpeed for the
 * panel. FadeIn and FadeOut share the alphaVal field, so each one continues from the value the
 * last one left behind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreditsScr : MonoBehaviour
{
    [SerializeField]
    Sprite[] spr;

    [SerializeField]
    Image img;

    [SerializeField]
    float alphaVal;

    [SerializeField]
    float fadeSpeed;

    [SerializeField]
    float amount;

    [SerializeField]
    Image panelImg;

    [SerializeField]
    float panelFadeSpeed;

    [SerializeField]
    CloseByBtn btn;

    /// <summary>
    /// EndManager reads indices 0 to 5 of this array, so it needs six entries.
    /// </summary>
    [SerializeField]
    float[] waitFor;

    IEnumerator fadeIn;
    IEnumerator fadeOut;
    IEnumerator fadeBlack;

    void Start()
    {
        fadeIn = FadeIn();
        fadeOut = FadeOut();
        fadeBlack = FadeBlack(amount);
    }


    public void TheEnd()
    {
        StartCoroutine(EndManager());
    }

    IEnumerator EndManager()
    {
        yield return new WaitForSeconds(waitFor[0]);
        StartCoroutine(FadeBlack(amount));

        yield return new WaitForSeconds(waitFor[1]);

        StopCoroutine(fadeBlack);

        img.sprite = spr[0];

        StartCoroutine(fadeIn);

        yield return new WaitForSeconds(waitFor[2]);

        StopCoroutine(fadeIn);

        StartCoroutine(fadeOut);

        yield return new WaitForSeconds(waitFor[3]);

        StopCoroutine(fadeOut);

        // FadeOut only exits once alpha has dropped below zero. For example, with amount 0.25 it
        // ends at -0.25, so the shared value is reset here before the next fade-in.
        alphaVal = 0;
        img.sprite = spr[1];

        // The first enumerator has already been consumed, so restarting it would not replay the
        // fade; a fresh one is created instead.
        fadeIn = FadeIn();

        StartCoroutine(fadeIn);

        yield return new WaitForSeconds(waitFor[4]);

        StopCoroutine(fadeIn);

        yield return new WaitForSeconds(waitFor[5]);

        btn.QuitByBtn();
    }

    IEnumerator CycleCredits()
    {
        int i = 0;

        while (true)
        {
            i++;

            if (i > 2)
                i = 0;

            img.sprite = spr[i];

            yield return new WaitForSeconds(1);

        }
    }

    IEnumerator FadeIn()
    {
        Debug.Log("coRoutine");
        // The loop ends on the first step past 1. For example, 1.0 + 0.25 = 1.25, so the image
        // finishes fully opaque.
        while (alphaVal <= 1)
        {
            alphaVal += amount;
            Color c = img.color;
            c.a = alphaVal;
            img.color = c;

            yield return new WaitForSeconds(fadeSpeed);
        }
    }

    IEnumerator FadeOut()
    {
        while (alphaVal >= 0)
        {
            alphaVal -= amount;
            Color c = img.color;
            c.a = alphaVal;
            img.color = c;

            yield return new WaitForSeconds(fadeSpeed);
        }
    }

    IEnumerator FadeBlack(float _amount)
    {
        float _alpha = 0;

        while (_alpha < 1)
        {
            _alpha += _amount;
            Color c = panelImg.color;
            c.a = _alpha;
            panelImg.color = c;

            yield return new WaitForSeconds(panelFadeSpeed);
        }
    }

}
