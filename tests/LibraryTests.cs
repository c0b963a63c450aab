/*
 * Checks the post-processing MaterialFactory, which keeps one material per shader name and
 * destroys them all on Dispose. Also checks the wheel scene, where held arrow keys change the spin
 * that is written to a material's _MotionAmount.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class LibraryTests : GameTest
{
    [Fact]
    public void MaterialFactoryKeepsOneMaterialPerShaderAndDisposesThemAll()
    {
        var factory = new MaterialFactory();
        var standard = factory.Get("Standard");
        var sprites = factory.Get("Sprites/Default");
        Assert.Same(standard, factory.Get("Standard"));
        Assert.Equal("PostFX - Standard", standard.name);
        Assert.Equal("PostFX - Default", sprites.name);
        Assert.Equal(HideFlags.DontSave, sprites.hideFlags);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));
        // Destroyed Unity objects compare equal to null only after a frame has passed, which is
        // why a frame is stepped before the check; a later Get builds a fresh material.
        factory.Dispose();
        Do("frames 1");
        Assert.True(standard == null && sprites == null);
        Assert.NotSame(standard, factory.Get("Standard"));
    }

    [Fact]
    public void ArrowKeysSpinTheWheelAndItsClampedSpinGoesToTheMaterial()
    {
        Do("load wheel", "key UpArrow 6");
        var material = Get<Renderer>("MotionVectors").material;
        int motion = Shader.PropertyToID("_MotionAmount");
        // Six frames of UpArrow give 0.05. Sixty more frames stop at the 0.25 limit, and ninety
        // frames of DownArrow reach -0.2.
        Assert.Equal(0.05f, material.GetFloat(motion), 3);
        Do("key UpArrow 60");
        Assert.Equal(0.25f, material.GetFloat(motion), 3);
        Do("key DownArrow 90");
        Assert.Equal(-0.2f, material.GetFloat(motion), 3);
        Assert.Equal(100f, Get<Rigidbody>("Wheel").maxAngularVelocity);
    }
}
