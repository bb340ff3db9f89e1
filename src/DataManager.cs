/*
 * Keeps one persistent object holding the chosen characters and map across scene loads; selection
 * scripts write into its static instance, and number keys 1 to 4 set the second character.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public static DataManager instance;
    public Character currentCharacter1;
    public Character currentCharacter2;
    public Map currentMap;
    void Awake() 
    {
        // The first instance claims the slot; later copies keep running in their scene but are not
        // kept alive across loads.
        if(instance == null) instance = this;
        if(instance == this) DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKeyDown("1"))
        {
            currentCharacter2 = Character.Scorpion;
        }
        else if (Input.GetKeyDown("2"))
        {
            currentCharacter2 = Character.SubZero;
        }
        else if (Input.GetKeyDown("3"))
        {
            currentCharacter2 = Character.Sonya;
        }
        else if (Input.GetKeyDown("4"))
        {
            currentCharacter2 = Character.Kano;
        }
    }


}

public enum Character
{
    Scorpion,
    SubZero,
    Kano,
    Sonya,
}

public enum Map
{
    Map1,
    Map2,
    Map3,
    Map4

}
