/*
 * Loads a set scene when the player enters this trigger, flagging the level as won.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMove : MonoBehaviour
{
    [SerializeField] private int sceneIndexToLoad;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // The static flag survives the scene load, so SoundsManager in the next scene can play
            // the win sound.
            PlayerController.won = true;
            SceneManager.LoadScene(sceneIndexToLoad);
        }
    }
}
