using UnityEngine;

/// <summary>
/// Members get implicit ordinals in declaration order, from Main_Menu at 0 to Game_Success at 9.
/// </summary>
public enum GameAnalytics_Views
{
    Main_Menu,
    Character_Selection,
    Gun_Selection,
    Vehicle_Selection,
    Selection_Screen,
    Objective_Scene,
    Level_Selection,
    Game_Play,
    Game_Fail,
    Game_Success
}
