using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadingReachesTheMenuWithTheTablesFilled()
    {
        Scene.Load();
        Assert.True(Scene.MenuShown());
        Assert.Equal(8, GameDataController.IndustryDatas.Count);
        Assert.DoesNotContain(Engine.Exceptions, e => !(e is AndroidJavaException));
    }
}
