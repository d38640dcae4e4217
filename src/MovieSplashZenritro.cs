using UnityEngine;
using UnityEngine.UI;



public class MovieSplashZenritro : MonoBehaviour {

   
    void Awake()
    {
       
    }
    // Use this for initialization
    void Start () {

    }
	
	
}
