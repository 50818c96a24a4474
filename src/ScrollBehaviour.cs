using UnityEngine;

// This script allows you to scroll through a texture on the material of the mesh on which this component is placed.
public class ScrollBehaviour : MonoBehaviour
{
	public string textureName = "_MainTex";
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f ); 
	
	Vector2 uvOffset = Vector2.zero;
	
    void LateUpdate()
    {
		// The offset keeps growing while the renderer is disabled, so scrolling resumes further
		// along.
		uvOffset += (uvAnimationRate * Time.deltaTime);	
		if( GetComponent<Renderer>().enabled )
		{
	    	GetComponent<Renderer>().materials[materialIndex].SetTextureOffset( textureName, uvOffset );
    	}
	}
}
