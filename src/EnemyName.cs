/*
 * Holds twelve fixed names in a static array that is used without any instance.
 */
using UnityEngine;

public class EnemyName : MonoBehaviour {
	
	public static string[] names = { "Peter", "John", "Mike", "Eric", "Kevin", "Brian", "Chris", "Gordon", "Tony", "Neel", "Dan", "Eugene" };
}
