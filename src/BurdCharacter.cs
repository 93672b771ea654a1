/*
 * Shows the bird with or without hawk wings according to the saved HawkWingActive flag, which
 * counts as on only when it is exactly 1.
 */
using UnityEngine;

public class BurdCharacter : MonoBehaviour
{
    public SpriteRenderer character;
    public Sprite HawkWings;
    public Sprite Burd;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("HawkWingActive", 0) == 1)
        {
            character.sprite = HawkWings;
        }
        else
        {
            character.sprite = Burd;
        }

        
    }

    void Update()
    {
        // This runs every frame, so a flag change reaches the animator at once, while the sprite
        // is chosen only once, in Start.
        if (PlayerPrefs.GetInt("HawkWingActive", 0) == 1)
        {
            animator.SetInteger("HawkWings", 1);
        }
        else
        {
            animator.SetInteger("HawkWings", 0);
        }
    }
}
