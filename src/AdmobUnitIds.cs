/*
 * Holds the ad unit id strings read by AdmobController, one per placement; the fields are static
 * but not readonly, so any code can reassign them.
 */
using UnityEngine;

public class AdmobUnitIds
{
    public static string INNINGS_END_ANDROID = "<ADMOB_INNINGS_END_UNIT_ID>";
    public static string HOME_SCENE_ANDROID = "<ADMOB_HOME_SCENE_UNIT_ID>";
    public static string EXIT_GAME = "<ADMOB_EXIT_GAME_UNIT_ID>";
    public static string OVER_END = "<ADMOB_OVER_END_UNIT_ID>";
    public static string WICKET_FALL = "<ADMOB_WICKET_FALL_UNIT_ID>";
    public static string SCOREBOARD = "<ADMOB_SCOREBOARD_UNIT_ID>";
}
