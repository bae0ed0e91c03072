// Does the Unity editor's part: converts a terrain with a disabler, prints the bevels.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.ProBuilder;

var disabler = new GameObject { transform = { position = new(10, 0, 20), localScale = new(2, 1, 2) } }.transform;
foreach (var (x, z, amount) in ExampleTerrain.Bevels(ProBuilderTerrainHelper.PrepareForConvert(ExampleTerrain.Create(), 0.25f, [disabler])))
    Console.WriteLine($"edge at x {x}, z {z}: bevelled by {amount}");

public static class ExampleTerrain
{
    // Walls around the square (10, 20)-(14, 24): each corner has a vertical edge of each wall.
    public static GameObject Create()
    {
        var positions = new List<Vector3>();
        var faces = new List<Face>();
        foreach (var (x, z, dx, dz) in new[] { (0, 0, 4, 0), (4, 0, 0, 4), (4, 4, -4, 0), (0, 4, 0, -4) })
        {
            var n = positions.Count;
            positions.AddRange([new(x, 0, z), new(x + dx, 0, z + dz), new(x + dx, 1, z + dz), new(x, 1, z)]);
            faces.Add(new Face([n, n + 1, n + 2, n, n + 2, n + 3]));
        }
        var terrain = ProBuilderMesh.Create(positions, faces).gameObject;
        terrain.transform.position = new(10, 0, 20);
        return terrain;
    }

    // Each bevelled edge's first vertex in world X and Z, and its amount.
    public static List<(float x, float z, float amount)> Bevels(GameObject terrain)
    {
        var mesh = terrain.GetComponent<ProBuilderMesh>();
        var vertices = mesh.GetVertices();
        return mesh.bevelledEdges.ConvertAll(bevel =>
        {
            var point = terrain.transform.TransformPoint(vertices[bevel.edge.a].position);
            return (point.x, point.z, bevel.amount);
        });
    }
}
