/*
 * Copies prefab references set in the Inspector into static fields so other code can reach them
 * without holding this component. Awake keeps the object alive across scene loads. Start then
 * fills the statics and prints the five numbered ones. Until Start has run, every static field is
 * null.
 */
using UnityEngine;

public class PrefabHolder : MonoBehaviour{
    public GameObject prefab1;
    public GameObject prefab2;
    public GameObject prefab3;
    public GameObject prefab4;
    public GameObject prefab5;
    public GameObject loadingSpinner;
    public GameObject popupBalloonMenu;
    public GameObject threadCard;
    public GameObject commentCard;
    public GameObject thread;

    /// <summary>
    /// Shared by all instances: if several PrefabHolder objects run Start, the last one to run sets
    /// the values.
    /// </summary>
    public static GameObject st_prefab1;
    public static GameObject st_prefab2;
    public static GameObject st_prefab3;
    public static GameObject st_prefab4;
    public static GameObject st_prefab5;
    public static GameObject st_loadingSpinner;
    public static GameObject st_popupBalloonMenu;
    public static GameObject st_threadCard;
    public static GameObject st_commentCard;
    public static GameObject st_thread;

    // Awake
    void Awake(){
        // Passing a component keeps its whole GameObject, so these references outlive the scene
        // that created them.
        DontDestroyOnLoad(this);
    }

    // initialize
    private static void init(GameObject prefab1, GameObject prefab2, GameObject prefab3, GameObject prefab4, GameObject prefab5){
        st_prefab1 = prefab1;
        st_prefab2 = prefab2;
        st_prefab3 = prefab3;
        st_prefab4 = prefab4;
        st_prefab5 = prefab5;

    }

    // Start
    void Start(){
        st_loadingSpinner = loadingSpinner;
        st_popupBalloonMenu = popupBalloonMenu;
        st_threadCard = threadCard;
        st_commentCard = commentCard;
        st_thread = thread;

        // The five numbered prefabs go through init, while the named ones above are assigned
        // directly.
        init (prefab1, prefab2, prefab3, prefab4, prefab5);		
        print("resources.load = " + PrefabHolder.st_prefab1);
        print("resources.load = " + PrefabHolder.st_prefab2);
        print("resources.load = " + PrefabHolder.st_prefab3);
        print("resources.load = " + PrefabHolder.st_prefab4);
        print("resources.load = " + PrefabHolder.st_prefab5);
    }

    // Update
    void Update(){

    }
}
