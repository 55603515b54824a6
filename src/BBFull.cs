/*
 * Billboard that faces a camera every frame and rolls about the facing axis by an angle that grows
 * at _RotSpeed degrees per second.
 */
using UnityEngine;

public class BBFull : MonoBehaviour
{
	public Camera _Camera;
	public float _Rot;
	public float _RotSpeed;
	private bool animPlayed;
	
	void Start() {
		if( null == _Camera ) {
			Object[] objs = Object.FindObjectsOfType( typeof(Camera) ); 
			
			foreach( Object o in objs ) {
				// With several objects named "MainCamera" the last one found wins; with none,
				// Update leaves the object alone.
				if( o.name.Equals( "MainCamera" ) ) _Camera = ( Camera )o;
			}
		}
		if( _Camera != null )
		{
			Quaternion rot = Quaternion.Euler( 0, _Rot, 0 ); 
			
			transform.LookAt( _Camera.transform.position );
			transform.rotation = transform.rotation * rot;
		}
	}
	
	
	void Update() {
		if( null != _Camera ) {
			float dt = Time.deltaTime; 
			
			_Rot += dt * _RotSpeed;
			
			Quaternion rot = Quaternion.Euler( 0, 0, _Rot );
			
			transform.LookAt( _Camera.transform.position );
			transform.rotation = transform.rotation * rot;
			
		}
	}
}
