using UnityEngine;

[System.Serializable]
public class GameSelect  {

    public enum gameList { Car01, Limousine01, Bus01, Bike01, All}
    public gameList GameList;
    private int gameNumber;

    /// <summary>
    /// This function calculate the total game number. This is used to load the initial vehicle menu on the first screen.
    /// </summary>
    /// <returns> return the game Number</returns>
    public int GameListNumber() {

        if (GameList == gameList.All)
        {
            gameNumber = 0; // for all the vehicle menu is zero.
        }
        else
        {
            gameNumber = (int)GameList;
        }

        return gameNumber;
    }
}
