/*
 * Root object that builds the game's component hierarchy in Awake. A "game" object holds most of
 * the managers and has "map", "sprite" and "pool" children. The managers that need it are then
 * initialised. Each AddComponent runs the new component's Awake immediately, so their static
 * instances are set before the Init calls at the end.
 */
using UnityEngine;

public class UContainer : MonoBehaviour
{

    private static UContainer ins;

    [HideInInspector]public Transform mapTrm;

    [HideInInspector]public Transform gameTrm;

    [HideInInspector]public Transform sprTrm;

    [HideInInspector]public Transform poolTrm;

    public static UContainer GetIns()
    {
        return ins;
    }

    void Awake()
    {
        ins = this;
        Init();
    }

    void OnDestroy()
    {
        ins = null;
    }

    void Init()
    {
        GameObject go = new GameObject();
        go.AddComponent<GameManager>();
        go.AddComponent<GameState>();
        go.AddComponent<InputManager>();
        go.AddComponent<CameraManager>();
        go.AddComponent<ResManager>();
        go.AddComponent<NetManager>();
        go.AddComponent<ItemManager>();
        go.AddComponent<SceneSpriteManager>();
        go.AddComponent<TorpedoManager>();

        go.name = "game";
        go.transform.parent = transform;
        gameTrm = go.transform;

        // The map object holds scene switching, scene management and the counter, and is parented
        // under the game object.
        GameObject mGo = new GameObject();
        mGo.AddComponent<SwitchSceneManager>();
        mGo.AddComponent<SceneManager>();
        mGo.AddComponent<GameCounter>();
        mGo.name = "map";
        mGo.transform.parent = gameTrm;




        GameObject sprObj = new GameObject();
        sprObj.AddComponent<SpriteManager>();
        sprObj.name = "sprite";
        sprTrm = sprObj.transform;
        sprTrm.parent = gameTrm;

        GameObject poolObj = new GameObject();
        poolObj.AddComponent<PoolManager>();
        poolObj.name = "pool";
        poolTrm = poolObj.transform;
        poolTrm.parent = gameTrm;

        // These calls run after all components exist, because each GetIns relies on the Awake that
        // AddComponent triggered. PoolManager.Init makes the pool object the parent of pooled
        // objects.
        SceneManager.GetIns().Init();
        CameraManager.GetIns().Init();
        ResManager.GetIns().Init();
        PoolManager.GetIns().Init();

    }
}
