// Builds MainScene as its scene file would set it; the host's part, since scenes are not written.
// Art is a blank placeholder: a sprite or a clip is only its name.
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
    public static void Build()
    {
        // Two background tiles, one above the other, scrolling down
        for (int i = 0; i < 2; i++)
        {
            GameObject lTile = Box("background" + i, 0, 10 * i, 10, 10, true);
            lTile.AddComponent<RepeatingBackground>();
            Rigidbody2D lBody = lTile.AddComponent<Rigidbody2D>();
            lBody.gravityScale = 0;
            lBody.velocity = new Vector2(0, -1);
        }

        GameObject lPot = Box("pot", 0, 0, 2, 1, false);
        lPot.tag = "Player";
        lPot.AddComponent<Rigidbody2D>().gravityScale = 0;
        lPot.AddComponent<PlayerController>().PlayerNumber = 1;
        // The detector sits at the pot's opening and moves with it
        GameObject lDetector = Box("detector", 0, 0.1f, 1.6f, 0.4f, true);
        lDetector.transform.parent = lPot.transform;
        lDetector.AddComponent<CollectablesDetector>();

        Ingredient("tomato", 2.05f);
        Ingredient("carrot", 4.05f);

        GameObject lAww = Box("aww", 0, -2, 4, 0.5f, true);
        lAww.AddComponent<AudioSource>();
        lAww.AddComponent<Aww>().clips = new[] { new AudioClip { name = "aww" }, new AudioClip { name = "ooh" } };

        GameObject lWinZone = Box("win zone", 0, 8, 20, 1, true);
        lWinZone.AddComponent<AudioSource>().clip = new AudioClip { name = "fanfare" };
        lWinZone.AddComponent<WinZoneController>();
        Box("lose zone", 0, -4, 20, 1, true).AddComponent<LoseZoneController>();

        GameController lController = new GameObject("game controller").AddComponent<GameController>();
        lController.gameOverTextTop = Hidden<Text>("top text");
        lController.gameOverTextCenter = Hidden<Text>("center text");
        lController.gameOverTextBottom = Hidden<Text>("bottom text");
        // The eight images, each field set by name as the scene file does
        for (int i = 1; i <= 8; i++)
        {
            typeof(GameController).GetField("collectableImage" + i).SetValue(lController, Hidden<Image>("image " + i));
        }
    }

    private static GameObject Box(string aName, float aX, float aY, float aWidth, float aHeight, bool aTrigger)
    {
        GameObject lObject = new GameObject(aName);
        lObject.transform.position = new Vector2(aX, aY);
        BoxCollider2D lCollider = lObject.AddComponent<BoxCollider2D>();
        lCollider.size = new Vector2(aWidth, aHeight);
        lCollider.isTrigger = aTrigger;
        return lObject;
    }

    // An ingredient hanging above the pot's start, where the pot bumps it on the way up
    private static void Ingredient(string aName, float aY)
    {
        GameObject lIngredient = Box(aName, 0, aY, 0.6f, 0.6f, false);
        lIngredient.tag = "Collectable";
        lIngredient.AddComponent<Rigidbody2D>();
        lIngredient.AddComponent<SpriteRenderer>().sprite = new Sprite { name = aName };
        lIngredient.AddComponent<AudioSource>().clip = new AudioClip { name = aName + " hit" };
        lIngredient.AddComponent<CollectableController>();
    }

    private static T Hidden<T>(string aName) where T : Component, new()
    {
        GameObject lObject = new GameObject(aName);
        lObject.SetActive(false);
        return lObject.AddComponent<T>();
    }
}
