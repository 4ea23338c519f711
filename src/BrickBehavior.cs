/*
 * Highlights a brick while a chip of its own color overlaps it. On entry it sets hasChip,
 * remembers the chip, swaps in the lit sprite and plays a sound. On exit it clears both and
 * restores the plain sprite. Once collected is true, both events are ignored.
 */
using System;
using UnityEngine;

public class BrickBehavior : MonoBehaviour
{

    public Sprite blue;
    public Sprite blueUp;
    public Sprite yellow;
    public Sprite yellowUp;
    public Sprite red;
    public Sprite redUp;
    public Sprite sCollected;

    public bool collected = false;
    public bool hasChip = false;
    GameObject chip;

    public GameObject plusOne;
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (isSameColor(coll.gameObject) && collected == false)
        {
            hasChip = true;
            chip = coll.gameObject;
            lightOn();
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (isSameColor(coll.gameObject) && collected == false)
        {
            hasChip = false;
            // lightOff runs before chip is cleared because it reads the chip's name.
            lightOff();
            chip = null;
        }
    }

    void lightOn()
    {
        // The sprite is chosen by the chip's name, and a name matching none of the three colors
        // leaves the sprite as it was.
        if (chip.name.Contains("Red"))
        {
            GetComponent<SpriteRenderer>().sprite = redUp;
        }
        else if (chip.name.Contains("Blue"))
        {
            GetComponent<SpriteRenderer>().sprite = blueUp;
        }
        else if (chip.name.Contains("Yellow"))
        {
            GetComponent<SpriteRenderer>().sprite = yellowUp;
        }
        // Plays the first AudioSource on this object, so the brick needs at least one.
        gameObject.GetComponents<AudioSource>()[0].Play();
    }
    void lightOff()
    {
        if (chip.name.Contains("Red"))
        {
            GetComponent<SpriteRenderer>().sprite = red;
        }
        else if (chip.name.Contains("Blue"))
        {
            GetComponent<SpriteRenderer>().sprite = blue;
        }
        else if (chip.name.Contains("Yellow"))
        {
            GetComponent<SpriteRenderer>().sprite = yellow;
        }
    }

    private bool isSameColor(GameObject other)
    {
        // The brick's name only has to contain the color word, so copies that Instantiate names
        // with a (Clone) suffix still match, but the other object's name must be exactly Red, Blue
        // or Yellow.
        if (gameObject.name.Contains("RedBrick") && other.name.Equals("Red"))
        {
            return true;
        }
        else if (gameObject.name.Contains("BlueBrick") && other.name.Equals("Blue"))
        {
            return true;
        }
        else if (gameObject.name.Contains("YellowBrick") && other.name.Equals("Yellow"))
        {
            return true;
        }
        return false;
    }

    void FixedUpdate()
    {

    }

    void Update()
    {
    }
}
