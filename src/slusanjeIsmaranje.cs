/*
 * The talking pet's listen-and-repeat (not rebuilt in this project): PodesiAnimator hands it the
 * animator of the pet's current size.
 */
using UnityEngine;

public class slusanjeIsmaranje : MonoBehaviour
{
    public Animator AvatarAnimator;
}
