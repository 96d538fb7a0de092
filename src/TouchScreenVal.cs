using System;
using UnityEngine;

/// <summary>
/// A screen button the size of its texture, anchored where its TouchPosition says.
/// </summary>
[Serializable]
public class TouchScreenVal {
    public Texture2D Texture;
    public TouchPosition Position;

    // Share of the free width and height left of and above the button, by TouchPosition value.
    private static readonly float[] Column = { 0.5f, 0.5f, 0.5f, 0f, 1f, 0f, 1f, 0f, 1f };
    private static readonly float[] Row = { 0f, 0.5f, 1f, 0f, 0f, 0.5f, 0.5f, 1f, 1f };

    private Rect Area() {
        int i = (int)Position;
        return new Rect((Screen.width - Texture.width) * Column[i], (Screen.height - Texture.height) * Row[i],
            Texture.width, Texture.height);
    }

    public bool OnTouchPress() {
        Rect area = Area();
        foreach (Touch touch in Input.touches) {
            // Touches count from the bottom of the screen and GUI rects from the top.
            if (area.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))) {
                return true;
            }
        }
        return false;
    }

    public void Draw() {
        GUI.DrawTexture(Area(), Texture);
    }
}
