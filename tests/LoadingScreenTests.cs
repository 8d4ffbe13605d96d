using UnityEngine;
using Xunit;

public class LoadingScreenTests
{
    [Fact]
    public void EachLetterHopsInTurnAndLandsWhereItBegan()
    {
        Engine.Reset();
        var screen = new GameObject("LoadingScreen");
        var letters = new GameObject[3];
        for (int i = 0; i < letters.Length; i++)
        {
            letters[i] = new GameObject("letter" + i);
            letters[i].transform.SetParent(screen.transform, false);
            letters[i].transform.localPosition = new Vector3(20 * i, 0, 0);
        }
        screen.AddComponent<LoadingScreenAnimations>().letters = letters;

        Engine.Run(0.2f);
        Assert.True(letters[0].transform.localPosition.y > 0f);
        Assert.Equal(0f, letters[2].transform.localPosition.y);
        Engine.Run(0.5f);
        foreach (GameObject letter in letters) Assert.Equal(0f, letter.transform.localPosition.y, 3);
    }
}
