/*
 * Holds the sprite that displays one guild symbol.
 */
using UnityEngine;

public class UIGuildSymbolItem : MonoBehaviour
{
    public UISprite GuildSymbol;
}
