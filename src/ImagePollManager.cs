/*
 * Unity component that exposes its inspector-assigned imageUrl object through a property.
 */
using UnityEngine;

public class ImagePollManager : MonoBehaviour {
	
	public GameObject imageUrl;
		
	public GameObject ImageUrl{
		get{
			return imageUrl;		
		}
		set{
			imageUrl = value;	
		}
	}
}
