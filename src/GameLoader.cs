/*
 * Fades a splash image in over 1.5 seconds, holds it, fades it out over 2.5 seconds, and then
 * loads the scene named by loadLevel, about five seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLoader : MonoBehaviour
{
    public Image splashImage;
    public string loadLevel;
    IEnumerator Start()
    {
        splashImage.canvasRenderer.SetAlpha(0.0f);
        FadeIn();

        // Both the waits and the fades run on scaled time, so a Time.timeScale of 0 stops the
        // whole sequence.
        yield return new WaitForSeconds(2.5f);
        FadeOut();

        yield return new WaitForSeconds(2.5f);

        SceneManager.LoadScene(loadLevel);
    }


    void FadeIn()
    {
        splashImage.CrossFadeAlpha(1.0f, 1.5f, false);
    }

    void FadeOut()
    {
        splashImage.CrossFadeAlpha(0.0f, 2.5f, false);
    }

}
