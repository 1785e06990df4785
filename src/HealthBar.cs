using UnityEngine;

/// <summary>
/// Draws the player's health bar and the icons of items collected so far.
/// </summary>
public class HealthBar : MonoBehaviour {

    MovePlayer playerScript;

    void Start () {
        playerScript = GameObject.Find("Player").GetComponent<MovePlayer>();

    }

    void Update()
    {
        
    }

    void OnGUI()
    {
        DrawQuad(new Rect(5, 10, 200, 20), Color.red);
        // Two pixels per health point, so 100 health fills the 200-pixel red background. Nothing
        // limits the width, so health above 100 draws past the background.
        DrawQuad(new Rect(5, 10, playerScript.health * 2, 20), Color.green);

        //Draw fish
        if (playerScript.aquiredFish)
        {
            // The icon is looked up by name on every GUI pass, and the object has to exist or this
            // throws.
            GUI.DrawTexture(new Rect(210, 10, 40, 40), GameObject.Find("fish_single").GetComponent<SpriteRenderer>().sprite.texture);
        }
        //Draw monster
        if (playerScript.aquiredMonster)
        {
            GUI.DrawTexture(new Rect(270, 10, 40, 40), GameObject.Find("panda_single").GetComponent<SpriteRenderer>().sprite.texture);
        }
        //Draw world
        if (playerScript.aquiredWorld)
        {
            GUI.DrawTexture(new Rect(330, 10, 40, 40), GameObject.Find("world").GetComponent<SpriteRenderer>().sprite.texture);
        }

    }

    private void DrawQuad(Rect position, Color color)
    {
        // A new texture is created on every call, and OnGUI can run several times per frame, so
        // each is destroyed once drawn.
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        // This changes the shared box style, so every GUI box drawn afterwards in this frame uses
        // this colour.
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
        Destroy(texture);
    }
}
