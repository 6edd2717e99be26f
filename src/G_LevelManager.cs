/*
 * On start, marks every level in seven groups of twenty as unlocked by saving the string "True"
 * under two key prefixes.
 */
using UnityEngine;

public class G_LevelManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 20; j++)
            {
                // For i = 3 and j = 12 the first key is
                // GameLevelManagerLevelUnlock:GroupID3LevelID12.
                PlayerPrefs.SetString("GameLevelManagerLevelUnlock:GroupID" + i + "LevelID" + j, "True");
                PlayerPrefs.SetString("HunterLevelsManagerLevelUnlock:GroupID" + i + "LevelID" + j, "True");
            }
        }
    }
}
