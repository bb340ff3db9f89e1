/*
 * Writes this button's configured character into the shared data holder as the first player's
 * choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class SelectChar : MonoBehaviour
{
    public Character character;
    void start()
    {
    }

    public void Char1Selected()
    {
       DataManager.instance.currentCharacter1 = character;
    }
}
