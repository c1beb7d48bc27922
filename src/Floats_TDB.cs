/*
 * Holds two float values that are set together by the constructor.
 */
using UnityEngine;
using proto.new_message;

public class Floats_TDB
{
    public Floats_TDB(float _one, float _two)
    {
        this._One = _one;
        this._Two = _two;
    }
    public float _One;
    public float _Two;
}
