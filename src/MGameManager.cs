/*
 * Plain class, not a MonoBehaviour, that creates one shared instance on first access to Instance.
 * It holds match-wide values such as the story level index that StoryPanel.SelectLevel writes.
 */
using UnityEngine;

public class MGameManager
{
    static MGameManager instance;

    public int storyPlayerIndex, myPlayerIndex,roundNumber, enemyWinRoundNumber,playerWinRoundNumber;
    public int totalPlayersInStory = 8;

    public string whoWon = "Player";



    public static MGameManager Instance
    {
        get
        {
            // The instance is built lazily on the first read, and the same object is returned on
            // every later read.
            if(instance == null)
            {
                instance = new MGameManager();
            }
            return instance;
        }
    }

}
