/*
 * Gold Bullet Time item setup: modifier 10, cost 50, and no copies bought yet.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BulletTimeG : BulletTime
{
    public BulletTimeG()
    {
        name = "Bullet Time Gold";
        imgPath = string.Empty;

        modifier = 10;
        description = "Increases Perfect timing zone by 10%";

        boughtAmount = 0;
        cost = 50;
    }
}
