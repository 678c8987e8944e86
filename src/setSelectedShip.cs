/*
 * Loads a scene by build index in the background and shows the progress in m_Text. Activation is
 * held back until progress reaches 0.9, where Unity's async load waits while activation is off,
 * and is then allowed so the load can finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class setSelectedShip : MonoBehaviour
{
    public Text m_Text;
    public Button m_Button;

    public Image almostloadedOverlay;

    
    public void LoadButton(int Scene)
    {
        StartCoroutine(LoadScene(Scene));
    }
    
    private IEnumerator LoadScene(int SceneNumber)
    {
        yield return null;

    AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(SceneNumber);
        asyncOperation.allowSceneActivation = false;
        Debug.Log("Pro :" + asyncOperation.progress);

    while (!asyncOperation.isDone)
    {
        // Progress is a fraction from 0 to 1, so ×100 gives a percentage.
        m_Text.text = "Building world: " +asyncOperation.progress*100+"%";

        // Check if the load has finished
        if (asyncOperation.progress >= 0.9f)
        {
                asyncOperation.allowSceneActivation = true;
        }

        yield return null;
    }
    }
    
}
