/*
 * Previews the second player's pick by swapping this object's Image sprite to one of four assigned
 * sprites when number keys 1 to 4 are pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Selp2 : MonoBehaviour
{
    public Sprite change_img1;
    public Sprite change_img2;
    public Sprite change_img3;
    public Sprite change_img4;
    public Image thisimg2;

    void Start()
    {
        thisimg2 = GetComponent<Image>();
    }


    void Update()
    {
        
        // Only one key is handled per frame; if several go down together, the lowest number wins.
        if (Input.GetKeyDown("1"))
        {
            thisimg2.sprite = change_img1;
        }
        else if (Input.GetKeyDown("2"))
        {
            thisimg2.sprite = change_img2;
        }
        else if (Input.GetKeyDown("3"))
        {
            thisimg2.sprite = change_img3;
        }
        else if (Input.GetKeyDown("4"))
        {
            thisimg2.sprite = change_img4;
        }



    }
}
