using UnityEngine;

/// <summary>
/// The guild flag shown on a guild dialog: a background (GuildFlag) and a symbol (GuildFlagSymbol)
/// picked by their index in their tables (the first is 0), drawn on the child sprites
/// Sprite_GuildMark and Sprite_Guild_Symbol. An index without a table row leaves its sprite as it
/// was.
/// </summary>
public class GuildFlagChanger : MonoBehaviour
{
    public void SetFlagIndex(int index)
    {
        Datas.GuildFlagData data = (index >= 0 && index < Datas.GuildFlag.Length) ? Datas.GuildFlag.Get(index) : null;
        UISprite sprite = FindSprite("Sprite_GuildMark");
        if (data != null && sprite != null)
            sprite.spriteName = data.SprName;
    }

    public void SetSymbolIndex(int index)
    {
        Datas.GuildFlagSymbolData data = (index >= 0 && index < Datas.GuildFlagSymbol.Length) ? Datas.GuildFlagSymbol.Get(index) : null;
        UISprite sprite = FindSprite("Sprite_Guild_Symbol");
        if (data != null && sprite != null)
            sprite.spriteName = data.SprName;
    }

    UISprite FindSprite(string name)
    {
        Transform child = transform.FindChildRecursive(name);
        return child != null ? child.GetComponent<UISprite>() : null;
    }
}
