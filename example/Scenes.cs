// The game's scenes as the start builds them (the Unity scene files are not part of this code).
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("MainMenu", BuildMainMenu);
		EngineHost.RegisterScene("InGame", BuildInGame);
		// The mini-game's own scripts are not part of this code, so its scene is empty.
		EngineHost.RegisterScene("MINI_GAME_GECHA", () => { });
	}

	static void BuildMainMenu()
	{
		AddCamera();
		// Built inactive so the serialized values are in place before Awake, as in the scene file.
		GameObject manager = new GameObject("GameManager");
		manager.SetActive(false);
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.myTransform = manager.transform;
		// The carrier build's achievements list: thirteen rows a tab.
		gameManager.numRows = 13;
		manager.AddComponent<Achievement>();
		manager.SetActive(true);
	}

	static void BuildInGame()
	{
		AddCamera();
		new GameObject("Plane").AddComponent<Animation>();
		new GameObject("InGamecontroller").AddComponent<InGamecontroller>();
		new GameObject("BatsmanScript").AddComponent<BatsmanScript>();
		new GameObject("BowlerScript").AddComponent<BowlerScript>();
		GameObject marker = new GameObject("BallCursor");
		marker.transform.position = new Vector3(0f, 0f, 5f);
		BallCursor cursor = marker.AddComponent<BallCursor>();
		cursor.xLimit = 2f;
		cursor.yLimit = 10f;
	}

	static void AddCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 1f, -10f);
		camera.AddComponent<Camera>();
	}
}
