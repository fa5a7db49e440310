/*
 * Unity component holding separate male and female profile sprite arrays, with no logic.
 */
using UnityEngine;

public class ProfilePicture : MonoBehaviour
{
    public Sprite[] maleProfilePics;
    public Sprite[] femaleProfilePics;
}
