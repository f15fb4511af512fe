/*
 * Fades a hint text up to a 0.6 alpha cap three seconds after start, and back down on the first
 * Jump press. Both fades are TextFade with opposite signs and share alphaVal: -amount raises alpha
 * and amount lowers it. Start applies the initial alphaVal to the Text on the same object before
 * FadeManager schedules the fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITextScr : MonoBehaviour
{ 
    [SerializeField]
    float alphaVal;

    [SerializeField]
    float fadeSpeed;

    [SerializeField]
    float amount;

    [SerializeField]
    Text txt;

    bool hasFaded;

    IEnumerator fadeIn;
    IEnumerator fadeOut;

    // Start is called before the first frame update
    void Start()
    {
        fadeIn = TextFade(-amount);
        fadeOut = TextFade(amount);

        txt = gameObject.GetComponent<Text>();
        Color c = txt.color;
        c.a = alphaVal;
        txt.color = c;

        StartCoroutine(FadeManager());
    }

    // Update is called once per frame
    void Update()
    {
        if((Input.GetButtonDown("Jump"))&&(!hasFaded))
        {
            StopCoroutine(fadeIn);
            StartCoroutine(fadeOut);

            hasFaded = true;
        }

    }

    IEnumerator FadeManager()
    {
        yield return new WaitForSeconds(3);
        StartCoroutine(fadeIn);
    }

    IEnumerator TextFade(float _amount)
    { 
        // Pulling a value at the 0.6 cap down to 0.599 lets the loop below start. For example, a
        // fade-out that follows a finished fade-in begins at 0.599 rather than 0.6.
        if (alphaVal > 0.599f)
            alphaVal = 0.599f;
        else if (alphaVal < 0)
            alphaVal = 0;

        while ((alphaVal >= 0)&&(alphaVal < 0.6f))
        {
            alphaVal -= _amount;

            if (alphaVal > 0.6f)
                alphaVal = 0.6f;
            else if (alphaVal < 0)
                alphaVal = 0;

            Color c = txt.color;
            c.a = alphaVal;
            txt.color = c;

            yield return new WaitForSeconds(fadeSpeed);
        }
    }

}
