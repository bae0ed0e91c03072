/*
 * Runs the helper on the example walls with one zone and reads back the bevels: 0.01 inside the
 * zone, the given size elsewhere, and none for a size of zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static ExampleTerrain;

public class ProBuilderTerrainHelperTests
{
    static List<Transform> Zone(float x, float z, float depth, float yaw) =>
        [new GameObject { transform = { position = new(x, 0, z), localScale = new(1, 1, depth), eulerAngles = new(0, yaw, 0) } }.transform];

    // 8 of the 16 edges are vertical; the zone is on the world corner (10, 20).
    [Fact]
    public void BevelsTheCopysVerticalEdgesAndThoseInAZoneBy001()
    {
        var terrain = Create();
        var bevels = Bevels(ProBuilderTerrainHelper.PrepareForConvert(terrain, 0.25f, Zone(10, 20, 1, 0)));
        // The input must stay unbevelled, and only the returned copy carries bevels.
        Assert.Empty(Bevels(terrain));
        Assert.Equal(8, bevels.Count);
        Assert.All(bevels, bevel => Assert.Equal(bevel.x == 10 && bevel.z == 20 ? 0.01f : 0.25f, bevel.amount));
    }

    // Turned by 45, the zone lies along the diagonal from (10, 20) to (14, 24).
    [Fact]
    public void ATurnedZoneCoversWhatItsTurnReaches()
    {
        var bevels = Bevels(ProBuilderTerrainHelper.PrepareForConvert(Create(), 0.25f, Zone(12, 22, 10, 45)));
        // Corners (10, 20) and (14, 24) lie on the zone's turned Z axis, 2.83 from its centre,
        // while the other two corners lie 2.83 off that axis.
        Assert.All(bevels, bevel => Assert.Equal(bevel.z - bevel.x == 10 ? 0.01f : 0.25f, bevel.amount));
    }

    [Fact]
    public void ASizeOfZeroBevelsNothingInZonesOrOut()
    {
        Assert.Empty(Bevels(ProBuilderTerrainHelper.PrepareForConvert(Create(), 0, Zone(10, 20, 1, 0))));
    }
}
