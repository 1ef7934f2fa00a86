/*
 * Guild data type whose only member is a constructor; everything else comes from GameDataT.
 */
using ValtaNix;


public class GD_Guild : GameDataT<GD_Guild>
{
    public GD_Guild() { }
}
