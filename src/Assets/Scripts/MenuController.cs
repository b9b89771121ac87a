/*
 * On the menu, holding any key loads build index 1. The check repeats every frame.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    private void Update()
    {
        if (Input.anyKey)
        {
            SceneManager.LoadScene(sceneBuildIndex: 1);
        }
    }
}
