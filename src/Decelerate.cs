/*
 * While not paused, lowers the shared speed by 0.5 each frame and sets gameOver once it goes
 * negative. Example: 0.2 becomes -0.3, then the next frame ends the game. A speed of exactly 0
 * stays at 0 and does not end the game.
 */
using System;
using UnityEngine;

[Serializable]
public class Decelerate : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!StaticVariables.paused)
        {
            if (StaticVariables.speed > 0)
                StaticVariables.speed -= 0.5f;
            if (StaticVariables.speed < 0)
                StaticVariables.gameOver = true;
        }
    }

    public virtual void Main()
    {
    }
}
