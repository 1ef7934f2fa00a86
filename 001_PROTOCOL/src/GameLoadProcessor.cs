/*
 * Runs game startup loading as coroutines wrapped in RSG promises and reports progress through one
 * ProcessUpdate callback. Every loader calls onUpdate without a null check, so SetProcessUpdate
 * must run before any loading starts. LoadGameData loads text first and then the game scene.
 * Preload separately instantiates the field prefabs and loads the default field map.
 * isGameSceneLoaded makes a repeated LoadGameData skip the scene load, but the singleton Init
 * calls still run again each time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using GameLogic.Field;
using DG.Tweening;
using RSG;

public class GameLoadProcessor : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it stays null until this component has awoken.
	/// </summary>
	public static GameLoadProcessor Instance = null;
	bool isGameSceneLoaded = false;

	int totalPrefabCount = 0;
	int currentPrefabCount = 0;
	PromiseLoader.ProcessUpdate onUpdate = null;

	void Awake()
	{
		Instance = this;
	}

	public bool IsGameSceneLoaded
	{
		get { return isGameSceneLoaded; }
	}

	public void SetProcessUpdate( PromiseLoader.ProcessUpdate update )
	{
		onUpdate = update;
	}

	IEnumerator LoadGameScene(Action resolve, Action<Exception> reject)
	{
        // Loading priority is raised for the async loads and restored only when the coroutine
        // reaches its last line.
        var tprio = Application.backgroundLoadingPriority;
        Application.backgroundLoadingPriority = ThreadPriority.High;

        OptionManager.Instance.Init();

        if (GameCameraController.Instance.audioListener.enabled == true) {
            AudioManager.Instance.PlayBGM("bgm_title", 1);
        }

        string err = string.Empty;
		float BASE_PROGRATIO = 0f;

		if (isGameSceneLoaded == false) {
			float start = Time.realtimeSinceStartup;
			var ao = SceneManager.LoadSceneAsync("GameScene");
			if (ao == null) {
				err = "FAIL! load gamescene";
			}
			else
			{
				while (ao.isDone == false) {
					// The scene load fills the first 75% of the Scene progress, so ao.progress 0.5
					// reports 0.375. The final 1 comes once everything else is done.
					onUpdate(PromiseLoader.Progressor.SubType.Scene, BASE_PROGRATIO + 0.75f * ao.progress);
					yield return null;
				}


                BattleReplayGameTip.SetActive(false);


				GameProfiler.Instance.AddProfileData(GameProfiler.Category.SCENE, "Load Scene", start);

				yield return null;

				start = Time.realtimeSinceStartup;
				// Yielding the nested coroutine waits for the prefab to load and be instantiated
				// before the scene counts as loaded.
				yield return LoadgameScenePrefab("@MiniRecycler", 1);

				// Set only on success, so a failed LoadSceneAsync leaves it false and a later call
				// tries again.
				isGameSceneLoaded = true;
			}
		}

		NrTSingleton<TranslateHelper>.Instance.Init();
        NrTSingleton<EmojiManager>.Instance.Init();
        NrTSingleton<SQLiteManager>.Instance.Init();



		// Reported even when the scene was already loaded, so the Scene progress always ends at 1.
		onUpdate(PromiseLoader.Progressor.SubType.Scene, 1f);
		
		// err is set only when LoadSceneAsync returns null. In that case the promise rejects and
		// the sequence in LoadGameData fails.
		if (string.IsNullOrEmpty(err)) {
			resolve();
		} else {
			reject(new System.Exception(err));
		}
        Application.backgroundLoadingPriority = tprio;

    }

	IEnumerator LoadGameScene2( Action resolve, Action<Exception> reject )
	{
		string err = string.Empty;
		float start = Time.unscaledTime;

		string[] prefabs = new string[]{
			"@FieldRoot", "@FieldMapRoot"
		};

		int prefabMax = prefabs.Length;
		for( int i=0; i<prefabMax; ++i )
		{
			yield return LoadgameScenePrefab(prefabs[i], i + 1);
			// Reports i/prefabMax after each prefab, which gives 0 and then 0.5 for two prefabs.
			// The final 1 follows the field map load.
			onUpdate(PromiseLoader.Progressor.SubType.Preload, (float)i/(float)prefabMax);
			if( string.IsNullOrEmpty(err) == false )
				break;
		}

		start = Time.unscaledTime;
		// The map data root is initialised only after the default field map has finished loading.
		yield return FieldMapManager.Get(FieldType.DEFAULT_FIELD).LoadFieldMap( "FieldMaps/fieldmap", null );
		GameMain.Instance.InitMapDataRoot();
		onUpdate( PromiseLoader.Progressor.SubType.Preload, 1 );
		if (string.IsNullOrEmpty(err)) {
			resolve();
		} else {
			reject(new System.Exception(err));
		}
	}

	/// <summary>
	/// Gives up silently when the bundle request has no operation or the asset is not a GameObject.
	/// Callers are not told about either case.
	/// </summary>
	public static IEnumerator LoadgameScenePrefab( string prefab, int ridx )
	{
		var rr = Assets.Bundles.LoadAsync<GameObject>( string.Format( "Assets/Bundles/Main/{0}.prefab", prefab ) );
		if( rr.operation == null ) {
			yield break;
		}

		while( rr.operation.isDone == false )
			yield return null;

		GameObject loadedPrefab = rr.asset as GameObject;
		if (loadedPrefab == null) {
		}
		else
		{
			GameObject inst = Instantiate(loadedPrefab);
			// The instance is named after the prefab key instead of Unity's default clone name.
			inst.name = prefab;
			yield return null;
		}

	}

	/// <summary>
	/// Loads the text tables synchronously after one frame, then resolves unless LoadTextList
	/// throws.
	/// </summary>
	IEnumerator TextLoad( Action resolve, Action<Exception> reject )
	{
		yield return null;
		float start = Time.realtimeSinceStartup;
		TableTextLoader.LoadTextList();
		GameProfiler.Instance.AddProfileData(GameProfiler.Category.NDT, "Load NDT", start);

		start = Time.realtimeSinceStartup;

		GameProfiler.Instance.AddProfileData(GameProfiler.Category.NDT, "Wait Patch Start", start);
		onUpdate( PromiseLoader.Progressor.SubType.Ndt, 1 );
		resolve();
	}

	bool isPreloadComplete = false;
	bool isPreloadStarted = false;

	public bool IsPreloadComplete	{
		get { return isPreloadComplete; }
	}

	public void Preload()
	{
		// isPreloadStarted turns repeat calls into no-ops. isPreloadComplete turns true only when
		// the preload promise resolves.
		if(!isPreloadStarted)
		{
			isPreloadStarted = true;

			var a = new RSG.Promise((r, j) => { StartCoroutine(LoadGameScene2(r,j)); });

            RSG.Promise.All(
				new RSG.IPromise[]{ a }
			).Done(()=>{
				isPreloadComplete = true;

			});
		}
	}

	public IPromise LoadGameData()
	{
        // Sequence starts the scene load only after TextLoad resolves, and a rejection stops the
        // chain.
        return Promise.Sequence(
            () => new Promise((r,j)=>{ StartCoroutine( TextLoad(r, j) ); }),
            () => new Promise((r,j)=>{ StartCoroutine( LoadGameScene(r, j) ); })
        );
	}








}
