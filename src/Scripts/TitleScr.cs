/*
 * Animates a title image's alpha through the shared alphaVal field. Start runs Fade with amount;
 * the first Jump press stops it, runs Fade with -2 times amount instead, and starts FadeBlack on a
 * panel image. Fade subtracts its step every fadeSpeed seconds, so with a positive amount the
 * first fade lowers alpha and the second raises it twice as fast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleScr : MonoBehaviour
{
    [SerializeField]
    Image img;

    [SerializeField]
    Image panelImg;

    [SerializeField]
    float alphaVal;

    [SerializeField]
    float fadeSpeed;

    [SerializeField]
    float amount;

    bool started;

    IEnumerator fadeIn;
    IEnumerator fadeOut;

    void Start()
    {
        fadeIn = Fade(amount);
        fadeOut = Fade(-amount * 2);

        StartCoroutine(fadeIn);
    }

    void Update()
    {
        if((!started)&&(Input.GetButtonDown("Jump")))
        {
            started = true;

            StopCoroutine(fadeIn);

            StartCoroutine(fadeOut);

            StartCoroutine(FadeBlack(-amount));
        }
    }

    IEnumerator Fade(float _amount)
    {
        while ((alphaVal <= 1) && (alphaVal >= 0))
        {
            alphaVal -= _amount;

            // Clamping keeps alpha between 0 and 1, which also keeps the loop condition true, so
            // the coroutine keeps running until it is stopped.
            if (alphaVal > 1)
                alphaVal = 1;
            else if (alphaVal < 0)
                alphaVal = 0;

            Color c = img.color;
            c.a = alphaVal;
            img.color = c;

            yield return new WaitForSeconds(fadeSpeed);
        }
    }

    IEnumerator FadeBlack(float _amount)
    {
        float _alpha = 1;

        while (_alpha > 0)
        {
            _alpha -= _amount;
            Color c = panelImg.color;
            c.a = _alpha;
            panelImg.color = c;

            yield return new WaitForSeconds(fadeSpeed);
        }
    }



}
