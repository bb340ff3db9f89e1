/*
 * Swaps the sprite of this object's Image to one of four assigned sprites, with one public method
 * per choice for UI buttons to call.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelP1 : MonoBehaviour
{
    public Sprite change_img1;
    public Sprite change_img2;
    public Sprite change_img3;
    public Sprite change_img4;
    public Image thisimg1;

    void Start()
    {
        // Replaces any Image assigned in the Inspector.
        thisimg1 = GetComponent<Image>();
    }

    public void pick1()
    {
        thisimg1.sprite = change_img1;
    }

    public void pick2()
    {
        thisimg1.sprite = change_img2;
    }

    public void pick3()
    {
        thisimg1.sprite = change_img3;
    }

    public void pick4()
    {
        thisimg1.sprite = change_img4;
    }
}
