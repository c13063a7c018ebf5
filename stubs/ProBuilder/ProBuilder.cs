// Stand-in for the engine's modelling package, which no registry here serves: it generates a real
// cube (24 vertices, four a face) and keeps its vertex colours. There is no mesh to draw.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The indices of the vertices that share one position.
public class pb_IntArray
{
    public int[] array;
}

public class pb_Object : Component
{
    public pb_IntArray[] sharedIndices;
    public Color[] colors;

    public void SetColors(Color[] colors)
    {
        this.colors = colors;
    }

    // There is no mesh to push the colours to: nothing to do.
    public void Refresh()
    {
    }
}

public static class pb_Shape_Generator
{
    public static pb_Object CubeGenerator(Vector3 size)
    {
        // Each face: the side (-1 or 1) along one axis, with its four corners along the other two.
        List<Vector3> vertices = new List<Vector3>();
        for (int axis = 0; axis < 3; axis++)
            for (int side = -1; side <= 1; side += 2)
                for (int corner = 0; corner < 4; corner++)
                {
                    float[] p = new float[3];
                    p[axis] = side;
                    p[(axis + 1) % 3] = corner % 2 == 0 ? -1 : 1;
                    p[(axis + 2) % 3] = corner < 2 ? -1 : 1;
                    vertices.Add(new Vector3(p[0] * size.x / 2, p[1] * size.y / 2, p[2] * size.z / 2));
                }
        pb_Object pb = new GameObject("Cube").AddComponent<pb_Object>();
        pb.sharedIndices = Enumerable.Range(0, vertices.Count).GroupBy(i => vertices[i])
            .Select(g => new pb_IntArray { array = g.ToArray() }).ToArray();
        pb.colors = Enumerable.Repeat(new Color(1f, 1f, 1f, 1f), vertices.Count).ToArray();
        return pb;
    }
}
