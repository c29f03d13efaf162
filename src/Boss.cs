/*
 * Subclass of TSprite that adds only a parameterless constructor calling the base one.
 */
using UnityEngine;

public class Boss : TSprite {

    public Boss()
        : base() { }
}
