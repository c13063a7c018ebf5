/*
 * Builds a unit cube mesh at start and colours it as a hue wheel. Each sharedIndices group gets
 * one evenly spaced hue converted by HSVtoRGB, and every vertex index in that group takes the
 * colour before the mesh is refreshed.
 */
using UnityEngine;

public class HueCube : MonoBehaviour
{
    private pb_Object pb;

    private void Start()
    {
        pb = pb_Shape_Generator.CubeGenerator(Vector3.one);

        int dupeCount = pb.sharedIndices.Length;

        Color[] colors = new Color[dupeCount];

        for(int i = 0; i < dupeCount; i++)
            colors[i] = HSVtoRGB( ((float)i / dupeCount) * 360f, 1f, 1f);

        Color[] uniqueColors = pb.colors;

        for(int i = 0; i < pb.sharedIndices.Length; i++)
        {
            foreach(int j in pb.sharedIndices[i].array)
                uniqueColors[j] = colors[i];
        }

        pb.SetColors(uniqueColors);

        pb.Refresh();
    }

    private static Color HSVtoRGB(float h, float s, float v)
    {
        float r; float g; float b;

        if (s == 0f)
            return new Color(v, v, v, 1f);

        // Splits the wheel into six 60-degree sectors. For example, h = 150 gives i = 2 and f =
        // 0.5; with s = v = 1 this gives p = 0 and t = 0.5, so the colour is (0, 1, 0.5).
        h /= 60f;

        int i = (int)Mathf.Floor(h);
        float f = h - i;
        float p = v * (1f - s);
        float q = v * (1f - s * f);
        float t = v * (1f - (s * (1f - f)));

        switch (i)
        {
            case 0:
                r = v; g = t; b = p; break;
            case 1:
                r = q; g = v; b = p; break;
            case 2:
                r = p; g = v; b = t; break;
            case 3:
                r = p; g = q; b = v; break;
            case 4:
                r = t; g = p; b = v; break;
            // Covers sector 5 and any other index.
            default:
                r = v; g = p; b = q; break;
        }

        return new Color(r, g, b, 1f);
    }

}
