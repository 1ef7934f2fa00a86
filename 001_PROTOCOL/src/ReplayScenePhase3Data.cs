/*
 * Builds the third replay cutscene scene. On enable it takes the current cutscene data, puts
 * combat objects from an object manager under the shot, hit and missile slots gathered by
 * CollectObjects, and wraps each Army-type object in a ReplayScenePhase3Army. Animation callbacks
 * (OnStartRun, OnShot, OnHit and their All variants) then drive those armies and spawn damage
 * popups. OnCutSceneEnd signals ReplayManager and hides the scene. Without a ReplayManager, the
 * scene loads its own objects from the serialized data field and starts background music at
 * testBGMVolume.
 */
using Assets;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ReplayScenePhase3Data : ObjectCollector
{
	public Material skyMaterial;
	public int rotation = 285;

	public ReplayManager_3Phase.CutsceneData data;

	public bool isPlayerAttacker;

	/// <summary>
	/// True when the scene kind is AllyCrushed. It decides which side gets the ally head mark and
	/// whether damage text is red.
	/// </summary>
	private bool isAllyHit;

	private ReplayObjectManager objectManager;
	/// <summary>
	/// Filled in OnEnable with Army-type objects only, in the order shot slots, hit slots, missile
	/// slots. The index mapping in the OnX(int) callbacks depends on this order.
	/// </summary>
	private List<ReplayScenePhase3Army> armys = new List<ReplayScenePhase3Army>();

	public List<Transform> shotObjects = new List<Transform>();
	public List<Transform> hitObjects = new List<Transform>();
	public List<Transform> missileObjects = new List<Transform>();

	[Range(0.0f, 1f)]
	public float testBGMVolume = 0.5f;

	// around - sky - rotation

	private void SetMaterialToEnvSkyMaterial(Material mat, int rot)
	{
		// Sets the rotation on a copy, so the material asset itself is left unchanged.
		Material skybox = UnityEngine.Object.Instantiate(mat);
		RenderSettings.skybox = skybox;
		skybox.SetInt("_Rotation", rot);
	}

	private void Awake()
	{
		// around - sky - rotation
		if (skyMaterial != null)
		{
			SetMaterialToEnvSkyMaterial (skyMaterial, rotation);
		}

		if (ReplayManager.Instance != null)
		{
			// Registers this scene with the phase-3 manager before OnEnable reads
			// CurrentCutsceneData.
			ReplayManager.Instance.replayManager_3Phase.EnqueueSceneObject(gameObject);
		}
	}

	private void OnEnable()
	{
		if (ReplayManager.Instance != null)
		{
			data = ReplayManager.Instance.replayManager_3Phase.CurrentCutsceneData;
			isPlayerAttacker = ReplayManager.Instance.replayBattle.isPlayerAttacker;

			objectManager = ReplayManager.Instance.objectManager;
		}
		else
		{
			// Standalone path: uses the data assigned in the Inspector and registers every
			// attacker, defender and missile object. It loads them synchronously so GetObject
			// below can return them.
			objectManager = new ReplayObjectManager();

			foreach (var o in data.attackerCombatObjects)
				ReplayManager_3Phase.AddObjectManagerData(objectManager, o);

			foreach (var o in data.defenderCombatObjects)
				ReplayManager_3Phase.AddObjectManagerData(objectManager, o);

			ReplayManager_3Phase.AddObjectManagerData(objectManager, data.missileData);

			objectManager.LoadResources();

			var audioMgr = AudioManager.Instance;
			if (!audioMgr.IsPlayingBGM())
			{
				audioMgr.PlayBGM("bgm_replay", testBGMVolume);
			}
		}

		isAllyHit = data.sceneKind == ReplayManager_3Phase.SceneKind.AllyCrushed;

		// Parents the object for one data entry under slot t, keeping its local transform. Army
		// objects also get ReplayScenePhase3Army and the P (ally) or E (enemy) head mark under the
		// slot's Mark child. Null slots and missing objects are skipped.
		var AddObject = new Action<Transform, ReplayManager_3Phase.CombatObjectData, bool>((t, data, isAlly) =>
		{
			if (t == null)
				return;

			var combatObject = objectManager.GetObject(data.index);

			if (combatObject != null)
			{
				combatObject.transform.SetParent(t, false);

				if (data.objectType == ReplayManager_3Phase.CombatObject.Army)
				{
					var army = combatObject.AddComponent<ReplayScenePhase3Army>();
					this.armys.Add(army);

					army.SetFollowParent(t);
				
					// mark
					var mark = t.Find("Mark");
					var headMark = mark.Find(isAlly ? "P3_headupMark_P" : "P3_headupMark_E");
					if (headMark != null)
						headMark.gameObject.SetActive(true);					
				}
				
				combatObject.SetActive(true);
			}
		});

		// Only the first entry of each list is used, so every slot of a group shows the same
		// object type. Shot slots are marked ally unless the ally was hit, and hit slots the
		// reverse.
		if (this.data.ShotCombatObjects.Count > 0)
		{
			shotObjects.ForEach(p => p.Do(q => { AddObject(q, this.data.ShotCombatObjects[0], !isAllyHit); }));
		}

		if (this.data.HitCombatObjects.Count > 0)
		{
			hitObjects.ForEach(p => p.Do(q => { AddObject(q, this.data.HitCombatObjects[0], isAllyHit); }));
		}

		if (this.data.missileData != null && this.data.missileData.objectType == ReplayManager_3Phase.CombatObject.Missile)
		{
			missileObjects.ForEach(p => p.Do(q => { AddObject(q, this.data.missileData, !isAllyHit); }));
		}
	}

	// Use this for initialization
	void Start ()
	{
		if (ReplayManager.SceneChangeComplete != null)
			ReplayManager.SceneChangeComplete();

		if (data.sceneKind == ReplayManager_3Phase.SceneKind.AllyCrushed)
		{
			Camera.main.gameObject.AddComponent<MirrorCam>();
		}
	}

	public void OnCutSceneEnd()
	{
		if (ReplayManager.ReadyNextScene != null)
			ReplayManager.ReadyNextScene();

		gameObject.SetActive(false);
	}

	public void OnStartRun(int index)
	{
		// Indices 1–10 name shot slots and 11 upward name hit slots, mapped onto armys. With 6
		// shot slots, index 3 maps to 2 and index 12 maps to 7. This assumes every shot slot
		// produced an army.
		index = index > 10 ? index - 11 + shotObjects.Count : index - 1;

		if (index >= 0 && index < armys.Count && armys[index] != null)
		{
			armys[index].OnStartRun();
		}
	}
	
	public void OnRunning(int index)
	{
		index = index > 10 ? index - 11 + shotObjects.Count : index - 1;

		if (index >= 0 && index < armys.Count && armys[index] != null)
		{
			armys[index].OnRunning();
		}
	}

	public void OnStopRun(int index)
	{
		index = index > 10 ? index - 11 + shotObjects.Count : index - 1;

		if (index >= 0 && index < armys.Count && armys[index] != null)
		{
			armys[index].OnStopRun();
		}
	}

	public void OnShot(int index)
	{
		index = index > 10 ? index - 11 + shotObjects.Count : index - 1;

		if (index >= 0 && index < armys.Count && armys[index] != null)
		{
			armys[index].OnShot();
		}
	}
	public void OnHit(int index)
	{
		// Unlike the run callbacks, this indexes the slot lists directly: index 2 maps to
		// shotObjects[1] and index 13 to hitObjects[2].
		var col = index > 10 ? hitObjects : shotObjects;
		index = index > 10 ? index - 11 : index - 1;

		if (index >= 0 && index < col.Count && col[index] != null)
		{
			ShowDamage(col[index], data.damage, isAllyHit ? new Color32(200, 50, 50, 255) : new Color32(255, 255, 255, 255));
		}
	}

	public void OnStartRunAll()
	{
		// Drives only the first shotObjects.Count armies, which are the shot side.
		for (int i = 0; i < shotObjects.Count; i++)
		{
			if (armys.Count > i)
				armys[i].OnStartRun();
		}		
	}

	public void OnRunningAll()
	{
		for (int i = 0; i < shotObjects.Count; i++)
		{
			if (armys.Count > i)
				armys[i].OnRunning();
		}

	}

	public void OnStopRunAll()
	{
		for (int i = 0; i < shotObjects.Count; i++)
		{
			if (armys.Count > i)
				armys[i].OnStopRun();
		}
	}

	public void OnShotAll()
	{
		for (int i = 0; i < shotObjects.Count; i++)
		{
			if (armys.Count > i)
				armys[i].OnShot();
		}
	}

	public void OnHitAll()
	{
		// Shows the same damage value over every hit slot.
		hitObjects.ForEach( p =>
		{				
			ShowDamage(p, data.damage, isAllyHit ? new Color32(200, 50, 50, 255) : new Color32(255, 255, 255, 255));
		});
	}

	public void OnUIAction()
	{
		if (ReplayManager.EffectAction != null)
			ReplayManager.EffectAction();
	}
	
	private void ShowDamage(Transform target, int damage, Color32 color)
	{
		// The popup hangs off the slot's grandparent, so a slot without two ancestors gets no
		// popup.
		if (target == null || target.parent == null || target.parent.parent == null)
			return;

		var anchor = target.parent.parent;	// Tier_Pos
		var cam = Camera.main;

		var form = UIFormManager.Instance.InstantiateUIForm3D<N3DFReplayShipDamageDlg>("N3DFReplayShipDamageDlg01", anchor.gameObject, cam, string.Empty, "UI Root", true);
		
		if (form != null)
		{
			form.gameObject.SetActive(true);
			form.SetCamera(cam);
			form.setDamage(true, 0, damage);
			var scaleRatio = 0.2f;
			// Shrinks the world-space form to a fifth of its size.
			form.transform.localScale = Vector3.one * scaleRatio;
			form.SetColor(color);
		}
	}

	public override void CollectObjects()
	{
		shotObjects.Clear();
		hitObjects.Clear();
		missileObjects.Clear();

		// Looks for plates suffixed 01 to 06 and collects the Object child found recursively under
		// each one. The lists are cleared first, so collecting again does not duplicate slots.
		for (int i = 1; i <= 6; i++)
		{
			transform.Find("Vehicle_Plate_0" + i)
				.Do(p => shotObjects.Add(p.FindChildRecursive("Object")));

			transform.Find("Vehicle_R_Plate_0" + i)
			   .Do(p => hitObjects.Add(p.FindChildRecursive("Object")));

			transform.Find("Missile_Plate_0" + i)
				.Do(p => missileObjects.Add(p.FindChildRecursive("Object")));
		}
	}
}
