using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void WalksLeftAndTurnsToFaceLeft()
    {
        World.Reset();
        World.Ground(0, -1);
        var pc = World.Player();
        Input.SetAxis("Horizontal", -1);
        Engine.Run(0.5f);

        Assert.Equal(-3, pc.Vx(), 3);
        Assert.True(pc.X() < -1.2f);
        Assert.True(pc.transform.localScale.x < 0);
        Assert.False(pc.facingRight);
        Assert.True(pc.WhatIsGround);
        Assert.False(pc.flyBroomObjeto.activeSelf);
    }
}
