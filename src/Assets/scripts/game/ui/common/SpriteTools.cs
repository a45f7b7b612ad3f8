/*
 * Replaces the digits at the end of a sprite name with a number and resizes the sprite to its
 * pixel size. For example, num_3 with 12 becomes num_12.
 */
using UnityEngine;

/// <summary>
/// 图片数字：图集中的数字图片按“前缀+数字”命名（如 num_3），换掉图片名末尾的数字
/// </summary>
public class SpriteTools
{
    public static UISprite setPicNumber(UISprite sprite, int number)
    {
        sprite.spriteName = (sprite.spriteName ?? "").TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') + number;
        sprite.MakePixelPerfect();
        return sprite;
    }
}
