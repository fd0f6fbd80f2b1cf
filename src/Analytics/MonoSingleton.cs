/*
 * Gives each MonoBehaviour type T one shared instance. Instance finds an existing T or creates one
 * on a GameObject kept across scene loads. After OnDestroy, Instance returns null for that T from
 * then on, so nothing recreates it after teardown.
 */
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T s_Instance;
		static bool s_IsDestroyed;
		public static T Instance
		{
			get
			{
				if( s_IsDestroyed )
					return null;

				if( s_Instance == null )
				{
					s_Instance = GameObject.FindObjectOfType( typeof( T ) ) as T;
					if( s_Instance == null )
					{
						GameObject go = new GameObject( typeof( T ).Name );
						GameObject.DontDestroyOnLoad( go );
						s_Instance = go.AddComponent( typeof( T ) ) as T;
					}
				}
				return s_Instance;
			}
		}

		protected virtual void OnDestroy()
		{
			if( s_Instance )
				Destroy( s_Instance );

			s_Instance = null;
			s_IsDestroyed = true;
		}
	}
}
