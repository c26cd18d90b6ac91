/*
 * Gives each subclass T one persistent instance. Instance finds an existing one or creates a
 * hidden object. Awake keeps the first instance and destroys any later duplicate.
 */
using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T: Component
{
	private static T _instance;
	
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(T)) as T;
				if (_instance == null)
				{
					_instance = new GameObject().AddComponent(typeof(T)) as T;
					_instance.gameObject.hideFlags = HideFlags.HideAndDontSave;
				}
			}
			return _instance;
		}
	}

	virtual public void Awake()
	{
		// This runs before the duplicate check, so even a duplicate is marked persistent until it
		// is destroyed.
		DontDestroyOnLoad(gameObject);
		if (_instance == null)
		{
			_instance = this as T;
		}
		else if (_instance != this)
		{
			Destroy(gameObject);
		}
	}
}
