using UnityEngine;
using Xunit;

// One short test a job of shared/JOBS.md, named after it.
public class JobTests : Play
{
    [Fact]
    public void Job20_RainbowCube()
    {
        Open("Menu");
        pb_Object cube = Find<pb_Object>("Cube");
        Color[] hues = { new Color(1, 0, 0), new Color(1, 0.75f, 0), new Color(0.5f, 1, 0), new Color(0, 1, 0.25f),
            new Color(0, 1, 1), new Color(0, 0.25f, 1), new Color(0.5f, 0, 1), new Color(1, 0, 0.75f) };
        Assert.Equal(8, cube.sharedIndices.Length);
        for (int corner = 0; corner < 8; corner++)
            foreach (int vertex in cube.sharedIndices[corner].array)
                Assert.Equal(hues[corner].ToString(), cube.colors[vertex].ToString());
    }
}
