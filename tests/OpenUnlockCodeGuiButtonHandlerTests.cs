using TordeRel.UnlockCode;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OpenUnlockCodeGuiButtonHandlerTests : System.IDisposable
{
	readonly GameObject buttonObject = new GameObject("LogoButton");

	public void Dispose()
	{
		Object.Destroy(buttonObject);
	}

	[Fact]
	public void FiveClicksWithinFiveSecondsEachOpenTheUnlockCodeScene()
	{
		SceneManager.LoadScene("MainMenu");
		Button button = buttonObject.AddComponent<Button>();
		Engine.SetSerializedField(buttonObject.AddComponent<OpenUnlockCodeGuiButtonHandler>(), "sceneName", "UnlockCode");
		void Click(int times)
		{
			for (int i = 0; i < times; i++)
			{
				button.onClick.Invoke();
				Engine.RunFrames();
			}
		}

		Click(4);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Engine.RunFrames(5.2f);
		Click(1);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Click(4);
		Assert.Equal("UnlockCode", SceneManager.GetActiveScene().name);
		Assert.Equal("MainMenu", ServiceCodeHandling.sceneToLoadOnExit);
	}
}
