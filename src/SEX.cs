/*
 * Two-value sex selection, with MALE at 0 and FEMALE at 1.
 */
using UnityEngine;

public enum SEX
{
    MALE,
    FEMALE
}
