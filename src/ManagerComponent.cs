/*
 * Lazily creates one instance per subclass T, on a new GameObject named after T, the first time
 * Instance is read, and clears the cached reference on destroy or quit.
 */
using UnityEngine;

public class ManagerComponent<T> : MonoBehaviour where T : ManagerComponent<T>
{
	private static T m_instance = null;

	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			
			if( m_instance == null )
			{
				CPDebug.LogWarning(typeof(T) + " Instance Not Found"); 
			}
			
			return m_instance; 
		}
	}
	
	void OnDestroy()
	{
		m_instance = null;
	}
	
	public void OnApplicationQuit()
	{
		m_instance = null;
	}
}
