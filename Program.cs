// Plays Unity's part: loads the scene and runs its frames.
using UnityEngine;

public class Program
{
    public static GameObject Load()
    {
        // Clears the static scene, coroutines, quit flag and input first, so each call, such as
        // one per test, starts from the same state.
        Engine.scene.Clear();
        Engine.coroutines.Clear();
        Application.quit = Input.space = false;
        Input.horizontal = 0;
        // The prefab and player templates never enter the scene themselves; Instantiate adds
        // copies, and instantiating the prefab also copies its child set at local height 5.
        GameObject prefab = new(null);
        prefab.children.Add(new(null, new Meteor { fallSpeed = 2, toMine = 1 }, new PolygonCollider2D()));
        prefab.children[0].transform.localPosition = new(0, 5, 0);
        Object.Instantiate(new(null, new MeteorSpawner { meteors = [prefab, prefab, prefab] }), default, default);
        GameObject player = new("Player", new Rigidbody2D(), new SpriteRenderer(), new Animator(), new Collider2D(), new PlayerController { speed = 5 });
        return Object.Instantiate(player, new(0, -1.85f, 0), default);
    }

    static void Main()
    {
        Load();
        Engine.Run(10);
    }
}
