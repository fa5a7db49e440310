/*
 * Silver Bullet Time item setup: modifier 6, cost 50, and no copies bought yet.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BulletTimeS : BulletTime
{
    public BulletTimeS()
    {
        name = "Bullet time Silver";
        imgPath = string.Empty;

        modifier = 6;
        description = "Increases Perfect timing zone by 6%";

        boughtAmount = 0;
        cost = 50;
    }
}
