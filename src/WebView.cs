/*
 * Unity component whose Login, ServiceCenter and Update methods are empty.
 */
using UnityEngine;

public class WebView : MonoBehaviour { 

    public void Login()
    {
    }

    public void ServiceCenter()
    {
    }	

	void Update () {
  
    }
}
