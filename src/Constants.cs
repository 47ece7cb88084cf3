/*
 * Shared constants: the scene names used to load levels, and the PlayerPrefs keys through which
 * the team selection screens store the chosen teams.
 */
using UnityEngine;
public static class Constants
{
    public const string APPLE_ID = "YOUR_APPLE_APP_ID";
    public const string BUNDLE_ID = "YOUR_BUNDLE_ID";
    public const string MORE_GAMES_ANDROID = "http://play.google.com/store/apps/developer?id=Sample+Publisher";
    public const string MORE_GAMES_IPHONE = "itms-apps://itunes.apple.com/am/developer/sample-publisher/idYOUR_DEVELOPER_ID";

    public const int TOTAL_SCREENS = 5;

    /// <summary>
    /// Each value must equal a scene name registered in the build, since Application.LoadLevel
    /// finds scenes by name.
    /// </summary>
    public const string SCENE_PRE_LOADER = "SCENE0_Pre_Loader";
    public const string SCENE_MAIN_MENU = "SCENE1_Main_Menu";
    public const string SCENE_SELECT_PLAYER = "SCENE2_Select_Player";
    public const string SCENE_SELECT_OPPONENT = "SCENE3_Select_Opponent";
    public const string SCENE_FOOTBALL_MATCH = "SCENE4_Football_Match";



    /// <summary>
    /// Name keys; the _ID keys below hold the matching numeric team id.
    /// </summary>
    public const string SELECTED_TEAM_PLAYER = "selected_team_player";
    public const string SELECTED_TEAM_OPPONENT = "selected_team_opponent";

    public const string SELECTED_TEAM_PLAYER_ID = "selected_team_player_id";
    public const string SELECTED_TEAM_OPPONENT_ID = "selected_team_opponent_id";
}
