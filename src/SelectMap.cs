/*
 * Stores this object's configured map in the shared data holder when selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class SelectMap : MonoBehaviour
{
    public Map map;
    void Start()
    {
    }

    public void MapSelected()
    {
        DataManager.instance.currentMap = map;
    }
}
