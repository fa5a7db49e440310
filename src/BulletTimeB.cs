/*
 * Bronze Bullet Time item setup: modifier 3, cost 50, and no copies bought yet.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BulletTimeB : BulletTime
{
    public BulletTimeB()
    {
        name = "Bullet Time Bronze";
        imgPath = string.Empty;

        modifier = 3;
        description = "Increases Perfect timing zone by 3%";

        boughtAmount = 0;
        cost = 50;
    }
}
