/*
 * Gives each manager type one instance in the scene. GetInstance finds that instance the first
 * time it is asked and stores it. Awake destroys the GameObject of any other copy, so only the
 * first one found remains.
 */
using UnityEngine;

public abstract class Singleton<T_TYPE> : MonoBehaviour 
	where T_TYPE : Singleton<T_TYPE> {
	
	private static T_TYPE _instance = null;
	
	public static T_TYPE GetInstance() {
		if (_instance == null) {
			_instance = FindObjectOfType (typeof(T_TYPE)) as T_TYPE;
		}
		return _instance;
	}
	
	void Awake() {
		T_TYPE instance = Singleton<T_TYPE>.GetInstance();
		if(instance == null)
			instance = this as T_TYPE;
		if(instance != this as T_TYPE) {
			Destroy (this.gameObject);
			return;
		}
		
		_instance = instance;
	}
}
