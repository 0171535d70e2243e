using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void LoaderSceneLoadsSceneOneThroughLoaderGlavna()
	{
		Host.Scene(1, "Scene1", null);
		Player.BuildLoaderScene();
		Transform bar = GameObject.Find("Loader/loader_bar").transform;

		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0f, bar.localScale.x);
		Assert.DoesNotContain("Loading complete", Host.Log);

		Host.Frame();
		Assert.Contains("Loading complete", Host.Log);
		Assert.Null(GameObject.Find("Loader"));
	}
}
