/*
 * Maps a GameOverType to the colour and texts of the game-over screen, and tells whether the state
 * ends the game. NOT_YET falls to black and empty strings. Those are hidden anyway, because
 * IsGameOver is false for it.
 */
using UnityEngine;

public static class Extensions
{
    private static readonly string GAME_WON_TEXT_TOP = "Filled with {0} ingridients";
    private static readonly string GAME_WON_TEXT_CENTER = "YOU GOT YOUR HOME POT THROUGH!";
    private static readonly Color GAME_WON_COLOR = new Color32(0x1D, 0x63, 0x1D, 0xFF);
    private static readonly string GAME_LOST_TEXT_TOP = "OooH NooooO!";
    private static readonly string GAME_LOST_TEXT_CENTER = "YOU HAVE LOST YOUR HOME POT!";
    private static readonly Color GAME_LOST_COLOR = new Color32(0xCC, 0x00, 0x00, 0xFF);
    private static readonly string EMPTY = "";

    public static Color GetColor(this GameOverType aGameOver)
    {
        switch (aGameOver)
        {
            case GameOverType.WIN:
                return GAME_WON_COLOR;
            case GameOverType.LOSE:
                return GAME_LOST_COLOR;
            default:
                return Color.black;
        }
    }

    public static string GetTopText(this GameOverType aGameOver)
    {
        switch (aGameOver)
        {
            case GameOverType.WIN:
                // Reads the live collected count from the GameController singleton, which must
                // already exist. With 3 items this gives "Filled with 3 ingridients".
                return string.Format(GAME_WON_TEXT_TOP,GameController.instance.GetCollectedObjects().Count);
            case GameOverType.LOSE:
                return GAME_LOST_TEXT_TOP;
            default:
                return EMPTY;
        }
    }

    public static string GetCenterText(this GameOverType aGameOver)
    {
        switch (aGameOver)
        {
            case GameOverType.WIN:
                return GAME_WON_TEXT_CENTER;
            case GameOverType.LOSE:
                return GAME_LOST_TEXT_CENTER;
            default:
                return EMPTY;
        }
    }

    public static bool IsGameOver(this GameOverType aGameOver)
    {
        // WIN and LOSE both count as over. Only NOT_YET keeps play going.
        return aGameOver != GameOverType.NOT_YET;
    }
}
