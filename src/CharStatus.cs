/*
 * Tracks a character's hit points, starting at maxHP, and when they reach zero or below turns on
 * the replay screen held by the battle UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharStatus : MonoBehaviour
{
    public int maxHP = 10;
    int currentHP;
    void Start()
    {
        currentHP = maxHP;
    }
    public void TakeDamage(int damage)
    {
        currentHP = currentHP - damage;
        if(currentHP <= 0)
        {
            Lose();
        }
    }
    void Lose()
    {
        FindObjectOfType<battleUI>().replaySet.SetActive(true);
    }
    void Update()
    {
        
    }
}
