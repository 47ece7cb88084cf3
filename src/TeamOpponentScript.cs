/*
 * Lets the user pick the opposing team by cycling through a fixed list of sixteen teams with arrow
 * buttons. Start builds the list from the flag sprites, shows the player's flag from PlayerPrefs
 * beside a default opponent, and stores that default so a choice exists before any press. Each
 * arrow press wraps the index, swaps the opponent flag and rewrites the stored id and name.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

using System.Collections.Generic;

public class TeamOpponentScript : MonoBehaviour
{
    public Image playerFlag;
    public Image opponentFlag;

    private List<PlayerModel> countryList;
    public static bool isShown = false;
    private int playerId;
    /// <summary>
    /// The default opponent is entry 2 (id 2); only the arrow handlers change it.
    /// </summary>
    private int currentIndex = 2;

    void Start()
    {
        // lets load countyr list of players
        UnityEngine.Object[] icons = Resources.LoadAll("flags");

        countryList = new List<PlayerModel>();
        // Each id equals its list position, and id i uses sprite icons[i+1], so icons[0] is not
        // used and the loaded array needs at least 17 entries; a non-Sprite entry at a used index
        // makes the cast throw.
        countryList.Add(new PlayerModel(0, "uniform_argentina", (Sprite)icons[1]));
        countryList.Add(new PlayerModel(1, "uniform_belgium", (Sprite)icons[2]));
        countryList.Add(new PlayerModel(2, "uniform_brazil", (Sprite)icons[3]));
        countryList.Add(new PlayerModel(3, "uniform_chile", (Sprite)icons[4]));
        countryList.Add(new PlayerModel(4, "uniform_colambia", (Sprite)icons[5]));
        countryList.Add(new PlayerModel(5, "uniform_croatia", (Sprite)icons[6]));
        countryList.Add(new PlayerModel(6, "uniform_england", (Sprite)icons[7]));
        countryList.Add(new PlayerModel(7, "uniform_france", (Sprite)icons[8]));
        countryList.Add(new PlayerModel(8, "uniform_germany", (Sprite)icons[9]));
        countryList.Add(new PlayerModel(9, "uniform_italy", (Sprite)icons[10]));
        countryList.Add(new PlayerModel(10, "uniform_poland", (Sprite)icons[11]));
        countryList.Add(new PlayerModel(11, "uniform_portagal", (Sprite)icons[12]));
        countryList.Add(new PlayerModel(12, "uniform_spain", (Sprite)icons[13]));
        countryList.Add(new PlayerModel(13, "uniform_switzerland", (Sprite)icons[14]));
        countryList.Add(new PlayerModel(14, "uniform_uraguway", (Sprite)icons[15]));
        countryList.Add(new PlayerModel(15, "uniform_wales", (Sprite)icons[16]));

        // GetInt returns 0 when the key is missing, so with no stored choice the player flag is
        // entry 0; the id is used directly as a list index.
        playerId = PlayerPrefs.GetInt(Constants.SELECTED_TEAM_PLAYER_ID);
        playerFlag.sprite = countryList[playerId].getIcon();
        opponentFlag.sprite = countryList[currentIndex].getIcon();

        PlayerPrefs.SetInt(Constants.SELECTED_TEAM_OPPONENT_ID, countryList[currentIndex].getId());
        PlayerPrefs.SetString(Constants.SELECTED_TEAM_OPPONENT, countryList[currentIndex].getName());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void nextScreen()
    {
        AdManager.Instance.removeBanner();
        AdManager.Instance.ShowVideo();
        Application.LoadLevel(Constants.SCENE_FOOTBALL_MATCH);
    }

    public void previousScreen()
    {
        Application.LoadLevel(Constants.SCENE_SELECT_PLAYER);
    }

    public void arrowLeftPress()
    {
        // Wraps below zero to the last entry: from 0 with 16 teams, -1 becomes 15.
        currentIndex = currentIndex - 1;
        if(currentIndex < 0)
        {
            currentIndex = countryList.Count - 1;
        }
        opponentFlag.sprite = countryList[currentIndex].getIcon();

        PlayerPrefs.SetInt(Constants.SELECTED_TEAM_OPPONENT_ID, countryList[currentIndex].getId());
        PlayerPrefs.SetString(Constants.SELECTED_TEAM_OPPONENT, countryList[currentIndex].getName());
    }

    public void arrowRightPress()
    {
        currentIndex = currentIndex + 1;
        // Wraps past the end to the first entry: from 15, 16 becomes 0.
        if (currentIndex >= countryList.Count)
        {
            currentIndex = 0;
        }
        opponentFlag.sprite = countryList[currentIndex].getIcon();

        PlayerPrefs.SetInt(Constants.SELECTED_TEAM_OPPONENT_ID, countryList[currentIndex].getId());
        PlayerPrefs.SetString(Constants.SELECTED_TEAM_OPPONENT, countryList[currentIndex].getName());
    }
}
