using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and builds only what its job needs, with the scripts' fields
/// set by name as a scene sets them.
/// </summary>
public abstract class Scene {
	protected Scene() {
		Engine.Clear();
	}

	protected static T Set<T>(T script, params object[] fields) {
		for (int i = 0; i < fields.Length; i += 2) {
			script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
		}
		return script;
	}

	protected static T Add<T>(string name) where T : Component {
		return new GameObject(name, typeof(T)).GetComponent<T>();
	}

	protected static GameObject At(GameObject thing, float x, float y, float z) {
		thing.transform.position = new Vector3(x, y, z);
		return thing;
	}

	protected static GameObject Child(GameObject parent, GameObject child) {
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	// Touch buttons sit below the ground, out of the way of bodies and rays.
	protected static GameObject Button(string name, params Type[] more) {
		GameObject button = At(new GameObject(name, typeof(DialogButton), typeof(BoxCollider)), 0, -100, 0);
		foreach (Type type in more) {
			button.AddComponent(type);
		}
		return button;
	}

	protected static GameObject Animal(string name, float x, float z) {
		GameObject animal = At(new GameObject(name, typeof(BoxCollider), typeof(Animation), typeof(Way_Points), typeof(AnimalBowHitCount)), x, 0, z);
		animal.tag = "Enemy";
		animal.layer = LayerMask.NameToLayer("ShipsLayer");
		animal.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		animal.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		return animal;
	}

	// The archer as the GamePlay level holds it, with its stick, jump and aim buttons and aim point.
	protected static GameObject Archer() {
		GameObject archer = new GameObject("archer_LOD1", typeof(Gorrila), typeof(Rigidbody), typeof(Animation), typeof(AudioSource));
		Set(archer.GetComponent<Gorrila>(),
			"moveJoystickObject", new GameObject("JoyStick1", typeof(JoyStick)),
			"GorrilaObject", archer,
			"AimPointSprite", Add<SpriteRenderer>("AimPoint"),
			"ArcherRedSprite", new Sprite { name = "red" },
			"ArcherGreenSprite", new Sprite { name = "green" });
		Button("JumpButton");
		Button("AimAttackButton", typeof(Animation));
		return archer;
	}

	// A bow that fires on A, an arrow prefab with blood, and what a hit looks up: the archer's sound,
	// the main camera's sound and the score label.
	protected static void Bow() {
		GameObject arrow = Engine.MakePrefab(new GameObject("Arrow", typeof(arrowScript), typeof(Rigidbody), typeof(BoxCollider)));
		arrow.tag = "bow";
		Set(arrow.GetComponent<arrowScript>(), "force", 1000f, "Blood", Engine.MakePrefab(new GameObject("Blood")));
		Set(At(new GameObject("bow", typeof(spawner)), 0, 1, 0).GetComponent<spawner>(), "Arrow", arrow);
		if (GameObject.Find("archer_LOD1") == null) {
			Add<AudioSource>("archer_LOD1");
		}
		new GameObject("MainCamera", typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
		Add<TextMesh>("ScoreText99");
	}

	protected static void Shoot() {
		Engine.Press(KeyCode.A);
		Engine.Run(0.6f);
	}
}
