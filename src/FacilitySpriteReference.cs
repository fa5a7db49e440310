/*
 * Maps facility-name keys to sprites assigned in the Inspector, and exposes the map through a
 * static instance set in Awake. The table is only built in Start, so GetSprite called before this
 * object's Start meets a null dictionary. A name that is not one of the five keys throws
 * KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreData;

public class FacilitySpriteReference : MonoBehaviour
{
    public Sprite stadium;
    public Sprite clubHouse;
    public Sprite training;
    public Sprite merchandise;
    public Sprite publicRelation;

    Dictionary<string, Sprite> spriteReference;

    public static FacilitySpriteReference instance;

    void Awake()
    {
        // Each Awake overwrites the static field, so the last-awakened component is the one other
        // code reaches.
        instance = this;
    }

    void Start()
    {
        spriteReference = new Dictionary<string, Sprite>();

        spriteReference.Add(FacilityName.STADIUM, stadium);
        spriteReference.Add(FacilityName.CLUB_HOUSE, clubHouse);
        spriteReference.Add(FacilityName.TRAINING, training);
        spriteReference.Add(FacilityName.MERCHANDISE, merchandise);
        spriteReference.Add(FacilityName.PUBLIC_RELATION, publicRelation);
    }

    public Sprite GetSprite(string facilityName)
    {
        return spriteReference[facilityName];
    }
}
